using ZALNOVIO.ALBEZO.Core.Helper;
using System;
using System.IO;
using System.Net;
using System.Text;

namespace ZALNOVIO.ALBEZO.Net.Communicators
{
    public class ALBEZOFtpRequest : ALBEZOLogEvents
    {
        public bool MsgDebugEnabled { get; set; }

        public IPAddress IPAddr { get; set; }

        public bool UseAuthentication { get; set; }
        
        public string User { get; set; }
        
        public string Password { get; set; }

        /// <summary>
        /// Authentication is off and credentials are empty until set; IPAddr starts null, so it has
        /// to be assigned before any call builds a URL.
        /// </summary>
        public ALBEZOFtpRequest()
        {
            this.UseAuthentication = false;
            this.User = "";
            this.Password = "";
        }

        public bool DirectoryCollection(ALBEZODirectoryCollection _Result, string _Directory)
        {
            try
            {
                FtpWebRequest mReq = (FtpWebRequest)WebRequest.Create(string.Concat("ftp://", this.IPAddr, _Directory));
                mReq.Method = "LIST";
                if (this.UseAuthentication)
                {
                    mReq.Credentials = new NetworkCredential(this.User, this.Password);
                }
                FtpWebResponse mResp = (FtpWebResponse)mReq.GetResponse();
                StreamReader mReader = new StreamReader(mResp.GetResponseStream());
                while (!mReader.EndOfStream)
                {
                    string text = mReader.ReadLine();
                    fireMsgDebug(text);
                    ALBEZODirectoryItem mItem = new ALBEZODirectoryItem();
                    // Passing false drops the . and .. entries; lines that do not parse are
                    // skipped rather than failing the whole listing.
                    if (mItem.InitFromFtpLine(text, false))
                    {
                        _Result.Add(mItem);
                    }
                }
                // The StatusDescription of the final response is logged once the whole listing has
                // been read.
                fireMsgDebug(string.Format("Directory List Complete, status {0}", mResp.StatusDescription));
                mReader.Close();
                mResp.Close();
                return true;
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
                FtpWebRequest mReq = (FtpWebRequest)WebRequest.Create(string.Concat("ftp://", IPAddr, _FilePath));
                mReq.Method = "STOR";
                mReq.UseBinary = true;
                if (this.UseAuthentication)
                {
                    mReq.Credentials = new NetworkCredential(this.User, this.Password);
                }
                FtpStatusCode mCode;
                string mResult;
                // The text is sent as UTF-8 bytes, and ContentLength is set to their count, not to
                // the character count; for example "ä" is two bytes.
                byte[] mData = Encoding.GetEncoding("utf-8").GetBytes(_FileContent);
                mReq.ContentLength = mData.Length;
                using (var mStream = mReq.GetRequestStream())
                {
                    mStream.Write(mData, 0, mData.Length);
                    mStream.Close();
                }
                using (FtpWebResponse mResp = (FtpWebResponse)mReq.GetResponse())
                {
                    mCode = mResp.StatusCode;
                    mResult = mResp.StatusDescription.TrimEnd('\r', '\n');
                }
                fireMsgDebug(mResult);
                // ClosingData is the 226 reply that follows a completed transfer; any other code
                // counts as failure even though no exception was thrown.
                return mCode == FtpStatusCode.ClosingData;
            }
            catch (Exception mExcep)
            {
                fireMsgException(mExcep);
                return false;
            }
        }

        internal bool WriteFile(string _FilePath, MemoryStream memoryStream)
        {
            try
            {
                FtpWebRequest mReq = (FtpWebRequest)WebRequest.Create(string.Concat("ftp://", IPAddr, _FilePath));
                mReq.Method = "STOR";
                if (this.UseAuthentication)
                {
                    mReq.Credentials = new NetworkCredential(this.User, this.Password);
                }
                // The caller's MemoryStream is closed after its bytes are copied out, so it cannot
                // be used again afterwards.
                byte[] mData = memoryStream.ToArray();
                memoryStream.Close();
                mReq.ContentLength = mData.Length;
                var mStream = mReq.GetRequestStream();
                mStream.Write(mData, 0, mData.Length);
                mStream.Close();
                using (FtpWebResponse mResp = (FtpWebResponse)mReq.GetResponse())
                {
                    return mResp.StatusCode == FtpStatusCode.ClosingData;
                }
            }
            catch (Exception mExcep)
            {
                fireMsgException(mExcep);
                return false;
            }
        }

        internal Stream ReadFile(string _FilePath)
        {
            try
            {
                FtpWebRequest mReq = (FtpWebRequest)WebRequest.Create(string.Concat("ftp://", IPAddr, _FilePath));
                mReq.Method = "RETR";
                if (this.UseAuthentication)
                {
                    mReq.Credentials = new NetworkCredential(this.User, this.Password);
                }
                // The response is left open because the returned stream reads from it; errors come
                // back as null after an exception event.
                FtpWebResponse mResp = (FtpWebResponse)mReq.GetResponse();
                return mResp.GetResponseStream();
            }
            catch (Exception mExcep)
            {
                fireMsgException(mExcep);
                return null;
            }
        }

        internal string ReadFileToString(string _FilePath)
        {
            // Downloads the whole file into memory and decodes it as UTF-8; only WebException is
            // caught here, so other exceptions reach the caller.
            var mUrl = string.Concat("ftp://", IPAddr, _FilePath);
            var client = new WebClient();
            if (this.UseAuthentication)
                client.Credentials = new NetworkCredential(this.User, this.Password);
            try
            {
                var bytes = client.DownloadData(mUrl);
                return Encoding.UTF8.GetString(bytes); 
            }
            catch (WebException ex)
            {
                fireMsgException(ex);
                return null;
            }
        }

        public bool DeleteFile(string FilePath)
        {
            try
            {
                FtpWebRequest mReq = (FtpWebRequest)WebRequest.Create(string.Concat("ftp://", IPAddr, FilePath));
                mReq.Method = "DELE";
                if (this.UseAuthentication)
                {
                    mReq.Credentials = new NetworkCredential(this.User, this.Password);
                }
                FtpWebResponse mResp = (FtpWebResponse)mReq.GetResponse();
                // The status is read before the response is closed; only FileActionOK (250) counts
                // as a successful delete.
                FtpStatusCode mCode = mResp.StatusCode;
                mResp.Close();
                return mCode == FtpStatusCode.FileActionOK;
            }
            catch (Exception mExcep)
            {
                fireMsgException(mExcep);
                return false;
            }
        }
    }
}
