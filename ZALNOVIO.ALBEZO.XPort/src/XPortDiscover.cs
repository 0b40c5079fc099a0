/*
 * Collects the XPort adapters reachable from this machine on a background thread started by
 * Execute. It runs one broadcast query for each IPv4 address of every network interface, then one
 * more on 255.255.255.255. Each query is handed to an XPortBroadcastDiscover, whose result event
 * merges new devices into m_Liste, skipping MACs already present and devices that fail the product
 * filter. The worker waits for each query by polling m_Working, which the result handler clears,
 * so the queries run one after another. Log events of the inner discoverer are relayed through
 * this object, and BroadcastResult reports either the sorted list or an empty list with the error
 * text.
 */
using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;
using System.Collections.Generic;

using ZALNOVIO.ALBEZO.Core.Helper;
using ZALNOVIO.ALBEZO.XPort.Events;
using System.Net.Sockets;

namespace ZALNOVIO.ALBEZO.XPort {

    /// <summary>
    /// Suchen alle XPort-Adapters im spezifierte Netwerkbereich.
    /// </summary>
    public class XPortDiscover : ALBEZOLogEvents {

        /// <summary>
        /// Filter value that accepts every product; Execute() sets it, and any other filter string
        /// is matched only against X5 and E5.
        /// </summary>
        private const String ALL_LTX_PRODUCTS = "*ALL*";

        // HResult einer allgemeinen System.Exception
        private const Int32 HRESULT_EXCEPTION = -2146233088;

        private Thread m_Thread;
        /// <summary>
        /// Set by Worker before each query and cleared by xbd_BroadcastResult, which runs on the
        /// inner discoverer's thread; Worker polls it every 10 ms.
        /// </summary>
        private Boolean m_Working = false;
        /// <summary>
        /// Error text of a failed query, reset to null before each query; a non-empty value ends
        /// the wait for that query.
        /// </summary>
        private String m_MsgTerminate = null;
        private XPortBroadcastDiscover m_Discover;

        /// <summary>
        /// Product filter read by xbd_BroadcastResult for every device that is not yet in the list.
        /// </summary>
        private String m_LtxProduct = null;

        /// <summary>
        /// This same instance is passed to BroadcastResult on success, so a later Execute clears
        /// the list a subscriber received.
        /// </summary>
        private List<XPortData> m_Liste = new List<XPortData>();

        /* -------------------------------------------------------------------------------------------------------------- */

        /// <summary>
        /// Erzeugen der Discover-Klasse.
        /// </summary>
        public XPortDiscover()
            : base() {

            // m_LtxProduct is still null at this point, so the filter always starts as all
            // products.
            if (String.IsNullOrEmpty(m_LtxProduct)) {
                m_LtxProduct = ALL_LTX_PRODUCTS;
            }

            m_Discover = new XPortBroadcastDiscover();
            // Results and all four log channels of the inner discoverer are routed through the
            // handlers below.
            m_Discover.BroadcastResult += new EventHandler<XPortDiscoverResult>(xbd_BroadcastResult);
            m_Discover.MsgException += new EventHandler<ZALNOVIO.ALBEZO.Core.Events.EventException>(xbd_MsgException);
            m_Discover.MsgDebug += new EventHandler<ZALNOVIO.ALBEZO.Core.Events.EventString>(xbd_MsgDebug);
            m_Discover.MsgError += new EventHandler<ZALNOVIO.ALBEZO.Core.Events.EventString>(xbd_MsgError);
            m_Discover.MsgInfo += new EventHandler<ZALNOVIO.ALBEZO.Core.Events.EventString>(xbd_MsgInfo);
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
            if (BroadcastResult != null)
                BroadcastResult(this, new XPortDiscoverResult(_Liste, _fOk, _sMessage));
        }

        private void xbd_MsgException(object sender, ZALNOVIO.ALBEZO.Core.Events.EventException e) {
            fireMsgException(e.Value);
        }

        private void xbd_MsgInfo(object sender, ZALNOVIO.ALBEZO.Core.Events.EventString e) {
            fireMsgInfo(e.Text);
        }

        private void xbd_MsgError(object sender, ZALNOVIO.ALBEZO.Core.Events.EventString e) {
            fireMsgError(e.Text);
        }

        private void xbd_MsgDebug(object sender, ZALNOVIO.ALBEZO.Core.Events.EventString e) {
            fireMsgDebug(e.Text);
        }

        /// <summary>
        /// Runs once per finished query, on the inner discoverer's thread. A device answering on
        /// several broadcast addresses is added once, because its MAC is compared with every entry
        /// already collected.
        /// </summary>
        private void xbd_BroadcastResult(object sender, XPortDiscoverResult e) {
            if (e.IsOk)
            {
                bool l_Exist = false;
                foreach (XPortData l_temp in e.Liste) {
                    l_Exist = false;
                    foreach (XPortData l_temp1 in m_Liste) {
                        if (l_temp1.MAC == l_temp.MAC)
                        {
                            l_Exist = true;
                            break;
                        }
                    }
                    if (!l_Exist) {
                        bool l_Add = false;
                        // Only X5, E5 and ALL_LTX_PRODUCTS select devices; any other filter
                        // string, including null, rejects every device.
                        switch (m_LtxProduct) {
                            case "X5":
                                l_Add = l_temp.Product == "X5";
                                break;
                            case "E5":
                                l_Add = l_temp.Product == "E5";
                                break;
                            case ALL_LTX_PRODUCTS:
                                l_Add = true;
                                break;
                            default:
                                l_Add = false;
                                break;
                        }
                        if (l_Add)
                        {
                            this.fireMsgDebug(String.Format("-- ADD: {0} - {1}", l_temp.MAC, l_temp.IPAddr));
                            m_Liste.Add(l_temp);
                        }
                    }
                }
            }
            else
            {
                // A failed query keeps the devices found so far and only passes its message to
                // Worker.
                m_MsgTerminate = e.Message;
            }
            // Cleared in both cases, which releases Worker's wait loop for this query.
            m_Working = false;
        }

        /// <summary>
        /// Erstellt die Broadcast-Adresse zur Netzwerkmaske (Subnetz)
        /// </summary>
        /// <param name="_IPAddr">IP-Addresse</param>
        /// <param name="_IPMask">Netzwerkmaske</param>
        /// <returns><see cref="IPAddress"/>-Objekt mit der Broadcast-Addresse</returns>
        private IPAddress BuildDirectedBroadcastAddr(IPAddress _IPAddr, IPAddress _IPMask) {
            Byte[] l_IPAddr = _IPAddr.GetAddressBytes();
            // GetAddressBytes returns 16 bytes for IPv6, so only IPv4 address and mask pass these
            // checks.
            if (l_IPAddr.Length != 4) {
                throw new Exception("not a IPv4 address");
            }

            Byte[] l_IPMask = _IPMask.GetAddressBytes();
            if (l_IPMask.Length != 4) {
                throw new Exception("not a IPv4 mask");
            }

            for (Int32 l_I = 0; l_I < l_IPMask.Length; l_I++) {
                l_IPMask[l_I] ^= 0xFF;
            }

            for (Int32 l_I = 0; l_I < l_IPMask.Length; l_I++) {
                l_IPAddr[l_I] |= l_IPMask[l_I];
            }

            return new IPAddress(l_IPAddr);
        }

        /// <summary>
        /// Hintergrund-Thread.
        /// </summary>
        private void Worker() {
            try {
                List<XPortQueryData> l_ListeQueryData = new List<XPortQueryData>();

                // Failures before the query loop go straight to the outer catch and end the search
                // with an empty list.
                if (!NetworkInterface.GetIsNetworkAvailable()) {
                    throw new Exception("no network available");
                }

                NetworkInterface[] l_Interfaces = NetworkInterface.GetAllNetworkInterfaces();
                if (l_Interfaces.Length == 0) {
                    throw new Exception("no network interfaces found");
                }

                this.fireMsgDebug("Interfaces ermitteln...");
                foreach (NetworkInterface l_NetInterface in l_Interfaces) {
                    this.fireMsgDebug(String.Format("- Interface gefunden: '{0}'", l_NetInterface.Name));
                    foreach (UnicastIPAddressInformation l_IP in l_NetInterface.GetIPProperties().UnicastAddresses) {
                        // Only IPv4 addresses with a mask yield a directed broadcast; each query
                        // keeps XPortQueryData's defaults of port 30718 and a 100 ms timeout.
                        if (l_IP.Address.AddressFamily == AddressFamily.InterNetwork &&
                             l_IP.IPv4Mask != null) {

                            XPortQueryData l_QueryDataSingle = new XPortQueryData();
                            l_QueryDataSingle.Interface = BuildDirectedBroadcastAddr(l_IP.Address, l_IP.IPv4Mask);
                            l_ListeQueryData.Add(l_QueryDataSingle);
                        }
                    }
                }
                // The limited broadcast is queried last, after all directed ones.
                XPortQueryData l_QueryData = new XPortQueryData();
                l_QueryData.Interface = IPAddress.Broadcast;
                l_ListeQueryData.Add(l_QueryData);

                this.fireMsgDebug("Broadcast Aussendungen...");
                foreach (XPortQueryData l_Single in l_ListeQueryData) {
                    this.fireMsgDebug(String.Format("- Broadcast über Interface: '{0}'", l_Single.Interface.ToString()));
                    try {
                        // The flags are set before the query starts, so a fast result cannot be
                        // overwritten.
                        m_MsgTerminate = null;
                        // --- on Result - Set Working = False !
                        m_Working = true;
                        // Query starts its own thread and returns at once, so the wait loop below
                        // is what makes the queries run one after another.
                        m_Discover.Query(l_Single);

                        while (m_Working) {
                            if (!String.IsNullOrEmpty(m_MsgTerminate)) {
                                // m_MsgTerminate is reset before each query, so a failure ends
                                // only the current query.
                                throw new Exception(m_MsgTerminate);
                            }
                            Thread.Sleep(10);
                        }
                    }
                    catch (Exception we) {
                        // A plain Exception, such as the one built from m_MsgTerminate, has this
                        // HResult and is swallowed so the search goes on with the next address;
                        // exceptions with any other HResult are rethrown to the outer catch.
                        if (we.HResult != HRESULT_EXCEPTION)
                        {
                            throw we;
                        }
                    }
                }

                this.fireMsgDebug("alle Daten eingesammelt");
                // The order comes from XPortData's own comparison.
                m_Liste.Sort();
                ggfBroadcastResult(m_Liste, true, String.Empty);
            }
            catch (Exception ex)
            {
                this.fireMsgException(ex);
                // On failure a new empty list is reported, not the partly filled m_Liste.
                ggfBroadcastResult(new List<XPortData>(), false, ex.Message);
            }
        }

        /// <summary>
        /// Erzeugen der Liste im Hintergrund.
        /// </summary>
        public void Execute() {
            this.fireMsgDebug("Suche: alle XPorts");

            // Emptied before the worker starts, so each search reports only the devices found in
            // that run.
            m_Liste.Clear();
            m_LtxProduct = ALL_LTX_PRODUCTS;

            m_Thread = new Thread(Worker);
            m_Thread.Start();
        }

        /// <summary>
        /// Erzeugen der Liste im Hintergrund.
        /// </summary>
        /// <param name="_LtxProduct">Produkt-Code, z.B. X5 / E5</param>
        public void Execute(string _LtxProduct) {
            this.fireMsgDebug("Suche: " + _LtxProduct);

            m_Liste.Clear();
            // Passed as given; the switch in xbd_BroadcastResult decides which values let devices
            // through.
            m_LtxProduct = _LtxProduct;

            m_Thread = new Thread(Worker);
            m_Thread.Start();
        }
    }
}
