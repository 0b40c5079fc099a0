/*
 * Wraps an FTP request object, forwarding address, credential and debug settings to it and
 * relaying its log events as this object's own. Each file or listing operation is passed to the
 * request inside a try block, so a thrown exception is reported through MsgException and turned
 * into false or null instead of propagating. The request object is created once in the constructor
 * and shared by all calls, so settings apply to every later operation.
 */
using ZALNOVIO.ALBEZO.Core.Events;
using ZALNOVIO.ALBEZO.Core.Helper;
using System;
using System.IO;
using System.Net;

namespace ZALNOVIO.ALBEZO.Net.Communicators
{
    public class ALBEZOFtpCommunicator : ALBEZOLogEvents
    {
        private ALBEZOFtpRequest m_ALBEZOFtpRequest;

        /// <summary>
        /// Reads and writes the request's flag; the constructor turns it on, and Event_MsgDebug
        /// checks it before relaying debug text.
        /// </summary>
        public bool MsgDebugEnabled
        {
            get => m_ALBEZOFtpRequest.MsgDebugEnabled;
            set => m_ALBEZOFtpRequest.MsgDebugEnabled = value;
        }

        public string IPAddr
        {
            get => this.m_ALBEZOFtpRequest.IPAddr.ToString();
            // A string that IPAddress.Parse rejects is reported as an exception event, and the
            // previous address stays in place.
            set
            {
                try
                {
                    m_ALBEZOFtpRequest.IPAddr = IPAddress.Parse(value);
                }
                catch (Exception mExcep)
                {
                    fireMsgException(mExcep);
                }
            }
        }

        public bool UseAuthentication
        {
            get => this.m_ALBEZOFtpRequest.UseAuthentication; 
            set => this.m_ALBEZOFtpRequest.UseAuthentication = value;
        }

        public string User
        {
            get => this.m_ALBEZOFtpRequest.User;
            set => this.m_ALBEZOFtpRequest.User = value;
        }

        public string Password
        {
            get => m_ALBEZOFtpRequest.Password;
            set => m_ALBEZOFtpRequest.Password = value;
        }

        public ALBEZOFtpCommunicator()
        {
            this.m_ALBEZOFtpRequest = new ALBEZOFtpRequest();
            this.m_ALBEZOFtpRequest.MsgDebugEnabled = true;
            // Subscribing here once means each message the request raises reaches this object's
            // subscribers; debug text is filtered by MsgDebugEnabled.
            this.m_ALBEZOFtpRequest.MsgException += Event_MsgException;
            this.m_ALBEZOFtpRequest.MsgError += Event_MsgError;
            this.m_ALBEZOFtpRequest.MsgInfo += Event_MsgInfo;
            this.m_ALBEZOFtpRequest.MsgDebug += Event_MsgDebug;
        }

        private void Event_MsgDebug(object sender, EventString e)
        {
            if (!MsgDebugEnabled)
                return;
            fireMsgDebug(e.Text);
        }

        private void Event_MsgInfo(object sender, EventString e)
        {
            fireMsgInfo(e.Text);
        }

        private void Event_MsgError(object sender, EventString e)
        {
            fireMsgError(e.Text);
        }

        private void Event_MsgException(object sender, EventException e)
        {
            fireMsgException(e.Value);
        }

        /// <summary>
        /// _Result is created before the call, so callers get an empty collection rather than null
        /// when the listing fails, and entries parsed before a failure remain in it.
        /// </summary>
        public bool DirectoryCollection(out ALBEZODirectoryCollection _Result, string _Directory)
        {
            _Result = new ALBEZODirectoryCollection();
            try
            {
                return this.m_ALBEZOFtpRequest.DirectoryCollection(_Result, _Directory);
            }
            catch (Exception mExcep)
            {
                fireMsgException(mExcep);
                return false;
            }
        }

        public bool WriteFile(string _FilePath, string _FileContent)
        {
            try
            {
                return this.m_ALBEZOFtpRequest.WriteFile(_FilePath, _FileContent);
            }
            catch (Exception mExcep)
            {
                fireMsgException(mExcep);
                return false;
            }
        }

        public bool WriteFile(string _FilePath, MemoryStream _FileContent)
        {
            try
            {
                return this.m_ALBEZOFtpRequest.WriteFile(_FilePath, _FileContent);
            }
            catch (Exception mExcep)
            {
                fireMsgException(mExcep);
                return false;
            }
        }

        /// <summary>
        /// The returned stream stays connected to the server response; the caller owns it and has
        /// to close it.
        /// </summary>
        public Stream ReadFile(string _FilePath)
        {
            try
            {
                return this.m_ALBEZOFtpRequest.ReadFile(_FilePath);
            }
            catch (Exception mExcep)
            {
                fireMsgException(mExcep);
                return null;
            }
        }

        public string ReadFileToString(string _FilePath)
        {
            try
            {
                return this.m_ALBEZOFtpRequest.ReadFileToString(_FilePath);
            }
            catch (Exception mExcep)
            {
                fireMsgException(mExcep);
                return null;
            }
        }

        /// <summary>
        /// Returns true only when the server answers the delete with FileActionOK.
        /// </summary>
        public bool FileDelete(string _FilePath)
        {
            try
            {
                return this.m_ALBEZOFtpRequest.DeleteFile(_FilePath);
            }
            catch (Exception mExcep)
            {
                fireMsgException(mExcep);
                return false;
            }
        }
    }
}
