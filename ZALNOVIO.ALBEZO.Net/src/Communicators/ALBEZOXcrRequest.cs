/*
 * Uploads text under a fixed file name by speaking FTP directly over two TcpClient sockets. Write
 * drives the whole exchange in one call: greeting, optional USER and PASS, STOR, then opening the
 * data connection, sending the content, and QUIT. It sleeps briefly between steps and checks the
 * first digit of each reply. getResponse and putRequest are the only readers and writers on the
 * command channel. The outcome is raised once through XcrResult and also returned.
 */
using ZALNOVIO.ALBEZO.Core.Helper;
using ZALNOVIO.ALBEZO.Net.Events;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ZALNOVIO.ALBEZO.Net.Communicators
{
    public class ALBEZOXcrRequest : ALBEZOLogEvents
    {
        public const string CONFIG_FILE = "xport_pro.xcr";
        public const string RESULT_OK = "Result: Ok";
        public const int PORT_FTP_DATA = 20;
        public const int PORT_FTP_COMMAND = 21;
        public const int TIME_LINGER_CMD = 1000;
        public const int TIME_LINGER_DATA = 1000;
        public const int TIME_BEFOR_OPEN_DATA = 100;
        public const int TIME_BEFORE_QUIT = 500;
        public const int TIME_AFTER_QUIT = 1000;
        /// <summary>
        /// ReceiveTimeout for the data socket; the command socket uses TIME_BEFOR_NOOP, also 100
        /// ms, until QUIT raises it to TIME_LINGER_CMD.
        /// </summary>
        public const int TIMEOUT_RECEIVE = 100;
        public const int MAX_NOOP = 5;
        public const int TIME_BEFOR_NOOP = 100;
        public const int TIME_AFTER_NOOP = 100;
        public const int FTP_DELAY = 100;

        public bool MsgDebugEnabled { get; set; }

        public IPAddress IPAddr { get; set; }

        /// <summary>
        /// Defaults are 21 for commands and 20 for data; the client itself connects to the data
        /// port on the server, since no PORT or PASV command is sent.
        /// </summary>
        public int IPPortCmd { get; set; }

        public int IPPortData { get; set; }

        public bool UseAuthentication { get; set; }

        public string User { get; set; }

        public string Password { get; set; }
        public event EventHandler<EventXcrResult> XcrResult;

        private void fireResult(EventXcrResult _Result)
        {
            if (XcrResult!=null)
            {
                XcrResult(this, _Result);
            }
        }

        public ALBEZOXcrRequest()
        {
            this.UseAuthentication = false;
            this.User = "";
            this.Password = "";
            this.IPPortCmd = PORT_FTP_COMMAND;
            this.IPPortData = PORT_FTP_DATA;
            // IPAddr starts as IPAddress.Any, so a real address has to be set before Write can
            // connect.
            this.IPAddr = IPAddress.Any;
        }

        /// <summary>
        /// Reads at most 1024 bytes in one Read call and keeps only the text before the first CR or
        /// LF, e.g. "220 Ready\r\n" gives "220 Ready". Further lines in the same chunk are dropped,
        /// and a read that times out or fails returns false after an exception event.
        /// </summary>
        private bool getResponse(NetworkStream _stream, ref string _response)
        {
            try
            {
                Byte[] mResponseData = new Byte[1024];
                _stream.Read(mResponseData, 0, mResponseData.Length);
                string[] mResponse = Encoding.ASCII.GetString(mResponseData).Split('\r', '\n');
                if (mResponse.Length != 0)
                {
                    _response = mResponse[0];
                    fireMsgDebug(_response);
                    return true;
                }
            }
            catch (Exception mExcep)
            {
                fireMsgException(mExcep);
            }
            return false;
        }

        private bool putRequest(NetworkStream _stream, string _request)
        {
            try
            {
                // The password is masked in the debug log; the bytes sent are ASCII, so characters
                // outside ASCII become question marks.
                fireMsgDebug(_request.StartsWith("PASS ") ? "PASS ***" : _request);
                Byte[] mRequestData = Encoding.ASCII.GetBytes(_request);
                _stream.Write(mRequestData, 0, mRequestData.Length);
                return true;
            }
            catch (Exception mExcep)
            {
                fireMsgException(mExcep);
            }
            return false;
        }

        public bool Write(string _content)
        {
            IPEndPoint mEpData = null;
            IPEndPoint mEpCmd = null;
            TcpClient ftpCmd = null;
            TcpClient ftpData = null;
            NetworkStream mStream = null;
            string mCommand = string.Empty;
            string mResponse = string.Empty;
            // Trail of commands and replies, with the password masked, logged line by line only
            // when the exchange fails.
            List<string> mError = new List<string>();
            EventXcrResult mResult = new EventXcrResult();
            Byte[] mContentData = null;
            try
            {
                if (UseAuthentication)
                {
                    fireMsgDebug($"IP:{IPAddr}:{IPPortCmd} User:{User} Pwd:***");
                }
                else
                {
                    fireMsgDebug($"IP:{IPAddr}:{IPPortCmd} ");
                }
                mEpData = new IPEndPoint(IPAddr, IPPortData);
                mEpCmd = new IPEndPoint(IPAddr, IPPortCmd);
                ftpCmd = new TcpClient();
                ftpData = new TcpClient();
                // With a 100 ms receive timeout, a server reply slower than that makes getResponse
                // fail, and the upload is reported as failed.
                ftpCmd.ReceiveTimeout = TIME_BEFOR_NOOP;
                ftpData.ReceiveTimeout = TIMEOUT_RECEIVE;
                ftpCmd.LingerState = new LingerOption(true, TIME_LINGER_CMD);
                ftpData.LingerState = new LingerOption(true, TIME_LINGER_DATA);
                fireMsgDebug("ftpCmd.Connect()");                
                ftpCmd.Connect(mEpCmd);
                mStream = ftpCmd.GetStream();

                if (!getResponse(mStream, ref mResponse))
                    throw new Exception("Error: Connect()");
                mError.Add(mResponse);
                // Only the first digit is checked, so any 2xx greeting passes.
                if (!mResponse.StartsWith("2"))
                    throw new Exception("Error: 'Response: 220 FTP server ready.'");
                
                Thread.Sleep(TIME_AFTER_NOOP);

                if (UseAuthentication)
                {
                    mCommand = $"USER {User}\r\n";
                    mError.Add(mCommand);
                    if (!putRequest(mStream, mCommand))
                        throw new Exception("Error: 'Request: USER {ftp}.'");
                    if (!getResponse(mStream, ref mResponse))
                        throw new Exception("Error: getResponse(331)");
                    mError.Add(mResponse);
                    if (!mResponse.StartsWith("331"))
                        throw new Exception("Error: 'Response: 331 Password required.'");

                    Thread.Sleep(TIME_AFTER_NOOP);

                    mCommand = $"PASS {Password}\r\n";
                    mError.Add("PASS ***\r\n");
                    if (!putRequest(mStream, mCommand))
                        throw new Exception("Error: 'Request: PASS {password}'");
                    if (!getResponse(mStream, ref mResponse))
                        throw new Exception("Error: getResponse(230)");
                    mError.Add(mResponse);
                    if (!mResponse.StartsWith("2"))
                        throw new Exception("Error: 'Response: 230 User logged in.'");

                    Thread.Sleep(TIME_AFTER_NOOP);
                }

                //STOR {berechtigtes_File}
                mCommand = $"STOR {CONFIG_FILE}\r\n";
                mError.Add(mCommand);
                if (!putRequest(mStream, mCommand))
                    throw new Exception("Error: 'STOR {xport_pro.xcr}'");

                Thread.Sleep(TIME_AFTER_NOOP);

                fireMsgDebug("ftpCmd.ftpData()");                
                // The data socket is opened only after STOR has been sent and the pause has
                // passed, and before the 1xx reply is read.
                ftpData.Connect(mEpData);

                if (!getResponse(mStream, ref mResponse))
                    throw new Exception("Error: getResponse(150)");
                mError.Add(mResponse);
                
                if (!mResponse.StartsWith("1"))
                    throw new Exception("Error: 'Response: 150 ready to take file.'");

                Thread.Sleep(TIME_AFTER_NOOP);

                NetworkStream mDataStream = ftpData.GetStream();
                mContentData = System.Text.Encoding.UTF8.GetBytes(_content);
                // Content goes out as UTF-8 on the data socket; a second reply starting with 1 on
                // the command channel is then required.
                mDataStream.Write(mContentData, 0, mContentData.Length);

                if (!getResponse(mStream, ref mResponse))
                {
                    throw new Exception("Error: getResponse(150)");
                }
                if (!mResponse.StartsWith("1"))
                {
                    throw new Exception("Error: 'Response: 150 Accepting XML configuration file for upload.'");
                }
                
                Thread.Sleep(TIME_AFTER_NOOP);                
                fireMsgDebug("ftpData.Close()");
                // Closing the data socket ends the transfer; the two pauses afterwards add 600 ms
                // before QUIT is sent.
                ftpData.Close();

                Thread.Sleep(TIME_AFTER_NOOP);
                Thread.Sleep(TIME_BEFORE_QUIT);

                mCommand = $"QUIT";
                mError.Add(mCommand);
                if (!putRequest(mStream, mCommand))
                    throw new Exception("Error: 'Request: QUIT'");

                // Ok is set before QUIT's reply is read. No reply, or a reply not starting with 5,
                // ends in the inner catch with Ok still true; e.g. 221 keeps it true, while 550
                // sets it false.
                mResult.Ok = true;
                ftpCmd.ReceiveTimeout = TIME_LINGER_CMD;
                try
                {
                    if (!getResponse(mStream, ref mResponse))
                        throw new Exception(RESULT_OK);
                    if (!mResponse.StartsWith("5"))
                        throw new Exception("Error: Response: ist " + mResponse);

                    mResult.Ok = false;
                    mError.Add(mResponse);
                    fireMsgDebug("Response: " + mResponse);
                }
                catch (Exception mExceptT)
                {
                    fireMsgDebug(mExceptT.Message);
                }
            }
            catch (Exception mExcept)
            {
                mResult.Ok = false;
                fireMsgException(mExcept);
                foreach (string item in mError)
                {
                    fireMsgDebug(item);
                }
            }
            finally
            {
                // Both sockets are closed whether the exchange succeeded or threw; the result
                // event is raised only after that.
                if (ftpCmd != null)
                {
                    fireMsgDebug("ftpCmd.Close()");
                    ftpCmd.Close();
                }
                if (ftpData != null)
                {
                    fireMsgDebug("ftpData.Close()");
                    ftpData.Close();
                }
            }
            fireResult(mResult);
            return mResult.Ok;
        }
    }
}
