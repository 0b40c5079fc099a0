/*
 * Runs a TCP server that takes one length-prefixed message per connection and hands it to a
 * caller-supplied handler, and can also send raw bytes to a peer and wait for a length-prefixed
 * reply. StartServer starts a listener thread on all interfaces, and ListenForClients accepts
 * connections and starts one thread per client. That thread reads a four-byte length and then that
 * many bytes, calls the handler and, for accepted connections, writes back any non-null reply with
 * its own length prefix. Open client streams are kept in a shared list under a lock so that
 * CloseConnection can close them after stopping the listener.
 */
using ZALNOVIO.ALBEZO.Core.Logging;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace WelraTia.Ett.Net
{
    public class TcpServer
    {
        public delegate void DelMessageAsync(IPAddress senderIp, int senderPort, byte[] msg);
        /// <summary>
        /// Handler for a received message; for connections accepted by the listener a non-null
        /// return is sent back as a length-prefixed reply, and null sends nothing.
        /// </summary>
        public delegate byte[] DelMessage(IPAddress senderIp, int senderPort, byte[] msg);


        private Thread m_ListenThread;
        private TcpListener m_TcpListener;
        private DelMessage m_DelMsgeHandler;
        /// <summary>
        /// Streams of connections being handled right now; HandleClientComm adds and removes them
        /// and CloseConnection closes them, each time under a lock on this list.
        /// </summary>
        private List<NetworkStream> m_ClientStreams;
        /// <summary>
        /// Upper bound on the buffer size Read uses for each stream read.
        /// </summary>
        private int m_BufSize = 4096;
        /// <summary>
        /// Longest message a client may announce. A longer length prefix ends the connection
        /// before anything of the message is read.
        /// </summary>
        private const int MAX_MESSAGE_LENGTH = 64 * 1024 * 1024;
        /// <summary>
        /// Keeps the accept loop running; ListenForClients sets it and CloseConnection clears it.
        /// </summary>
        private bool m_started = false;
        private ZALNOVIO.ALBEZO.Core.Logging.ETTLog m_Logger = ETTLog.Instance;

        public TcpServer()
        {
            m_ClientStreams = new List<NetworkStream>();
        }

        /// <summary>
        /// Connects to the peer and writes msg exactly as given, with no length prefix added. It
        /// then starts a thread on the open connection that waits for one length-prefixed reply and
        /// passes it to the handler stored by StartServer, ignoring that handler's return value.
        /// Only ArgumentNullException and SocketException are caught here, and both are printed to
        /// the console.
        /// </summary>
        public void SendMessage(IPAddress address, int port, byte[] msg)
        {
            try
            {
                TcpClient client = new TcpClient();
                client.Connect(address.ToString(), port);
                NetworkStream clientStream = client.GetStream();
                BinaryWriter bw = new BinaryWriter(clientStream);
                bw.Write(msg);
                bw.Flush();

                Thread handlerThread = new Thread(new ParameterizedThreadStart(HandleClientCommASync));
                handlerThread.Start(client);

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

        public void StartServer(IPAddress address, int port, DelMessage delMsgeHandler)
        {
            // Binds to IPAddress.Any, so the server accepts on every local interface at the given
            // port.
            m_TcpListener = new TcpListener(IPAddress.Any, port);
            m_ListenThread = new Thread(new ThreadStart(ListenForClients));
            m_ListenThread.Name = "TcpListener";
            m_ListenThread.Start();
            m_DelMsgeHandler = delMsgeHandler;
        }

        /// <summary>
        /// Clearing m_started and stopping the listener makes the blocked AcceptTcpClient throw,
        /// which ends ListenForClients. Closing the registered streams ends the client threads'
        /// pending reads, so their finally blocks run. Those threads remove their streams under the
        /// same lock, so they wait until this loop has finished.
        /// </summary>
        public void CloseConnection()
        {
            m_started = false;
            m_TcpListener.Stop();
            try
            {
                lock (m_ClientStreams)
                {
                    foreach (NetworkStream ns in m_ClientStreams)
                    {
                        ns.Close();
                        m_Logger.WriteLine(ETTLogLevel.Debug, String.Format("{0}::{1} {2}",
                            GetType().Name, new StackFrame().GetMethod().Name, "ClientStream gescklossen."));
                    }
                }
            }
            catch (Exception ex)
            {
                m_Logger.WriteLine(ETTLogLevel.Error, "Fehler beim schließen der Connection: " + ex.StackTrace);
            }
        }

        private void ListenForClients()
        {
            try
            {
                // Set on the listener thread, so it only turns true once this thread runs.
                m_started = true;
                m_TcpListener.Start();
                while (m_started)
                {
                    //blocks until a client has connected to the server
                    TcpClient client = m_TcpListener.AcceptTcpClient();

                    //create a thread to handle communication 
                    Thread clientThread = new Thread(new ParameterizedThreadStart(HandleClientCommSync));
                    clientThread.Name = "TcpClient";
                    clientThread.Start(client);
                }
            }
            catch (SocketException e)
            {
                // This error code is treated as the expected result of CloseConnection stopping
                // the listener and is logged as Info; any other socket error is logged as Error.
                if (e.ErrorCode == 10004)
                {
                    string message = String.Format("{0}::{1} {2}",
                        this.GetType().Name, new StackFrame().GetMethod().Name, "TcpListener abgebrochen");
                    m_Logger.WriteLine(ETTLogLevel.Info, message);
                }
                else
                {
                    m_Logger.WriteLine(ETTLogLevel.Error, "TcpListener abgebrochen: " + e.StackTrace);
                }
            }
            catch (Exception ex)
            {
                m_Logger.WriteLine(ETTLogLevel.Error, "Bug hat wieder zugeschlagen!!!: " + ex.StackTrace);
            }
        }

        private void HandleClientCommSync(object client)
        {
            HandleClientComm(client, true);
        }

        private void HandleClientCommASync(object client)
        {
            HandleClientComm(client, false);
        }


        /// <summary>
        /// Handles one exchange per connection: a four-byte length in the byte order BitConverter
        /// uses, then that many bytes of payload. A short read, a negative length or a length above
        /// MAX_MESSAGE_LENGTH closes the connection without calling the handler. When syncron is
        /// true the handler's reply is written back; otherwise its return value is dropped.
        /// </summary>
        private void HandleClientComm(object client, bool syncron)
        {
            TcpClient tcpClient = (TcpClient)client;
            NetworkStream clientStream = null;
            try
            {
                IPEndPoint senderInfo = (IPEndPoint)tcpClient.Client.RemoteEndPoint;

                clientStream = tcpClient.GetStream();
                lock (m_ClientStreams)
                {
                    m_ClientStreams.Add(clientStream);
                }

                byte[] bufferLength = new byte[4];
                int n = bufferLength.Length;
                // Read returns fewer than four bytes if the peer closes early or a read fails.
                bufferLength = Read(n, clientStream);

                if (bufferLength.Length < 4)
                {
                    return;
                }

                // For the bytes 05 00 00 00 on a little-endian machine this gives a length of 5.
                n = BitConverter.ToInt32(bufferLength, 0);
                if (n < 0 || n > MAX_MESSAGE_LENGTH)
                {
                    return;
                }

                // A length of zero reads nothing and yields an empty array, so the handler is
                // still called, with an empty message.
                byte[] rcms = Read(n, clientStream);
                if (rcms.Length < n)
                {
                    return;
                }

                String greet = Encoding.UTF8.GetString(rcms, 0, n);

                if (syncron)
                {
                    byte[] response = m_DelMsgeHandler(senderInfo.Address, senderInfo.Port, rcms);
                    if (response != null)
                    {
                        WriteResponse(response, clientStream);
                    }
                }
                else
                {
                    m_DelMsgeHandler(senderInfo.Address, senderInfo.Port, rcms);
                }
            }
            finally
            {
                // Runs on every exit path, early returns included; if GetStream was never reached,
                // clientStream is null and Remove finds nothing.
                lock (m_ClientStreams)
                {
                    m_ClientStreams.Remove(clientStream);
                }
                tcpClient.Close();
            }

        }

        /// <summary>
        /// Reads in chunks of at most m_BufSize until the running count reaches bytesToRead, then
        /// returns what arrived. The result is shorter than requested when the stream ends (Read
        /// returns 0) or a read throws, and callers detect this by comparing lengths. Example:
        /// bytesToRead 4 uses a 4-byte buffer, while 10000 uses a 4096-byte buffer and loops.
        /// </summary>
        private byte[] Read(int bytesToRead, NetworkStream clientStream)
        {
            int bufSize = m_BufSize;
            if (bytesToRead < bufSize)
            {
                bufSize = bytesToRead;
            }
            Byte[] bytes = new Byte[bufSize];
            int i = bytes.Length;

            List<byte> tmpList = new List<byte>();

            int n = 0;
            int cur = 0;

            while (bytesToRead > cur)
            {
                n = 0;
                try
                {
                    n = clientStream.Read(bytes, 0, bytes.Length);
                }
                catch
                {
                    break;
                }
                if (n == 0)
                {
                    break;
                }

                cur += n;
                tmpList = AppandArrayToList(tmpList, bytes, n);
            }

            return tmpList.ToArray();
        }

        /// <summary>
        /// Frames the reply as a four-byte length from BitConverter followed by the message, so a
        /// 5-byte reply goes out as 9 bytes; write errors are logged, not thrown.
        /// </summary>
        private void WriteResponse(byte[] message, NetworkStream clientStream)
        {
            try
            {
                byte[] DataLength = new byte[4];
                DataLength = BitConverter.GetBytes(message.Length);

                byte[] DataToSend = new byte[DataLength.Length + message.Length];
                DataLength.CopyTo(DataToSend, 0);
                message.CopyTo(DataToSend, DataLength.Length);

                clientStream.Write(DataToSend, 0, DataToSend.Length);
                clientStream.Flush();
            }
            catch (Exception ex)
            {
                m_Logger.WriteLine(ETTLogLevel.Error, "WriteResponse abgebrochen: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Appends only the first length bytes, because the last chunk read may fill the buffer
        /// only partly, and returns the same list it was given.
        /// </summary>
        private List<byte> AppandArrayToList(List<byte> byteList, byte[] array, int length)
        {
            for (int i = 0; i < length; i++)
            {
                byteList.Add(array[i]);
            }

            return byteList;
        }
    }
}
