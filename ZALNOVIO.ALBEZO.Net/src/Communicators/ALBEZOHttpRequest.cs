/*
 * Issues an HTTP GET to the configured address, retrying failed attempts, and reports the outcome
 * once through HttpResult, along with debug and exception log events.
 */
using ZALNOVIO.ALBEZO.Core.Events;
using ZALNOVIO.ALBEZO.Core.Helper;
using System;
using System.IO;
using System.Net;
using System.Text;

namespace ZALNOVIO.ALBEZO.Net.Communicators
{
    public class ALBEZOHttpRequest : ALBEZOLogEvents
    {
		public IPAddress IPAddr { get; set; }

		public bool UseAuthentication { get; set; }
        
		public string User { get; set; }
        
		public string Password { get; set; }

        /// <summary>
        /// Milliseconds allowed for reading or writing the response stream; the default is 1000.
        /// </summary>
        public int ReadWriteTimeout { get; set; }

        /// <summary>
        /// Number of attempts, not extra retries: with 5 the request runs at most five times, and
        /// the do-while loop still makes one attempt when it is 0 or less.
        /// </summary>
        public int ErrorRepeat { get; set; }

        public event EventHandler<Events.EventHttpResult> HttpResult;

        public ALBEZOHttpRequest()
        {
            this.UseAuthentication = false;
            this.User = "";
            this.Password = "";
            this.ReadWriteTimeout = 1000;
            this.ErrorRepeat = 5;
        }

        private void fireHttpResult(bool _Ok, string _Result)
        {
            if (HttpResult != null)
            {
                HttpResult(this, new Events.EventHttpResult(_Ok, _Result));
            }
        }

        public void Execute(string _Arguments)
        {
            string mRes = string.Empty;
            bool mRetVal = true;
            int mRepeat = 0;
            HttpWebRequest req = null;
            do
            {
                try
                {
                    Uri mUri = new Uri(string.Format("http://{0}{1}", IPAddr.ToString(), _Arguments));
                    fireMsgDebug(mUri.ToString());
                    req = ((HttpWebRequest)HttpWebRequest.Create(mUri));
                    req.ReadWriteTimeout = ReadWriteTimeout;
                    req.Method = "GET";
                    if (this.UseAuthentication)
                    {
                        fireMsgDebug(string.Format("Authentication: {0}", User));
                        req.Credentials = new NetworkCredential(User, Password);
                    }
                    using (HttpWebResponse response = (HttpWebResponse) req.GetResponse())
                    {
                        using (Stream strm = response.GetResponseStream())
                        {
                            using (StreamReader sr = new StreamReader(strm, Encoding.UTF8))
                            {
                                mRes = sr.ReadToEnd();
                                mRetVal = true;
                                fireMsgDebug(mRes);
                            }
                        }
                    }
                }
				catch(Exception mExcep)
				{					
					fireMsgException(mExcep);
					mRes = mExcep.Message;
					mRetVal = false;
				}
				if (mRetVal)
				{
					break;
				}
				mRepeat++;
			}
			while(mRepeat < ErrorRepeat);
            fireHttpResult(mRetVal, mRes);
		}		
    }
}
