using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Runtime.Remoting.Messaging;
using System.Text;
using System.Threading;
using ZALNOVIO.ALBEZO.Core.Logging;

namespace WelraTia.Ett.Net
{
    /// <summary>
    /// Die Klasse implemtiert die ganzen Nebenaufgaben.
    /// Diese Klasse ist eine Art Wrapper für die zu genutzten Funktionen.
    /// </summary>
    public class TcpServer
    {
        private int m_BufSize = 4096;
        /// <summary>
        /// Longest message a client may announce. A longer length prefix ends the connection
        /// before anything of the message is read.
        /// </summary>
        private const int MAX_MESSAGE_LENGTH = 64 * 1024 * 1024;
        private Thread m_ListenThread;
        private TcpListener m_TcpListener;
        private ETTLog m_Logger = ETTLog.Instance;
        private DelMessage m_DelMsgeHandler;
        private List<NetworkStream> m_ClientStreams;
        private bool m_started;

        /// <summary>
        /// Constructor.
        /// </summary>
        public TcpServer()
        {
            m_ClientStreams = new List<NetworkStream>();
        }


        /// <summary>
        /// Sendet eine Nachricht unter Angabe der IP und des Port.
        /// </summary>
        public void SendMessage(IPAddress address, int port, byte[] msg)
        {
            try
            {
                TcpClient client = new TcpClient();
                client.Connect(address.ToString(), port);

                BinaryWriter writer = new BinaryWriter(client.GetStream());
                writer.Write(msg);
                writer.Flush();

                //Wichtig!
                //Auf den Response kann nicht gewartet werden, da ggf. auf dem gleichen Socket im Client eine eigene Lese-Instanz 
                //und somit dort eine Blockade hervorgerufen wird!
                Thread thread = new Thread(HandleClientCommASync);
                thread.Start(client);
            }
            catch (ArgumentNullException e)
            {
                Console.WriteLine("ArgumentNullException: {0}", e);
            }
            catch (SocketException e)
            {
                Console.WriteLine("SocketException: {0}", e);
            }
        }

        /// <summary>
        /// Startet den TCP Server im allgemeinen Modus(asynchroner Modus) für alle Kanzellen für den Empfang von IP Nachrichten.
        /// </summary>
        public void StartServer(IPAddress address, int port, DelMessage delMsgeHandler)
        {
            //Started den ClientThread

            m_TcpListener = new TcpListener(IPAddress.Any, port);
            m_ListenThread = new Thread(new ThreadStart(ListenForClients));
            m_ListenThread.Name = "TcpListener";
            m_ListenThread.Start();

            m_DelMsgeHandler = delMsgeHandler;
        }
    

        /// <summary>
        /// Schließt die vorhandene TCP Connection.
        /// </summary>
        public void CloseConnection() {
            m_started = false;
            m_TcpListener.Stop();

            try
            {
                foreach (NetworkStream stream in m_ClientStreams)
                {
                    stream.Close();
                    m_Logger.WriteLine(ETTLogLevel.Info, string.Format("{0}::{1} {2}",
                        GetType().Name, new StackFrame().GetMethod().Name, "ClientStream gescklossen."));
                }
            }
            catch (Exception ex)
            {
                m_Logger.WriteLine(ETTLogLevel.Error,"Fehler beim schließen der Connection: " + ex.StackTrace);
            }
        }
        


        /// <summary>
        /// Verbinde zu allen Clients.
        /// </summary>
        private void ListenForClients()
        {
            try
            {
                m_started = true;
                m_TcpListener.Start();

                while (m_started)
                {
                    TcpClient client = m_TcpListener.AcceptTcpClient();
                    Thread thread = new Thread(HandleClientCommSync) ;
                    thread.Name = "TcpClient";
                    thread.Start(client);
                }
            }
            catch (SocketException ex)
            {
                if (ex.ErrorCode == (int)SocketError.Interrupted)
                {
                    string msg = string.Format("{0}::{1} {2}", GetType().Name, new StackFrame().GetMethod().Name, "TcpListener abgebrochen");
                    m_Logger.WriteLine(ETTLogLevel.Warning, msg);
                }
                else
                {
                    m_Logger.WriteLine(ETTLogLevel.Error,"TcpListener abgebrochen: " + ex.StackTrace);
                }
            }
        }

         

        /// <summary>
        /// bearbeite die Nachricht synchron
        /// </summary>
        private void HandleClientCommSync(object client)
        {
            HandleClientComm(client, true );
        }

        /// <summary>
        /// bearbeite die Nachricht asynchron
        /// </summary>
        private void HandleClientCommASync(object client)
        {
            HandleClientComm(client, false );
        }

        /// <summary>
        /// Initialisiert die Anbindung zu den jeweiligen Sendern
        /// </summary>
        private void HandleClientComm(object client, bool syncron)
        {
            TcpClient tcpClient = (TcpClient)client;
            IPEndPoint remoteIpEndPoint = (IPEndPoint)tcpClient.Client.RemoteEndPoint;
            NetworkStream clientStream = tcpClient.GetStream();
            m_ClientStreams.Add(clientStream);
            try {
            
            //Länge ermitteln
            byte[] message = new byte[4];
            int bytesToRead = message.Length;
            message = Read(bytesToRead, clientStream);
            
            if (message.Length < 4) {
                return;
            }

            //Die Länge des DatenStrings
            bytesToRead = BitConverter.ToInt32(message, 0);
            if (bytesToRead < 0 || bytesToRead > MAX_MESSAGE_LENGTH) {
                return;
            }
            //Die Daten
            byte[] bytes = Read(bytesToRead, clientStream);
            if (bytes.Length < bytesToRead) {
                return;
            }

            //Daten in einen String umwandeln
            string readMessage = Encoding.UTF8.GetString(bytes, 0, bytesToRead);

            if (syncron) {
                byte[] response = (byte[])m_DelMsgeHandler(remoteIpEndPoint.Address, remoteIpEndPoint.Port, bytes);              
                if (response != null)
                {
                    WriteResponse(response, clientStream);
                }
            } else {              
                m_DelMsgeHandler(remoteIpEndPoint.Address, remoteIpEndPoint.Port, bytes);
            }
            } finally {
                m_ClientStreams.Remove(clientStream);
                clientStream.Close();
                tcpClient.Close();
            }
        }


        /// <summary>
        /// Cut's the Message in a smaller Part
        /// </summary>
        private byte[] Read(int bytesToRead, NetworkStream clientStream) {
            int bufSize = m_BufSize;
            if (bytesToRead < bufSize) {
                bufSize = bytesToRead;
            }
            var resultBuffer = new byte[bufSize];
            int numberOfBytesToRead = resultBuffer.Length;
            int count = 0;
            int countRead = 0;
            List<byte> bytesRead = new List<byte>();

            while (bytesToRead > countRead) {
                count = 0;
                try {
                    count = clientStream.Read(resultBuffer, 0, resultBuffer.Length);
                } catch {
                    break;
                }

                if (count == 0) {
                    break;
                }
                countRead += count;
                bytesRead = AppandArrayToList(bytesRead, resultBuffer, count);
            }
            return bytesRead.ToArray();
        }

    
        /// <summary>
        /// Bereite die Nachricht auf
        /// </summary>
        private void WriteResponse(byte[] message, NetworkStream clientStream)
        {
            try
            {

                //Prepare Message
                byte[] lengthBuffer = new byte[4];
                lengthBuffer = BitConverter.GetBytes(message.Length);
                byte[] messageBuffer = new byte[lengthBuffer.Length + message.Length];
                lengthBuffer.CopyTo(messageBuffer, 0);
                message.CopyTo(messageBuffer, lengthBuffer.Length);

                clientStream.Write(messageBuffer, 0, messageBuffer.Length);
                clientStream.Flush();
            }
            catch (Exception ex)
            {
                m_Logger.WriteLine(ETTLogLevel.Error, "WriteResponse abgebrochen: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Lese die Liste aus und bearbeite sie für den ByteBereich.
        /// </summary>
        private List<byte> AppandArrayToList(List<byte> byteList, byte[] array, int length) {
            for (int i = 0; i < length; i++) {
                byteList.Add(array[i]);
            }
            return byteList;
        }

       
        /// <summary>
        /// Methode 
        /// </summary>
        public delegate byte[] DelMessage(IPAddress senderIp, int senderPort, byte[] msg);
        
        /// <summary>
        /// Methode
        /// </summary>
        public delegate void DelMessageAsync(IPAddress senderIp, int senderPort, byte[] msg);
    }

  
}
