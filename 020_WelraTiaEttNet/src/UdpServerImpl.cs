/*
 * Runs a background thread that binds a UDP socket to a port and passes each received datagram,
 * with its sender's address and port, to a caller's delegate. StartServer closes any earlier
 * listener, starts the thread and waits briefly so that a bind error recorded by the thread can be
 * returned. CloseConnection stops the loop and closes the socket, which ends the blocking receive.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using ZALNOVIO.ALBEZO.Core.Logging;

namespace WelraTia.Ett.Net
{
    /// <summary>
    /// Diese Klasse implementiert die Serverseitigen Funktionen. 
    /// 
    /// !Es wird trotzdem Client Seitig genutzt um Nachrichten um Nachrichten an die Clients zu senden!
    /// </summary>
    public class UdpServerImpl
    {
        /// <summary>
        /// Set by StartServer before the thread starts; Reader binds to it and builds its receive
        /// endpoint from it.
        /// </summary>
        private int m_ListenPort;
        private DelMessage m_DelMsgeHandler;
        private Thread m_ListenThread;
        private UdpClient m_Listener;
        private bool m_Done;
        /// <summary>
        /// Error text written by Reader when the socket fails; StartServer returns it, and it is
        /// null if nothing has set it.
        /// </summary>
        private string m_SocketError;

        //Localer Logger
        private ETTLog m_Logger = ETTLog.Instance;


        /// <summary>
        /// Startet den Udp Server für den Empfang der Nachrichten
        /// </summary>
        public string StartServer(int port, DelMessage delMsgeHandler)
        {

            // Closing an earlier listener frees the port so the new thread can bind to it again.
            if (m_Listener != null) {
                //Falls die Verbindung noch nicht geschlossen wurde.
                m_Listener.Close();
                m_Listener = null;
            }

            if (m_Listener == null) {
                m_Logger.WriteLine(ETTLogLevel.Warning, "Start UDP Listener.");
                m_ListenPort = port;
                m_ListenThread = new Thread(this.Reader);
                m_ListenThread.Name = "UdpListener";
                m_ListenThread.Start();
                m_DelMsgeHandler = delMsgeHandler;
            }
            // Gives Reader about 100 ms to bind; a bind error recorded after that is not returned.
            Thread.Sleep(100);       
            return m_SocketError;
           
        }
        

        /// <summary>
        /// Lese die zu sendenden Daten.
        /// </summary>
        private void Reader()
        {

            try
            {
                m_Done = false;
                // Binding happens on the listener thread, so a port already in use shows up here
                // rather than in StartServer.
                m_Listener = new UdpClient(m_ListenPort);
                IPEndPoint receiveEndPoint = new IPEndPoint(IPAddress.Any, m_ListenPort);
                
                while (!m_Done) {                     
                    // Blocks until a datagram arrives and overwrites receiveEndPoint with its
                    // sender; the string the handler returns is discarded.
                    byte[] content = m_Listener.Receive(ref receiveEndPoint);
                    m_DelMsgeHandler(receiveEndPoint.Address, receiveEndPoint.Port, content);
                }
            }
            catch (SocketException e)
            {
                // Interrupted is treated as a normal stop, for example when CloseListener closes
                // the socket during Receive.
                if (e.ErrorCode != (int)(SocketError.Interrupted))
                {
                    if (e.ErrorCode == (int)(SocketError.AddressAlreadyInUse))
                    {
                        m_SocketError = "AddressAlreadyInUse";
                    }
                    else
                    {
                        m_Logger.WriteLine(ETTLogLevel.Error, e.ToString());
                        m_SocketError = "Unknown Error.";
                    }
                }           
            }
            catch (Exception e)
            {
                m_Logger.WriteLine(ETTLogLevel.Error, e.ToString());
            }
        }


        /// <summary>
        /// Schließe den gestarteten Server mit führe alles nötige.
        /// </summary>
        public void CloseConnection() {
            string msgInfo = string.Format("{0}::{1} {2}", GetType().Name, new StackFrame().GetMethod().Name, "ErrorTrace1.");
            m_Logger.WriteLine(ETTLogLevel.Warning, msgInfo);
            // The flag alone cannot end a blocked Receive; closing the listener next does that.
            m_Done = true;
            CloseListener();
        }


        /// <summary>
        /// Closes th UDP Listener
        /// </summary>
        private void CloseListener() {
            // The field is not cleared here, so the next StartServer closes this instance again.
            if (m_Listener != null) {
                m_Listener.Close();
            }
            if (m_ListenThread != null && m_Listener != null) {
                m_Listener.Dispose();
            }
            string msgInfo = string.Format("{0}::{1} {2}", GetType().Name, new StackFrame().GetMethod().Name, "UDP Listener closed.");
            m_Logger.WriteLine(ETTLogLevel.Warning, msgInfo);
        }


        /// <summary>
        /// Methode 
        /// </summary>
        public delegate string DelMessage(IPAddress senderIp, int senderPort, byte[] msg);
    }
}
