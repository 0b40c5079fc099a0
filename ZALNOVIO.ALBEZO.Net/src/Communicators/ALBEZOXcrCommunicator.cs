/*
 * Wraps an upload request object, so callers set the address and credentials as strings and get
 * its results back as events. The constructor subscribes once to the request's log and result
 * events. XcrResult is passed on unchanged, and debug text is passed on only while MsgDebugEnabled
 * is set. Write catches any exception, reports it and returns false.
 */
using ZALNOVIO.ALBEZO.Core.Events;
using ZALNOVIO.ALBEZO.Core.Helper;
using ZALNOVIO.ALBEZO.Net.Events;
using System;
using System.Net;

namespace ZALNOVIO.ALBEZO.Net.Communicators
{
    public class ALBEZOXcrCommunicator : ALBEZOLogEvents
    {
        private ALBEZOXcrRequest m_ALBEZOXcrRequest;

        /// <summary>
        /// Declared new, so it hides any inherited member of that name; it reads and writes the
        /// request's flag, which the constructor sets to true.
        /// </summary>
        public new bool MsgDebugEnabled
        {
            get => this.m_ALBEZOXcrRequest.MsgDebugEnabled;
            set => this.m_ALBEZOXcrRequest.MsgDebugEnabled = value;
        }

        public string IPAddr
        {
            get => this.m_ALBEZOXcrRequest.IPAddr.ToString();
            set
            {
                try
                {
                    // An unparseable string is reported as an exception event and leaves the old
                    // address in place.
                    this.m_ALBEZOXcrRequest.IPAddr = IPAddress.Parse(value);
                }
                catch (Exception mExcep)
                {
                    this.fireMsgException(mExcep);
                }
            }
        }

        public bool UseAuthentication
        {
            get => this.m_ALBEZOXcrRequest.UseAuthentication;
            set => this.m_ALBEZOXcrRequest.UseAuthentication = value;
        }

        public string User
        {
            get => this.m_ALBEZOXcrRequest.User;
            set => this.m_ALBEZOXcrRequest.User = value;
        }

        public string Password
        {
            get => this.m_ALBEZOXcrRequest.Password;
            set => this.m_ALBEZOXcrRequest.Password = value;
        }

        public event EventHandler<EventXcrResult> XcrResult;

        private void Event_XcrResult(object sender, EventXcrResult e)
        {
            this.XcrResult?.Invoke(this, e);
        }

        public ALBEZOXcrCommunicator()
        {
            this.m_ALBEZOXcrRequest = new ALBEZOXcrRequest();
            m_ALBEZOXcrRequest.MsgDebugEnabled = true;
            this.m_ALBEZOXcrRequest.MsgException += Event_MsgException;
            this.m_ALBEZOXcrRequest.MsgError += Event_MsgError;
            this.m_ALBEZOXcrRequest.MsgInfo += Event_MsgInfo;
            this.m_ALBEZOXcrRequest.MsgDebug += Event_MsgDebug;
            this.m_ALBEZOXcrRequest.XcrResult += Event_XcrResult;
        }

        private void Event_MsgDebug(object sender, EventString e)
        {
            if (!this.MsgDebugEnabled)
                return;
            this.fireMsgDebug(e.Text);
        }

        private void Event_MsgInfo(object sender, EventString e)
        {
            this.fireMsgInfo(e.Text);
        }

        private void Event_MsgError(object sender, EventString e)
        {
            this.fireMsgError(e.Text);
        }

        private void Event_MsgException(object sender, EventException e)
        {
            this.fireMsgException(e.Value);
        }

        /// <summary>
        /// The request itself also raises XcrResult before returning, so the boolean and the event
        /// carry the same Ok value.
        /// </summary>
        public bool Write(string _Content)
        {
            try
            {
                return this.m_ALBEZOXcrRequest.Write(_Content);
            }
            catch (Exception mExcep)
            {
                this.fireMsgException(mExcep);
                return false;
            }
        }
    }
}
