/*
 * Receives UDP datagrams on one port on a background thread and hands each to a caller-supplied
 * delegate. StartServer records port and handler, starts Reader, waits 100 ms and returns any
 * error text Reader stored by then. CloseConnection sets m_Done and closes the UdpClient, which
 * unblocks Receive with a SocketException that Reader treats as a normal stop.
 */
using ZALNOVIO.ALBEZO.Core.Logging;
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace WelraTia.Ett.Net
{
    public class UdpServerImpl
    {
        /// <summary>
        /// Invoked on the listener thread for each datagram with the sender's address, port and
        /// payload.
        /// </summary>
        public delegate String DelMessage(IPAddress senderIp, int senderPort, byte[] msg);

        private bool m_Done = false;
        private String m_SocketError = null;

        private int m_ListenPort;
        private DelMessage m_DelMsgeHandler;
        private Thread m_ListenThread;
        private UdpClient m_Listener;
        private ZALNOVIO.ALBEZO.Core.Logging.ETTLog m_Logger = ETTLog.Instance;

        public String StartServer(int port, DelMessage delMsgeHandler)
        {
            // Closing a listener from an earlier start ends that Reader through its close error
            // code; m_Listener is then null, so the start block below runs on every call.
            if (m_Listener != null)
            {
                m_Listener.Close();
                m_Listener = null;
            }

            if (m_Listener == null)
            {
                m_Logger.WriteLine(ETTLogLevel.Info, "Start UDP Listener.");

                m_ListenPort = port;
                m_ListenThread = new Thread(new ThreadStart(Reader));
                m_ListenThread.Name = "UdpListener";
                m_ListenThread.Start();
                m_DelMsgeHandler = delMsgeHandler;
            }

            // Gives Reader time to bind so a port conflict, stored as "AddressAlreadyInUse", can
            // be returned; a failure after this pause is not reported here.
            Thread.Sleep(100);
            return m_SocketError;
        }

        private void Reader()
        {
            try
            {
                m_Done = false;
                m_Listener = new UdpClient(m_ListenPort);

                IPEndPoint endPoint = new IPEndPoint(IPAddress.Any, m_ListenPort);

                while (!m_Done)
                {
                    // Blocks until a datagram arrives and overwrites endPoint with its sender, so
                    // m_Done is only checked between datagrams.
                    byte[] receivedBytes = m_Listener.Receive(ref endPoint);
                    String param = m_DelMsgeHandler(endPoint.Address, endPoint.Port, receivedBytes);
                }
            }
            catch (SocketException ex)
            {
                // 10004 is the code this handler expects when CloseListener closes the client
                // during Receive; it leaves m_SocketError unchanged.
                if (ex.ErrorCode == 10004) //Abbruch bei Close()
                {
                    // muss so noch zugelassen werden, weil ansonsten das falsche Programm die Exception deodriert
                }
                else if (ex.ErrorCode == 10048)
                {
                    m_SocketError = "AddressAlreadyInUse";
                }
                else
                {
                    m_Logger.WriteLine(ETTLogLevel.Error, ex.ToString());
                    m_SocketError = "Unknown Error.";
                }
            }
            catch (Exception ex2)
            {
                // Other failures, including one thrown by the handler, are logged and end the
                // listener thread without setting m_SocketError.
                m_Logger.WriteLine(ETTLogLevel.Error, ex2.ToString());
            }
        }

        public void CloseConnection()
        {
            String message = String.Format("{0}::{1} {2}",
                this.GetType().Name, new StackFrame().GetMethod().Name, "ErrorTrace1.");
            m_Logger.WriteLine(ETTLogLevel.Info, message);
            m_Done = true;
            CloseListener();
        }

        /// <summary>
        /// m_Listener is not set to null here, so a later StartServer closes it again before
        /// starting a new thread.
        /// </summary>
        private void CloseListener()
        {
            //Read ist noch empfangsbereit
            if (m_Listener != null)
            {
                m_Listener.Close();
            }

            if (m_ListenThread != null && m_Listener != null)
            {
                ((IDisposable)m_Listener).Dispose();
            }
            String message = String.Format("{0}::{1} {2}",
                this.GetType().Name, new StackFrame().GetMethod().Name, "UDP Listener closed.");
            m_Logger.WriteLine(ETTLogLevel.Info, message);
        }
    }
}
