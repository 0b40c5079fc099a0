using System;
using System.Linq;
using System.Text;
using System.Net;
using System.Threading;
using System.Net.Sockets;

namespace ZALNOVIO.ALBEZO.XPort {
    /// <summary>
    /// Fehlerbeschreibung der gescheiterten Datenübertragung mittels UDP Remote XPort Configurationsport 30718.
    /// </summary>
    public class XPortResult : EventArgs {
        /// <summary>
        /// Die zurückgelieferten Daten,
        /// </summary>
        public Byte[] Data;
        /// <summary>
        /// Der Status der Operation.
        /// </summary>
        public Boolean IsOk;
        /// <summary>
        /// Die zugehörige Nachricht an den Aufrufer.
        /// </summary>
        public String Message;

        /// <summary>
        /// Erstellen der Fehlerdaten für den Aufrufer.
        /// </summary>
        /// <param name="_Data">Die zurückgelieferten Daten beim Nachrichtenempfang, null im Fehlerfall</param>
        /// <param name="_fOk">Der Status der Operation</param>
        /// <param name="_sMessage">Die zugehörige Nachricht an den Aufrufer</param>
        public XPortResult(Byte[] _Data, Boolean _fOk, String _sMessage) {
            Data = _Data;
            IsOk = _fOk;
            Message = _sMessage;
        }
    }
    
    
    
    
    /// <summary>
    /// Commandless Programmierung von XPorts.
    /// </summary>
    /// <example>
    /// <code>
    /// Dim ipXPort as IPAddress = IPAddress.Parse("192.168.42.100")
    /// Dim data As String = "C30700C5" & vbLf  ' - enable CMX
    ///                   + "C11402060608010050AD" & vbLf ' - Baud 115200 8N1
    ///                   + "C21003000000" & vbLf;
    /// Dim xp As New XPortConfiguration();
    /// xp.Transmit(ipXPort, System.Text.Encoding.ASCII.GetBytes(data));
    /// </code>
    /// </example>
    public class XPortConfiguration {

        /// <summary>
        /// Used both as the receive timeout and as the overall deadline, in milliseconds.
        /// </summary>
        private const Int32 Default_Timeout = 250;
        private const Int32 Default_Port = 30718;

        private Int32 m_ConfigPort = Default_Port;
        private Int32 m_XPortTimeout = Default_Timeout;

        /// <summary>
        /// The target address and payload are held in fields; each Transmit call gives its
        /// thread its own copy of them.
        /// </summary>
        private Thread m_Thread;
        private IPAddress m_IPAddress;
        private Byte[] m_TxData;

        /// <summary>
        /// Event im Fehlerfall
        /// </summary>
        public event EventHandler<XPortResult> Result;

        /// <summary>
        /// Initialisierung des Moduls.
        /// </summary>
        public XPortConfiguration() {

        }
        
        /// <summary>
        /// Rückmeldung im Fehlerfall
        /// </summary>
        /// <param name="_Data">Die zurückgelieferten Daten beim Nachrichtenempfang, null im Fehlerfall</param>
        /// <param name="_fOk">Der Status der Operation</param>
        /// <param name="_sMessage">Die zugehörige Nachricht an den Aufrufer</param>
        private void ggfResult(Byte[] _Data, Boolean _fOk, String _sMessage) {
            if (Result != null)
                Result(this, new XPortResult(_Data, _fOk, _sMessage));
        }

        /// <summary>
        /// Sends m_TxData to one module and waits for a single reply. Result is raised exactly
        /// once, on this thread.
        /// </summary>
        private void TransmitTask() {
            Byte[] l_RxData = null;
            Socket l_Socket = null;
            Byte[] l_RxBuffer = null;

            try {
                l_RxBuffer = new Byte[1024];

                l_Socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                l_Socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, true);
                // ReuseAddress allows binding to port 30718 even while another socket on this host
                // uses it.
                l_Socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                l_Socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, m_XPortTimeout);

                IPEndPoint l_EPTo = new IPEndPoint(m_IPAddress, m_ConfigPort);
                IPEndPoint l_EPfrom = new IPEndPoint(IPAddress.Any, m_ConfigPort);


                // Binding the local side to the config port as well means replies sent back to
                // port 30718 arrive on this socket.
                l_Socket.Bind(l_EPfrom);

                // --- Send Data to XPort
                l_Socket.SendTo(m_TxData, l_EPTo);

                Int32 l_TimeOut = Environment.TickCount + m_XPortTimeout;

                EndPoint l_EPRx;
                // This loop builds the endpoint from m_IPAddress itself, so its condition is false
                // on the first pass and it never waits or filters senders.
                do {
                    if (Environment.TickCount > l_TimeOut) {
                        ggfResult(l_RxData, false, "Timeout");
                        return;
                    }

                    l_EPRx = new IPEndPoint(m_IPAddress, m_ConfigPort);

                } while (!((IPEndPoint)l_EPRx).Address.Equals(m_IPAddress));

                // Accepts the first datagram from any sender. When no datagram arrives within
                // m_XPortTimeout, the call throws TimedOut, which is reported as a failure.
                Int32 l_cbReceived = l_Socket.ReceiveFrom(l_RxBuffer, ref l_EPRx);
                l_RxData = new Byte[l_cbReceived];
                for (Int32 l_I = 0; l_I < l_cbReceived; l_I++) {
                    l_RxData[l_I] = l_RxBuffer[l_I];
                }

                // Success carries the exact received bytes and an empty message.
                ggfResult(l_RxData, true, String.Empty);
            }
            catch (SocketException se) {
                if (se.SocketErrorCode == SocketError.TimedOut) {
                    // On every failure path l_RxData is still null, because it is only assigned
                    // after a successful receive.
                    ggfResult(l_RxData, false, "Timeout");
                }
                else {
                    ggfResult(l_RxData, false, se.Message);
                }
            }
            catch (ObjectDisposedException ode) {
                ggfResult(l_RxData, false, ode.Message);
            }
            catch (Exception ex) {
                ggfResult(l_RxData, false, ex.Message);
            }
            finally {
                if (l_Socket != null) {
                    l_Socket.Close();
                }
            }
        }

        /// <summary>
        /// Commandless Programmierung der XPorts.
        /// </summary>
        /// <param name="_XPort">IP-Addresse des XPorts</param>
        /// <param name="_TxData">zu sendende Buffer</param>
        public void Transmit(IPAddress _XPort, Byte[] _TxData) {
            // Transmit returns at once; the outcome arrives only through the Result event.
            XPortConfiguration l_Job = new XPortConfiguration();
            l_Job.m_ConfigPort = m_ConfigPort;
            l_Job.m_XPortTimeout = m_XPortTimeout;
            l_Job.m_IPAddress = _XPort;
            l_Job.m_TxData = _TxData;
            l_Job.Result += (s, e) => ggfResult(e.Data, e.IsOk, e.Message);
            m_Thread = new Thread(new ThreadStart(l_Job.TransmitTask));
            m_Thread.Start();
        }


        /// <summary>
        /// Remote XPort Configurationsport (Default 30718)
        /// </summary>
        public Int32 ConfigPort {
            get { return m_ConfigPort; }
            set { m_ConfigPort = value; }
        }

        /// <summary>
        /// Timeout in Millisekunden (Default 250)
        /// </summary>
        public Int32 XPortTimeout {
            get { return m_XPortTimeout; }
            set { m_XPortTimeout = value; }
        }
    }
}
