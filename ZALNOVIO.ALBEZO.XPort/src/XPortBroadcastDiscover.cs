using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Collections.Generic;

using ZALNOVIO.ALBEZO.Net;
using ZALNOVIO.ALBEZO.XPort.Events;
using ZALNOVIO.ALBEZO.XPort.Lantronix;
using ZALNOVIO.ALBEZO.Core.Helper;

namespace ZALNOVIO.ALBEZO.XPort {

    /// <summary>
    /// Suchen alle XPort-Adapters im spezifierte Netwerkbereich.
    /// <list type="bullet">
    /// <item>Die Daten werden mit <see cref="XPortData"/>-Objekte übertragen.</item>
    /// <item>Diese Objekts nutzen ein <see cref="ETTMAC"/>-Objekt.</item>
    /// </list>
    /// </summary>
    /// <example>
    /// Folgende Beispiel sucht alle Lantronix E5-Code (<see cref="LtxProduct.Code"/>) XPorts mit einem Timeout von 500 ms im Netzwerkbereich 192.168.42.0 (Maske .192.168.42.255)
    /// <code>
    /// ' --- suche auf dem Interface 192.168.42.255 nach XPort E5
    /// Dim queryData As New XPortQueryData
    /// queryData.Interface = IPAddress.Parse("192.168.42.255")
    /// queryData.Timeout = 500
    /// Dim discoverBroadcast As New XPortBroadcastDiscover()
    /// discoverBroadcast.Query(queryData)
    /// </code>
    /// </example>
    public class XPortBroadcastDiscover : ALBEZOLogEvents {
        /// <summary>
        /// Holds only the most recently started query thread. Each call to Query overwrites it, and
        /// the thread is never joined.
        /// </summary>
        private Thread m_QueryThread;

        /// <summary>
        /// Erzeugen der Discover-Klasse.
        /// </summary>
        public XPortBroadcastDiscover() {
        }


        /// <summary>
        /// Rückmeldung im Fehlerfall
        /// </summary>
        public event EventHandler<XPortDiscoverResult> BroadcastResult;

        /// <summary>
        /// Rückmeldung der Daten an den Aufrufer.
        /// </summary>
        /// <param name="_Liste">Liste der XPort-Adapter im Netzwerk</param>
        /// <param name="_fOk">Status de Operation</param>
        /// <param name="_sMessage">Textmeldung</param>
        private void ggfBroadcastResult(List<XPortData> _Liste, bool _fOk, string _sMessage) {
            // Raised on the query thread, so handlers must marshal to any UI thread themselves.
            if (BroadcastResult != null)
                BroadcastResult(this, new XPortDiscoverResult(_Liste, _fOk, _sMessage));
        }

        /// <summary>
        /// Sends one discovery packet to the broadcast address and collects every valid reply until
        /// the timeout. Every exit path raises BroadcastResult exactly once.
        /// </summary>
        private void QueryTask(object _Parameter) {
            List<XPortData> l_Liste = null;
            Socket l_Socket = null;
            Byte[] l_RxBuffer = null;
            EndPoint l_EPFrom = null, l_EPRx = null;

            try {
                XPortQueryData l_QueryData = _Parameter as XPortQueryData;
                if (l_QueryData == null) {
                    // When this is thrown, the list is still null, so the handler receives a null
                    // list with IsOk false.
                    throw new Exception("_Parameter is not a XPortQueryData");
                }

                l_Liste = new List<XPortData>();

                l_RxBuffer = new Byte[1024];
                l_Socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                // Sending to a broadcast address requires the Broadcast option; without it, SendTo
                // fails.
                l_Socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, true);
                // This receive timeout only bounds each ReceiveFrom call; the overall deadline is
                // set separately below.
                l_Socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, l_QueryData.Timeout);

                l_EPFrom = new IPEndPoint(l_QueryData.Interface, l_QueryData.Port);

                this.fireMsgDebug(String.Format("Query XPorts on Interface {0}", l_QueryData.Interface));
                // Four-byte discovery request. A matching reply starts with 00 00 00 F7.
                l_Socket.SendTo(new Byte[] { 0x00, 0x00, 0x00, 0xF6 }, l_EPFrom);

                l_EPRx = l_Socket.LocalEndPoint;
                // Overall deadline, for example TickCount 1000 plus Timeout 100 gives 1100.
                // TickCount wraps after about 24.9 days, which could end or extend the loop early.
                Int32 l_TimeOut = Environment.TickCount + l_QueryData.Timeout;

                Int32 l_cbReceived = 0;
                while (true) {
                    if (Environment.TickCount > l_TimeOut) {
                        ggfBroadcastResult(l_Liste, true, "Timeout");
                        return;
                    }

                    try {
                        l_cbReceived = l_Socket.ReceiveFrom(l_RxBuffer, ref l_EPRx);
                    } catch (SocketException se) {
                        if (se.SocketErrorCode == SocketError.TimedOut) {
                            // A receive timeout leaves the loop through the outer handler. It is
                            // reported as success, so an empty network still yields IsOk true.
                            throw se;
                        }
                        else {
                            // Other socket errors are only logged. l_cbReceived keeps its previous
                            // value, so the last 30-byte reply can be parsed again.
                            fireMsgDebug("Exception: '" + se.Message + "'");
                        }
                    }

                    // Only replies exactly 30 bytes long are evaluated; anything else is silently
                    // ignored.
                    if (l_cbReceived == 30) {
                        Byte[] l_Result = new Byte[l_cbReceived];
                        for (Int32 l_I = 0; l_I < l_cbReceived; l_I++)
                            l_Result[l_I] = l_RxBuffer[l_I];

                        if (l_Result[0] == 0)
                            if (l_Result[1] == 0)
                                if (l_Result[2] == 0)
                                    if (l_Result[3] == 0xF7)
                                    {
                                        XPortData l_NewXPort = new XPortData();
                                        l_NewXPort.IPAddr = ((IPEndPoint)l_EPRx).Address.ToString();
                                        // The MAC address is read starting at byte 24 of the
                                        // reply.
                                        l_NewXPort.MAC = (new ETTMAC(l_Result, 24)).ToString();
                                        l_NewXPort.Product = (new LtxProduct(l_Result[8], l_Result[9])).ToString();
                                        // The version bytes are passed in the order 7, then 6.
                                        l_NewXPort.Version = (new LtxVersion(l_Result[7], l_Result[6])).ToString();
                                        this.fireMsgDebug(String.Format("XPort: MAC={0} Version={1} Product={2} IP={3}",
                                            l_NewXPort.MAC, l_NewXPort.Version.ToString(), l_NewXPort.Product.ToString(), l_NewXPort.IPAddr));
                                        // This compares a string with an IPAddress object, so the
                                        // test is always true and every reply is added.
                                        if (!l_NewXPort.IPAddr.Equals(new IPAddress(0)))
                                            l_Liste.Add(l_NewXPort);
                                    }
                    }
                }
            }
            catch (SocketException se) {
                if (se.SocketErrorCode == SocketError.TimedOut) {
                    ggfBroadcastResult(l_Liste, true, "Timeout");
                }
                else {
                    fireMsgException(se);
                    ggfBroadcastResult(l_Liste, false, se.Message);
                }
            }
            catch (ObjectDisposedException ode) {
                fireMsgException(ode);
                ggfBroadcastResult(l_Liste, false, ode.Message);
            }
            catch (Exception ex) {
                fireMsgException(ex);
                ggfBroadcastResult(l_Liste, false, ex.Message);
            }
            finally {
                if (l_Socket != null) {
                    // Shutdown runs before Close on the same socket.
                    try {
                        l_Socket.Shutdown(SocketShutdown.Both);
                    } catch (SocketException) {
                    }
                    l_Socket.Close();
                }
            }
        }

        /// <summary>
        /// Im Hintergrund wird eine Suche nach XPorts im spezifierte Netwerkbereich (Broadcast) gestartet.
        /// </summary>
        /// <param name="_Port">Port-Nummer de XPorts</param>
        /// <param name="_Timeout">Timeout der Suche</param>
        /// <param name="_Interface">Netzwerkbereich der Suche</param>
        public void Query(Int32 _Port, Int32 _Timeout, IPAddress _Interface) {
            XPortQueryData l_QueryData = new XPortQueryData();
            l_QueryData.Port = _Port;
            l_QueryData.Timeout = _Timeout;
            l_QueryData.Interface = _Interface;

            // Each call starts a new thread, and several queries may run at once.
            m_QueryThread = new Thread(QueryTask);
            m_QueryThread.Start(l_QueryData);
        }

        /// <summary>
        /// Im Hintergrund wird eine Suche nach XPorts im spezifierte Netwerkbereich (Broadcast) gestartet. Alle Parameter werden im <see cref="XPortQueryData"/>-Objekt übergeben.
        /// </summary>
        /// <param name="_QueryData">Parameter der Suche</param>
        public void Query(XPortQueryData _QueryData) {
            m_QueryThread = new Thread(QueryTask);
            m_QueryThread.Start(_QueryData);
        }

        /// <summary>
        /// Im Hintergrund wird eine Suche nach XPorts im Broadcast auf dem aktuellen Netzwerk gestartet. Die Suche nutzt einen Timeout von 100 ms bei Ports ist 30718.
        /// </summary>
        public void Query() {
            // All defaults come from XPortQueryData: port 30718, timeout 100 ms, limited broadcast
            // address.
            XPortQueryData l_QueryData = new XPortQueryData();

            m_QueryThread = new Thread(QueryTask);
            m_QueryThread.Start(l_QueryData);
        }
    }
}
