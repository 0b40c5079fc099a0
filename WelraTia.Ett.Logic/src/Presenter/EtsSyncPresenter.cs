/*
 * Runs one synchronisation session in which project data is exchanged with an external ETS-side
 * client over UDP and TCP, in both directions. Initialize checks whether export is possible, and
 * StartSync then opens a UDP listener. A UDP init message from a client ID not seen before
 * registers that ID, starts the TCP server if none exists yet, and replies over UDP with base
 * metadata. Each later TCP message from a registered ID is dispatched by ComState in
 * ProcessIncMsg: SyncRequest sends out group addresses, ranges and device objects read from the
 * DataConnector; ProjectDataSrv parses incoming data and rebuilds ranges, addresses and object
 * settings; ConfirmCl stores the client's base data and closes both servers; Canceled closes both
 * servers. The UDP and TCP callbacks share UdpClientGuids, m_TcpServer and the progress counter,
 * and they report every step to the IEtsSync view.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using WelraTia.Ett.Logic.GuiInterfaces;
using ZALNOVIO.ALBEZO.Core.Logging;
using ZALNOVIO.ALBEZO.Language;
using WelraTia.Ett.Data.Dmx;
using WelraTia.Ett.Data;
using WelraTia.Ett.Data.General;
using WelraTia.Ett.Data.Knx;
using WelraTia.Ett.EtsConnector;
using WelraTia.Ett.Net;
using System.Net;
using WelraTia.Ett.Common;

namespace WelraTia.Ett.Logic.Presenter
{
    /// <summary>
    /// Presenter for the sync dialog: it owns the UDP and TCP servers of the session, and their
    /// callbacks land in this class and drive the view.
    /// </summary>
    public class EtsSyncPresenter
    {

        /// <summary>
        /// Receives progress texts, notifications and button states; it is set in the constructor
        /// before TranslateOtherText uses it.
        /// </summary>
        IEtsSync m_View = null;
        /// <summary>
        /// Created by the first accepted UDP init only. CloseConnection does not reset this field
        /// to null, so a later init on the same presenter does not call StartServer again.
        /// </summary>
        private TcpServer m_TcpServer = null;

        #region public Methods

        /// <summary>
        /// IDs of clients accepted through the UDP callback. IncommingMessageTcp answers
        /// UuidInvalid for every ID not in this list, and the shown code only ever adds entries.
        /// </summary>
        private List<Guid> UdpClientGuids = new List<Guid>();
        /// <summary>
        /// Makes the check-and-add on UdpClientGuids and the creation of the TCP server atomic, for
        /// the case where several UDP messages arrive together.
        /// </summary>
        private readonly object m_SyncLock = new object();
        private UdpServerImpl m_UdpServerImpl = null;
        /// <summary>
        /// The delegate instances handed to the servers; keeping them in fields keeps them
        /// reachable for as long as the presenter exists.
        /// </summary>
        private UdpServerImpl.DelMessage m_DelUdpMessage = null;
        private TcpServer.DelMessage m_DelMessageTcp = null;
        /// <summary>
        /// Raw ID bytes of the most recently accepted UDP client.
        /// </summary>
        private byte[] m_UniqueID = null;
        private ETTLog m_Logger = null;
        private MainLogic m_MainLogic = null;
        private DataConnector m_DCon = null;

        public EtsSyncPresenter(IEtsSync view)
        {
            // Both collaborators are process-wide singletons, so this presenter works on the same
            // data root as the rest of the application.
            m_MainLogic = (MainLogic)MainLogic.GetInstance;
            m_Logger = ZALNOVIO.ALBEZO.Core.Logging.ETTLog.Instance;

            m_View = view;

            // Must come after m_View is assigned, because it hands the translation keys to the
            // view.
            TranslateOtherText();
            m_DCon = DataConnector.GetInstance();
        }


        /// <summary>
        /// Prüft, ob der Export der Daten möglich ist (Projekte müssen korrektauf den Controllern liegen).
        /// </summary>
        public void Initialize()
        {
            // Export is only offered when MainLogic reports the project as exportable; otherwise
            // no server is opened and the user only gets a notification.
            if (m_MainLogic.Exportable)
                StartSync();
            else
            {
                m_View.ShowNotification(
                    NotifyHelper.Translate("CHECK_YOUR_PROJECT"),
                    NotifyHelper.Translate("CHECK_YOUR_PROJECT_CAPTION"));
            }
        }

        /// <summary>
        /// Passes the progress-message keys to the view for translation under the EtsSyncRegion and
        /// EtsSyncText section names. The same keys are later passed to NotifyHelper.Translate when
        /// progress is shown.
        /// </summary>
        internal void TranslateOtherText()
        {
            ETTTranslatedTextCollection ttexte = new ETTTranslatedTextCollection();

            ttexte.Add("Waiting_for_connection.");
            ttexte.Add("Incoming_message_on_UDP.");
            ttexte.Add("Incoming_message_on_TCP.");
            ttexte.Add("Processing_incoming_message.");
            ttexte.Add("Process_finished._All_data_synchronised.");
            ttexte.Add("Gathering_project_data.");
            ttexte.Add("Closing_connection.");
            ttexte.Add("Connection_closed.");
            ttexte.Add("Connection_failure.");

            m_View.TranslateInfoTexte(ttexte, "EtsSyncRegion", "EtsSyncText");
        }


        #endregion

        #region local procedures

        /// <summary>
        /// 1. Anzeigen im Kommunikationsfenster "Warte auf Verbindung".
        /// 2. den Udp socket erstellen und horchen
        /// </summary>
        public void StartSync()
        {
            // Progress starts at 0 here. The progress field itself is not touched, so later steps
            // keep counting up from its current value.
            m_View.RefreshInfo(0, NotifyHelper.Translate("Waiting_for_connection."));
            // Log lines follow the pattern "Class::Method text"; a StackFrame created inside the
            // method yields the name of the current method.
            string msgLog = string.Format("{0}::{1} {2}",
            GetType().Name,
            new System.Diagnostics.StackFrame().GetMethod().Name,
            "");
            m_Logger.WriteLine(ETTLogLevel.Debug, msgLog);

            // Every further step runs from the server callbacks; StartSync returns once the
            // listener is up or has failed.
            ListenOnUdp();
        }


        /// <summary>
        /// Aufräumen: Den Server desktroyen
        /// </summary>
        public void CloseConnection()
        {
            // Logs entry into the shutdown with a fixed trace text.
            string msgLog = string.Format("{0}::{1} {2}",
                                GetType().Name,
                          new System.Diagnostics.StackFrame().GetMethod().Name,
                                "ErrorTrace2.");
            m_Logger.WriteLine(ETTLogLevel.Debug, msgLog);

            // Adds 10 to the shared counter before the final message at 100.
            m_View.RefreshInfo(progress += 10, NotifyHelper.Translate("Closing_connection."));
            // Either server may still be null if CloseConnection runs before any UDP init was
            // accepted.
            if (m_UdpServerImpl != null)
                m_UdpServerImpl.CloseConnection();

            if (m_TcpServer != null)
                m_TcpServer.CloseConnection();

            m_View.RefreshInfo(100, NotifyHelper.Translate("Connection_closed."));
        }


        /// <summary>
        /// UdpServer anlegen und horchen: Source IP: beliebig, Port: 43435 
        /// </summary>
        private void ListenOnUdp()
        {
            string msgLog = string.Format("{0}::{1} {2}",
                                 GetType().Name,
                           new System.Diagnostics.StackFrame().GetMethod().Name,
                                 "UdpServer schließen und neu öffnen.");
            m_Logger.WriteLine(ETTLogLevel.Debug, msgLog);

            // On a repeated StartSync the previous UDP server is closed first, so it does not keep
            // listening alongside the new one.
            if (m_UdpServerImpl != null)
                m_UdpServerImpl.CloseConnection(); // Das schließt auch die Sockets

            m_UdpServerImpl = new UdpServerImpl();

            // IncommingMessageUdp becomes the receive callback of the new server.
            m_DelUdpMessage = new UdpServerImpl.DelMessage(IncommingMessageUdp);

            // StartServer returns null on success and an error text otherwise, as the check below
            // relies on.
            string abc = m_UdpServerImpl.StartServer(43435, m_DelUdpMessage);
            if (abc != null)    // Fehler beim Anlegen und Öffnen des Sockets
            {
                m_Logger.WriteLine(ETTLogLevel.Error, abc);
                // On failure the view falls back to 0 with the failure text. m_UdpServerImpl keeps
                // the failed instance, so the next ListenOnUdp closes it first.
                m_View.RefreshInfo(0, NotifyHelper.Translate("Connection_failure."));
                return;
            }
        }



        /// <summary>
        /// Callback für die Klasse UdpServerImpl (die ihrerseits horcht auf einen Udp-Port).
        /// Bei einer Verbindungsanfrage wird der TcpServer gestartet und die Basisdaten zurückgeschickt.
        /// </summary>
        /// <param name="msg"></param>
        private string IncommingMessageUdp(System.Net.IPAddress address, int port, byte[] msg)
        {
            // Handles every UDP datagram: it accepts a client once per ID, gives it base metadata
            // and makes sure the TCP server is running; it always returns null to the UDP server.
            string msgLog = string.Format("{0}::{1} {2}",
                                     GetType().Name,
                               new System.Diagnostics.StackFrame().GetMethod().Name,
                                     "");
            m_Logger.WriteLine(ETTLogLevel.Debug, msgLog);

            MessageGateUdp udpMsg = MessageGateUdp.BuildIncomingMessage(msg);
            // Only acknowledged messages in state InitCl are handled; all others are ignored
            // without a reply.
            if ((udpMsg.Ack == true) && (udpMsg.ComStatus == ComState.InitCl))
            {
                // Guid(byte[]) needs exactly 16 bytes; any other length throws ArgumentException
                // out of this callback.
                Guid uniqueId = new Guid(udpMsg.UniqueID);
                lock (m_SyncLock)
                {
                    // A repeated init from an ID already registered gets no second reply and does
                    // not restart the TCP server.
                    if (!UdpClientGuids.Contains(uniqueId))
                    {
                        UdpClientGuids.Add(uniqueId);

                        m_View.RefreshInfo(10, string.Format("{0}\n{1}", NotifyHelper.Translate("Incoming_message_on_UDP."), uniqueId.ToString()));
                        m_UniqueID = udpMsg.UniqueID;

                        // Built while the lock is held, so the reply reflects the current
                        // EtsBaseData and physical address.
                        string baseMetaData = BuildBaseMetaData();

                        // The TCP server is started with the sender's address and port 43437, but
                        // only on the first accepted client.
                        if (m_TcpServer == null)
                        {
                            m_DelMessageTcp = new TcpServer.DelMessage(IncommingMessageTcp);
                            m_TcpServer = new TcpServer();
                            m_TcpServer.StartServer(address, 43437, m_DelMessageTcp);
                        }

                        // The reply reuses the incoming message, so its UniqueID and Ack stay as
                        // received; only the state becomes InitSrv and Text carries the metadata.
                        udpMsg.ComStatus = ComState.InitSrv;
                        m_Logger.WriteLine(ETTLogLevel.Debug, baseMetaData);
                        udpMsg.Text = baseMetaData;


                        UdpClientImpl udpClient = new UdpClientImpl();
                        // The reply goes to the sender's address on port 43436, not to the port
                        // the datagram came from.
                        udpClient.Send(udpMsg.GetMsgAsBytes(), address, 43436);
                    }
                }
            }

            // The UDP server always receives null from this callback.
            return null;
        }


        /// <summary>
        /// Callback für die Klasse TcpServer (die ihrerseits horcht auf einen Tcp-Port. 
        /// Eingehende TCP-Requests für diese Anfrage an den richtigen Handler weiterleiten.
        /// Diser führt die Synchronisation durch.
        /// </summary>
        /// <param name="msg"></param>
        private byte[] IncommingMessageTcp(System.Net.IPAddress address, int port, byte[] msg)
        {
            // Each TCP message adds 10 to the shared counter.
            m_View.RefreshInfo(progress += 10, NotifyHelper.Translate("Incoming_message_on_TCP."));
            string msgLog = string.Format("{0}::{1} {2}",
                                     GetType().Name,
                               new System.Diagnostics.StackFrame().GetMethod().Name,
                                     "");
            m_Logger.WriteLine(ETTLogLevel.Debug, msgLog);

            MessageGateTcp message = MessageGateTcp.BuildIncomingMessage(msg, false);
            MessageGateTcp msgOut = null;
            // Only IDs registered through the UDP path are processed; any other ID gets an error
            // reply without touching project data.
            if (UdpClientGuids.Contains(new Guid(message.UniqueID)))
            {
                msgOut = ProcessIncMsg(message);
            }
            else
            {
                // Reply for an unknown ID: Ack false, state UuidInvalid and a fixed text.
                msgOut = new MessageGateTcp();
                msgOut.Ack = false;
                msgOut.ComStatus = ComState.UuidInvalid;
                msgOut.Text = "UUID ungültig.";

                m_Logger.WriteLine(ETTLogLevel.Debug, msgOut.Text);
            }

            // ProcessIncMsg returns null after ConfirmCl and Canceled, and in that case null is
            // passed back to the TCP server.
            if (msgOut != null)
                return msgOut.GetMsgAsBytes();

            return null;
        }


        /// <summary>
        /// Shared progress value; each TCP step adds 10. Example for a sync request on a fresh
        /// presenter: TCP receipt gives 10, processing 20, gathering 30 and waiting 40; the
        /// following ProjectDataSrv message reaches 50 and then 60.
        /// </summary>
        private int progress = 0;
        /// <summary>
        /// Die eingehende Nachricht auf TCP beabeiten
        /// </summary>
        /// <param name="message"></param>
        private MessageGateTcp ProcessIncMsg(MessageGateTcp message)
        {
            // Dispatches one TCP message by ComState and builds the reply. States not listed in
            // the switch get a reply that only carries the UniqueID.
            m_View.RefreshInfo(progress += 10, NotifyHelper.Translate("Processing_incoming_message."));
            string msgLog = string.Format("{0}::{1} {2}",
                                     GetType().Name,
                               new System.Diagnostics.StackFrame().GetMethod().Name,
                                     "Eingehende Nachricht verarbeiten.");
            m_Logger.WriteLine(ETTLogLevel.Debug, msgLog);

            MessageGateTcp msgOut = new MessageGateTcp();
            // Every reply built here echoes the request's UniqueID, so the client can match it.
            msgOut.UniqueID = message.UniqueID;

            // A negative acknowledgement from the client closes the TCP server before the
            // SyncFailReconnect reply is returned.
            if (message.Ack == false)
            {
                msgOut.ComStatus = ComState.SyncFailReconnect;
                m_TcpServer.CloseConnection();
                return (msgOut);
            }

            switch (message.ComStatus)
            {
                case ComState.SyncRequest:
                    {
                        m_Logger.WriteLine(ETTLogLevel.Debug, string.Format("{0}::{1} {2}",
                         GetType().Name,
                         new System.Diagnostics.StackFrame().GetMethod().Name,
                         "SyncRequest"));

                        // The answer to a SyncRequest is ProjectDataCl with the serialised group
                        // addresses, ranges and device objects in Text.
                        msgOut.ComStatus = ComState.ProjectDataCl;
                        m_View.RefreshInfo(progress += 10, NotifyHelper.Translate("Gathering_project_data."));
                        msgOut.Text = GatherProjectData();

                        m_View.RefreshInfo(progress += 10, NotifyHelper.Translate("WAITING_FOR_ETS"));
                        msgOut.Ack = true;
                        break;
                    }
                case ComState.ProjectDataSrv:
                    {
                        m_Logger.WriteLine(ETTLogLevel.Debug, string.Format("{0}::{1} {2}",
                            GetType().Name,
                            new System.Diagnostics.StackFrame().GetMethod().Name,
                            "ProjectDataSrv"));
                        // The close button stays disabled while incoming project data is written.
                        m_View.EnableCloseButton = false;

                        // msgOut is replaced by the result of UpdateProjectData, so the UniqueID
                        // comes from there. If that call failed with an exception it had set
                        // Canceled, but the next line turns its false Ack into SyncFailReconnect.
                        msgOut = UpdateProjectData(message);
                        msgOut.ComStatus = msgOut.Ack ? ComState.ConfirmSrv : ComState.SyncFailReconnect;

                        // Both trees are refreshed whether or not the update succeeded.
                        MainLogic.GetInstance.RefreshDmxTree();
                        MainLogic.GetInstance.RefreshKnxTree();

                        break;
                    }
                case ComState.ConfirmCl:
                    {
                        // The client's confirmation text carries base metadata that is stored
                        // before the servers are closed.
                        UpdateBaseData(message.Text);
                        m_View.EnableCloseButton = false;
                        m_View.EnableOkButton = true;

                        m_Logger.WriteLine(ETTLogLevel.Debug, string.Format("{0}::{1} {2}",
                                                                         GetType().Name,
                                                                   new System.Diagnostics.StackFrame().GetMethod().Name,
                                                                         "ConfirmCl"));
                        // Both servers are closed and msgOut is set to null, so no reply is
                        // serialised for ConfirmCl.
                        m_UdpServerImpl.CloseConnection();
                        m_TcpServer.CloseConnection();
                        msgOut = null;
                        m_View.RefreshInfo(100, NotifyHelper.Translate("Process_finished._All_data_synchronised."));
                        break;
                    }
                case ComState.Canceled:
                    {
                        // On cancel only the close button is enabled, and the red message is shown
                        // at progress 0.
                        m_View.EnableCloseButton = true;
                        m_View.EnableOkButton = false;

                        m_Logger.WriteLine(ETTLogLevel.Debug, string.Format("{0}::{1} {2}",
                                                                            GetType().Name,
                                                                      new System.Diagnostics.StackFrame().GetMethod().Name,
                                                                            "Canceled"));
                        // As with ConfirmCl, both servers are closed and no reply is returned.
                        m_UdpServerImpl.CloseConnection();
                        m_TcpServer.CloseConnection();
                        msgOut = null;
                        m_View.RefreshRedInfo(0,NotifyHelper.Translate("PROCESS_CANCELED"));
                        break;
                    }
            }

            // When msgOut is null, string concatenation inserts an empty string, so logging is
            // safe after ConfirmCl and Canceled.
            msgLog = string.Format("{0}::{1} {2}",
                                      GetType().Name,
                                new System.Diagnostics.StackFrame().GetMethod().Name,
                                      "Eingehende: " + message.ComStatus.ToString() + " Ausgehend: " + msgOut);
            m_Logger.WriteLine(ETTLogLevel.Debug, msgLog);

            return (msgOut);
        }

        /// <summary>
        /// Parses the BMSyncData text p and copies device ID, sync timestamp, description, project
        /// name and device name into EtsBaseData. Any exception is only logged, so fields assigned
        /// before the failure stay changed.
        /// </summary>
        private void UpdateBaseData(string p)
        {
            try
            {
                BMSyncData bMSyncData = new BMSyncData();
                MemoryStream msTmp = new MemoryStream();
                // StreamWriter writes UTF-8 by default; the text is flushed into the memory stream
                // so ReadFromStream can read it back.
                StreamWriter swTmp = new StreamWriter(msTmp);
                swTmp.Write(p);
                swTmp.Flush();
                // Rewinds the stream; after writing, the position is at the end and ReadFromStream
                // would find nothing to read.
                msTmp.Position = 0;

                bMSyncData.ReadFromStream(msTmp);
                EtsData dTMP = m_DCon.GetDataRoot().EtsBaseData;
                dTMP.UnaryDeviceID = bMSyncData.BN.BaseMetaData.BaseData.UnaryDeviceID;
                dTMP.SyncTimeStamp = bMSyncData.BN.BaseMetaData.BaseData.SyncTimeStamp;

                dTMP.Description = bMSyncData.BN.BaseMetaData.MetaData.Device.Description;
                dTMP.ProjectName = bMSyncData.BN.BaseMetaData.MetaData.ETS.Database.ProjectName;
                dTMP.Name = bMSyncData.BN.BaseMetaData.MetaData.Device.Name;

            }
            catch
            {
                m_Logger.WriteLine(ETTLogLevel.Error,
                   string.Format("{0}{1}{2}",
                   GetType().Name,
                   new System.Diagnostics.StackFrame().GetMethod().Name,
                   "Fehler beim Erstellen von BaseData."));
            }
        }

        /// <summary>
        /// Serialises the local base data (manufacturer, application number and version, device ID,
        /// timestamp, name, description, physical address and project name) into the metadata text
        /// that is sent in the UDP reply.
        /// </summary>
        private string BuildBaseMetaData()
        {
            BMSyncData bMSyncData = new BMSyncData();
            DataRoot dRoot = m_DCon.GetDataRoot();
            bMSyncData.BN.BaseMetaData.BaseData.KNXManufacturerID = Convert.ToInt32(dRoot.EtsBaseData.KNXManufacturerID);
            bMSyncData.BN.BaseMetaData.BaseData.KNXAppNumber = Convert.ToInt32(dRoot.EtsBaseData.KNXAppNumber);
            bMSyncData.BN.BaseMetaData.BaseData.KNXAppVersion = Convert.ToInt32(dRoot.EtsBaseData.KNXAppVersion);
            bMSyncData.BN.BaseMetaData.BaseData.UnaryDeviceID = dRoot.EtsBaseData.UnaryDeviceID;
            bMSyncData.BN.BaseMetaData.BaseData.SyncTimeStamp = dRoot.EtsBaseData.SyncTimeStamp;

            bMSyncData.BN.BaseMetaData.MetaData.Device.Name = dRoot.EtsBaseData.Name;
            bMSyncData.BN.BaseMetaData.MetaData.Device.Description = dRoot.EtsBaseData.Description;

            // Format version 1.0 of the base metadata is always sent.
            bMSyncData.BN.BaseMetaData.VersionMajor = 1;
            bMSyncData.BN.BaseMetaData.VersionMinor = 0;

            // The 16-bit KNX physical address is split into area, line and device: the top 4 bits,
            // the next 4 bits and the low 8 bits.
            UInt16 uiTmpPhyAddr = m_DCon.PhysicalAddress;

            // Example: 0x1203 gives 0x1203 >> 12 = 1, (0x1203 >> 8) & 0xF = 2 and 0x1203 & 0xFF =
            // 3, formatted as "1.2.3".
            int physA = uiTmpPhyAddr >> 12;
            int physB = (uiTmpPhyAddr >> 8) & 0x000F;
            int physC = uiTmpPhyAddr & 0x00FF;

            bMSyncData.BN.BaseMetaData.MetaData.Device.PhysAddress = string.Format("{0}.{1}.{2}", physA, physB, physC);

            bMSyncData.BN.BaseMetaData.MetaData.ETS.Database.ProjectName = dRoot.EtsBaseData.ProjectName;

            MemoryStream ms = new MemoryStream();
            // The metadata is written into a memory stream, which StringUtil turns into the
            // returned string.
            bMSyncData.WriteToStream(ms);
            return (StringUtil.MemorySteamToString(ms));
        }


        /// <summary>
        /// Bereitstellen der Projektdaten als String
        /// </summary>
        /// <returns></returns>
        private string GatherProjectData()
        {

            // Collects every group address, the range tree of the active group address mode and
            // all device objects into one SyncData string for the ProjectDataCl reply.
            string msgLog = string.Format("{0}::{1} {2}",
         GetType().Name,
         new System.Diagnostics.StackFrame().GetMethod().Name,
         "Bereitstellen der Projektdaten als String.");
            m_Logger.WriteLine(ETTLogLevel.Debug, msgLog);

            SyncData syncData = new SyncData();

            SortedList<UInt16, KnxAddressData> addressList = m_DCon.GetAllKnxAdresses();
            SortedList<UInt16, KnxRangeData> rangeList = null;


            // groupstyle encodes the mode as 0 for DoubleLayer, 1 for TrippleLayer and 3 for
            // FreeLayer; UpdateProjectData decodes the same numbers. Both layered modes read the
            // 3-layer range list.
            switch (MainLogic.GetInstance.GrpAddrMode)
            {
                case GroupAddressMode.DoubleLayer:
                    {
                        syncData.BN.Data.groupstyle = 0;
                        rangeList = m_DCon.GetDataRoot().KnxDataRoot.KnxRanges3LayerList;
                        break;
                    }
                case GroupAddressMode.TrippleLayer:
                    {
                        syncData.BN.Data.groupstyle = 1;
                        rangeList = m_DCon.GetDataRoot().KnxDataRoot.KnxRanges3LayerList;
                        break;
                    }
                case GroupAddressMode.FreeLayer:
                    {
                        syncData.BN.Data.groupstyle = 3;
                        rangeList = m_DCon.GetDataRoot().KnxDataRoot.KnxRangesFreeLayerList;
                        break;
                    }
                default:
                    break;
            }


            // Each stored address becomes one sub group holding its name, value and transport type
            // string.
            foreach (KeyValuePair<UInt16, KnxAddressData> aad in addressList)
            {
                LKSubGroup ssg = new LKSubGroup();
                ssg.GroupAddress = BuildAddress(aad.Value);
                ssg.Transport.Type = TranslateType(aad.Value.Dpt);
                syncData.BN.Data.GroupAddressList.SubGroups.Add(ssg);
            }


            List<LKRange> lKRangelist = new List<LKRange>();      // Die darzustellende Liste
            // The range list is converted recursively, so nested child ranges appear nested in the
            // output.
            BuildRange(rangeList, lKRangelist);

            syncData.BN.Data.GroupAddressList.Ranges = lKRangelist;

            // The device objects come from all DMX channels of all groups.
            syncData.BN.Data.DeviceObjects = BuildObjects(m_DCon);
            return syncData.GetAsString();
        }


        /// <summary>
        /// Reihenfolge der Typen NICHT ändern: Die Typen sind auf dem XML-Host codiert.
        /// </summary>
        /// <param name="dpt"></param>
        /// <returns></returns>
        private string TranslateType(Dpt dpt)
        {
            // Turns a Dpt into the transport type string. These strings must match the ones
            // FillDpt compares against, so that a type survives the round trip. Every other Dpt
            // yields "Unknown Type"; for example sTrTyp2Byte is sent as "Unknown Type" and FillDpt
            // reads that back as None.
            switch (dpt)
            {
                case Dpt.Dimmer: { return ("4 bit"); }
                case Dpt.Schalter: { return ("1 bit"); }
                case Dpt.Wert: { return ("1 Byte"); }
                case Dpt.None: { return (""); }
            }

            return ("Unknown Type");
        }



        /// <summary>
        /// Anlegen einer LKGroupAddress von einer Adresse. Kann der Transportschicht angehängt werden
        /// Parameter srcAddress: Die Adresse, die übertragen werden soll
        /// </summary>
        /// <returns></returns>
        private LKGroupAddress BuildAddress(KnxAddressData srcAddress)
        {
            // Copies the name and numeric value of an address into a new LKGroupAddress; it is
            // used both for the loose sub groups and for the addresses of objects.
            string msgLog = string.Format("{0}::{1} {2}",
                                     GetType().Name,
                               new System.Diagnostics.StackFrame().GetMethod().Name,
                                     "");
            m_Logger.WriteLine(ETTLogLevel.Debug, msgLog);

            LKGroupAddress gAddress = new LKGroupAddress();
            gAddress.Name = srcAddress.Name;
            gAddress.Value = srcAddress.Address;

            return gAddress;
        }

        /// <summary>
        /// Erstellen der Geräte-Objekte aus den Daten, die in dCon stecken
        /// </summary>
        /// <param name="dCon"></param>
        /// <returns></returns>
        private List<LKKNXObject> BuildObjects(DataConnector dCon)
        {
            // Walks every DMX group and converts all KNX objects of each channel, and then those
            // of the group's master channel, into one flat list.
            string msgLog = string.Format("{0}::{1} {2}",
                              GetType().Name,
                        new System.Diagnostics.StackFrame().GetMethod().Name,
                              "");
            m_Logger.WriteLine(ETTLogLevel.Debug, msgLog);

            List<LKKNXObject> lkList = new List<LKKNXObject>();           // Die darzustellende Liste
            foreach (DmxGroupData dmxGroup in dCon.GetDataRoot().DmxDataRoot.DmxGroupDataList)
            {
                foreach (DmxChannelData dmxChannel in dmxGroup.DmxChannelList)
                {
                    ConvertObject(lkList, dmxChannel);
                }
                // Groups without a master channel contribute only their regular channels.
                if (dmxGroup.MasterChannel != null)
                    ConvertObject(lkList, dmxGroup.MasterChannel);
            }

            return (lkList);
        }


        /// <summary>
        /// Creates one LKKNXObject for each KNX object of the channel and appends it to destList.
        /// </summary>
        private void ConvertObject(List<LKKNXObject> destList, DmxChannelData channel)
        {
            foreach (KnxObjectData kod in channel.KnxObjectDataList)
            {
                LKKNXObject lkObject = new LKKNXObject();
                // The translated word for "channel" is looked up again for every object and joined
                // with the channel number, e.g. channel 5 becomes the translation followed by "
                // 5".
                string Kanal = NotifyHelper.Translate("Logic", "EtsSyncPresenter", "Kanal");
                lkObject.Name = string.Format("{0} {1}", Kanal, channel.ChannelNumber);
                // The object type's enum name is used as the translation key for the function
                // text.
                string functionText = NotifyHelper.Translate("Logic", "EtsSyncPresenter", kod.ObjectType.ToString());
                lkObject.FunctionText = functionText;
                lkObject.Number = kod.ObjectNumber;

                // The priority, type, flags and addresses are filled in the same order for every
                // object.
                ConvertPriority(kod, lkObject);

                lkObject.Transport.Type = TranslateType(kod.Dpt);
                lkObject.Flags.IsCommEnabled = kod.FlagCommunication;
                lkObject.Flags.IsReadEnabled = kod.FlagRead;
                lkObject.Flags.IsReadOnInitEnabled = kod.FlagReadOnInit;
                lkObject.Flags.IsTransmitEnabled = kod.FlagTransmit;
                lkObject.Flags.IsUpdateEnabled = kod.FlagUpdate;
                lkObject.Flags.IsWriteEnabled = kod.FlagWrite;

                // Every associated address is copied in list order; the receiving side treats the
                // first one as the sending address.
                foreach (KnxAddressData ad in kod.AssociatedKnxAdressList)
                {
                    lkObject.GroupAddresses.Add(BuildAddress(ad));
                }

                destList.Add(lkObject);
            }
        }

        private void ConvertPriority(KnxObjectData knxObject, LKKNXObject destObject)
        {
            // Compares case-insensitively against the enum names. Any value other than High, Alarm
            // or System, including null, is sent as "low".
            if (String.Compare(knxObject.Priority, KnxObjectPriority.High.ToString(), true) == 0)
            {
                destObject.Transmission.Priority = "high";
                return;
            }
            if (String.Compare(knxObject.Priority, KnxObjectPriority.Alarm.ToString(), true) == 0)
            {
                destObject.Transmission.Priority = "alarm";
                return;
            }
            if (String.Compare(knxObject.Priority, KnxObjectPriority.System.ToString(), true) == 0)
            {
                destObject.Transmission.Priority = "system";
                return;
            }


            destObject.Transmission.Priority = "low";
        }


        /// <summary>
        /// Baut aus srcList (FHöherstehendes Element einer bestimmten Ebene) destList auf (die dto. neue Liste SOWIE untergeorndete berechnen)
        /// </summary>
        /// <param name="srcList"></param>
        /// <param name="destList"></param>
        private void BuildRange(SortedList<UInt16, KnxRangeData> srcList, List<LKRange> destList)
        {
            // Copies srcList into destList and recurses into Childelements, so destList receives
            // the same tree of names and bounds.
            string msgLog = string.Format("{0}::{1} {2}",
                                     GetType().Name,
                               new System.Diagnostics.StackFrame().GetMethod().Name,
                                     "");
            m_Logger.WriteLine(ETTLogLevel.Debug, msgLog);

            foreach (KeyValuePair<UInt16, KnxRangeData> aad in srcList)
            {
                LKRange lkRange = new LKRange();
                lkRange.Name = aad.Value.Name;
                // A start address of 0 is sent as 1, while the end is still computed from the real
                // start. Example: start 0 and size 256 give RangeStart 1 and RangeEnd 255;
                // CopyParameters maps the 1 back to 0.
                lkRange.RangeStart = aad.Value.StartAddress == 0 ? 1 : aad.Value.StartAddress;
                lkRange.RangeEnd = aad.Value.StartAddress + aad.Value.Size - 1;

                destList.Add(lkRange);      // lkRange hat jetzt Name, RangeStart, RangeEnd

                if (aad.Value.Childelements.Count > 0)    // Es sind noch unterelemente da!
                {
                    // Children are written into the new range's own Ranges list, which keeps the
                    // nesting.
                    BuildRange(aad.Value.Childelements, lkRange.Ranges);
                }
            }
        }


        /// <summary>
        /// Aktualisieren der Projektdaten 
        /// Wenn die Variable msgGate.Ack in Abhängigkeit von msgGate.ComStatus true ist, gab es einen Fehler beim Aktualiseren, der Wert ist false
        /// </summary>
        /// <param name="msg"></param>
        private MessageGateTcp UpdateProjectData(MessageGateTcp msg)
        {
            // Replaces the local ranges, group addresses and object settings with the content of
            // msg.Text. The result has Ack true on success and Ack false on a parse error or
            // exception.
            MessageGateTcp msgGateOut = new MessageGateTcp();
            try
            {
                string msgLog = string.Format("{0}::{1} {2}",
                                          GetType().Name,
                                    new System.Diagnostics.StackFrame().GetMethod().Name,
                                          "");
                m_Logger.WriteLine(ETTLogLevel.Debug, msgLog);

                DataRoot dRoot = null;

                string syncStr = msg.Text;
                SyncData syncData = new SyncData();
                // On a parse failure the local data is left untouched; the reply carries Ack
                // false, a text and the UniqueID, but no ComStatus.
                if (syncData.ReadFromString(syncStr) == false)
                {
                    msgGateOut.Ack = false;
                    msgGateOut.Text = "Update Projectdata failed.";
                    msgGateOut.UniqueID = msg.UniqueID;
                    return (msgGateOut);
                }

                dRoot = m_DCon.GetDataRoot();
                // The list returned by GetAllKnxAdresses is cleared, refilled by
                // FillGroupAddresses and then passed to BuildSurrRanges.
                SortedList<UInt16, KnxAddressData> addressList = m_DCon.GetAllKnxAdresses();
                addressList.Clear();


                SortedList<UInt16, KnxRangeData> rangeList = null;
                // The physical address is only taken over when the client marks it as valid.
                if (syncData.BN.Data.physAddrValid)
                    dRoot.ProjData.PhysicalAddress = syncData.BN.Data.physAddr;

                // Uses the same numbering as GatherProjectData. Any other groupstyle leaves
                // rangeList null, so the following Clear throws and the catch block replies with
                // Ack false.
                switch (syncData.BN.Data.groupstyle)
                {
                    case 0: { rangeList = dRoot.KnxDataRoot.KnxRanges3LayerList; break; }
                    case 1: { rangeList = dRoot.KnxDataRoot.KnxRanges3LayerList; break; }
                    case 3: { rangeList = dRoot.KnxDataRoot.KnxRangesFreeLayerList; break; }
                }

                // The old ranges and KNX lists are cleared before the incoming tree is inserted.
                rangeList.Clear();
                m_DCon.ClearKnxLists();
                // BuildProjectRange fills the given list and returns that same list, which is then
                // stored back under the mode's property.
                rangeList = BuildProjectRange(syncData.BN.Data.GroupAddressList.Ranges, rangeList);

                if (syncData.BN.Data.groupstyle == 3)
                    dRoot.KnxDataRoot.KnxRangesFreeLayerList = rangeList;
                else
                    dRoot.KnxDataRoot.KnxRanges3LayerList = rangeList;

                // Addresses are filled before the surrounding ranges are built from them.
                FillGroupAddresses(syncData, addressList);
                m_DCon.BuildSurrRanges(addressList);

                // Objects are updated last, after the address list has been refilled, because
                // their group addresses are resolved by value through the DataConnector.
                BuildProjectObjects(syncData.BN.Data.DeviceObjects);

                msgGateOut.UniqueID = msg.UniqueID;
                msgGateOut.Ack = true;

                return (msgGateOut);
            }
            catch (Exception ex)
            {
                // Any exception during the update is logged with its message and answered with Ack
                // false and state Canceled; ProcessIncMsg then overwrites that state with
                // SyncFailReconnect.
                string msgLog = string.Format("{0}::{1} {2} {3}",
                                                    GetType().Name,
                                            new System.Diagnostics.StackFrame().GetMethod().Name,
                                                    "Fehler beim Schreiben der Projektdaten ets -> dmxGate. e.Message:", ex.Message);
                m_Logger.WriteLine(ETTLogLevel.Error, msgLog);

                msgGateOut.UniqueID = msg.UniqueID;
                msgGateOut.Ack = false;
                msgGateOut.ComStatus = ComState.Canceled;

                return (msgGateOut);
            }

        }

        /// <summary>
        /// Runs two passes: first over the addresses attached to device objects, then over the
        /// loose sub groups. FillOneGrAddr keeps the first entry for each address value, so when an
        /// object's address and a sub group share a value, the name from the object is kept.
        /// </summary>
        private void FillGroupAddresses(SyncData syncData, SortedList<UInt16, KnxAddressData> AddressList)
        {
            // Zuerst die General Adresses auf den Objekten zu füllen
            foreach (LKKNXObject LKObj in syncData.BN.Data.DeviceObjects)
            {
                // The transport type string of the object applies to all of its group addresses.
                Dpt dpt = FillDpt(LKObj.Transport.Type);

                // Only Schalter, Dimmer, Wert and None pass. An unrecognised string maps to None
                // and is kept, but "2 Byte", for example, maps to sTrTyp2Byte and its addresses
                // are skipped.
                if (DptIsKnown(dpt) == true)
                {
                    foreach (LKGroupAddress grAddress in LKObj.GroupAddresses)
                    {
                        FillOneGrAddr(AddressList, dpt, grAddress);
                    }
                }
            }

            // Dann die Adressen in der Address-Liste lose
            foreach (LKSubGroup subGroup in syncData.BN.Data.GroupAddressList.SubGroups)
            {
                Dpt dpt = FillDpt(subGroup.Transport.Type);
                if (DptIsKnown(dpt) == true)
                {
                    FillOneGrAddr(AddressList, dpt, subGroup.GroupAddress);
                }
            }
        }

        private bool DptIsKnown(Dpt dpt)
        {
            switch (dpt)
            {
                case Dpt.Schalter:
                case Dpt.Dimmer:
                case Dpt.Wert:
                case Dpt.None:
                    return (true);

                default:
                    return (false);
            }
        }



        /// <summary>
        /// Creates a KnxAddressData from the incoming address and adds it unless its value is
        /// already a key. BuildSurrRanges is called for every address, including duplicates.
        /// </summary>
        private void FillOneGrAddr(SortedList<UInt16, KnxAddressData> AddressList, Dpt dpt, LKGroupAddress srcAddress)
        {
            KnxAddressData grAddress = new KnxAddressData();
            grAddress.Address = (UInt16)srcAddress.Value;
            grAddress.Name = srcAddress.Name;
            grAddress.Dpt = dpt;

            if (AddressList.ContainsKey(grAddress.Address) == false)
            {
                AddressList.Add(grAddress.Address, grAddress);
            }

            m_DCon.BuildSurrRanges(grAddress.Address);
        }


        /// <summary>
        /// Erstellen eines vorhandenen Type-Strings aus den Knx-Objekten, Problem: Die Übersetzung wird auf dem XML-Host geleistet!
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private Dpt FillDpt(string type)
        {
            // Maps the transport type string back to a Dpt using exact, case-sensitive matches;
            // any unknown string, including null, yields None.
            Dpt dpt = Dpt.None;
            if (type == "1 bit") { dpt = Dpt.Schalter; }
            else if (type == "4 bit") { dpt = Dpt.Dimmer; }
            else if (type == "1 Byte") { dpt = Dpt.Wert; }
            else if (type == "2 bit") { dpt = Dpt.sTrTyp2Bit; }
            else if (type == "3 bit") { dpt = Dpt.sTrTyp3Bit; }
            else if (type == "5 bit") { dpt = Dpt.sTrTyp5Bit; }
            else if (type == "6 bit") { dpt = Dpt.sTrTyp6Bit; }
            else if (type == "7 bit") { dpt = Dpt.sTrTyp7Bit; }
            else if (type == "2 Byte") { dpt = Dpt.sTrTyp2Byte; }
            else if (type == "3 Byte") { dpt = Dpt.sTrTyp3Byte; }
            else if (type == "4 Byte") { dpt = Dpt.sTrTyp4Byte; }
            else if (type == "6 Byte") { dpt = Dpt.sTrTyp6Byte; }
            else if (type == "8 Byte") { dpt = Dpt.sTrTyp8Byte; }
            else if (type == "10 Byte") { dpt = Dpt.sTrTyp10Byte; }
            else if (type == "14 Byte") { dpt = Dpt.sTrTyp14Byte; }
            else if (type == "VARDATA") { dpt = Dpt.sTrTypVARDATA; }
            else { dpt = Dpt.None; }

            return (dpt);
        }




        /// <summary>
        /// Baut aus srcList (FHöherstehendes Element einer bestimmten Ebene) destList auf (die dto. neue Liste SOWIE untergeorndete berechnen)
        /// </summary>
        /// <param name="srcList"></param>
        /// <param name="destList"></param>
        private SortedList<UInt16, KnxRangeData> BuildProjectRange(List<LKRange> srcList, SortedList<UInt16, KnxRangeData> destList)
        {
            // Adds each top-level incoming range to destList, keyed by its start address, and
            // builds its children through BuildSubRanges. SortedList.Add throws ArgumentException
            // on a duplicate start address, which ends the whole update in the catch block of
            // UpdateProjectData.
            string msgLog = string.Format("{0}::{1} {2}",
                                     GetType().Name,
                               new System.Diagnostics.StackFrame().GetMethod().Name,
                                     "");
            m_Logger.WriteLine(ETTLogLevel.Debug, msgLog);

            foreach (LKRange knxRan in srcList)
            {
                KnxRangeData tmpKnxRangeData = CopyParameters(knxRan);
                destList.Add(tmpKnxRangeData.StartAddress, tmpKnxRangeData);

                if (knxRan.Ranges.Count > 0)    // Es sind noch unterelemente da!
                {
                    BuildSubRanges(knxRan, tmpKnxRangeData);
                }
            }

            return (destList);
        }

        /// <summary>
        /// Adds the child ranges of srcEl to destParent.Childelements, keyed by start address, and
        /// recurses for deeper levels.
        /// </summary>
        private void BuildSubRanges(LKRange srcEl, KnxRangeData destParent)
        {
            foreach (LKRange knxRan in srcEl.Ranges)
            {
                KnxRangeData tmpKnxRangeData = CopyParameters(knxRan);
                destParent.Childelements.Add(tmpKnxRangeData.StartAddress, tmpKnxRangeData);
                if (knxRan.Ranges.Count > 0)    // Es sind noch unterelemente da!
                {
                    BuildSubRanges(knxRan, tmpKnxRangeData);
                }
            }


        }

        /// <summary>
        /// Eine Instanz von KnxRangeData anlegen und die Parameter aus LKRange in KnxRangeData kopieren
        /// </summary>
        /// <param name="srcEl"></param>
        /// <returns></returns>
        private KnxRangeData CopyParameters(LKRange srcEl)
        {
            // Reverses the mapping of BuildRange: a RangeStart of 1 becomes 0, and the size is
            // counted from the adjusted start. Example: RangeStart 1 and RangeEnd 255 give start 0
            // and size 256; RangeStart 2048 and RangeEnd 4095 give size 2048.
            KnxRangeData tmpKnxRangeData = new KnxRangeData();
            tmpKnxRangeData.Name = srcEl.Name;
            tmpKnxRangeData.StartAddress = srcEl.RangeStart == 1 ? (UInt16)0 : (UInt16)srcEl.RangeStart;
            tmpKnxRangeData.Size = (UInt16)(srcEl.RangeEnd - tmpKnxRangeData.StartAddress + 1);

            return (tmpKnxRangeData);
        }


        /// <summary>
        /// Lesen der dmxObjekte -> Flags, Priorität und Gruppenadressen der vorhandenen Objekte anpassen
        /// </summary> 
        /// <param name="srcList">Die Liste der anzupassenden Elemente</param>
        /// <returns></returns>
        private bool BuildProjectObjects(List<LKKNXObject> srcList)
        {
            // For each incoming object it finds the local KNX object with the same number and
            // overwrites its flags, priority and address list. Objects are never created or
            // removed here, and the method always returns true.
            string msgLog = string.Format("{0}::{1} {2}",
                                    GetType().Name,
                              new System.Diagnostics.StackFrame().GetMethod().Name,
                                    "");
            m_Logger.WriteLine(ETTLogLevel.Debug, msgLog);

            DataConnectorDmx dCon = DataConnectorDmx.GetInstance();

            foreach (LKKNXObject srcObj in srcList)
            {
                // Parameter im Objekt anpassen!
                KnxObjectData tmpObjData = dCon.FindObjectByNumber((int)srcObj.Number);
                FillObjFlags(srcObj, tmpObjData);
                SetObjPriority(srcObj, tmpObjData);
                FillAssociatedKnxAddresses(m_DCon, srcObj, tmpObjData);
            }

            return (true);
        }

        /// <summary>
        /// Inverse of ConvertPriority: "high", "alarm" and "system" are matched case-insensitively,
        /// and every other value, including null, becomes Low.
        /// </summary>
        private void SetObjPriority(LKKNXObject srcObject, KnxObjectData destObject)
        {
            if (String.Compare(srcObject.Transmission.Priority, "high", true) == 0)
            {
                destObject.Priority = KnxObjectPriority.High.ToString();
                return;
            }
            if (String.Compare(srcObject.Transmission.Priority, "alarm", true) == 0)
            {
                destObject.Priority = KnxObjectPriority.Alarm.ToString();
                return;
            }
            if (String.Compare(srcObject.Transmission.Priority, "system", true) == 0)
            {
                destObject.Priority = KnxObjectPriority.System.ToString();
                return;
            }

            destObject.Priority = KnxObjectPriority.Low.ToString();
        }


        /// <summary>
        /// Clears the object's addresses first, so an incoming object without group addresses ends
        /// with no sending address and an empty list.
        /// </summary>
        private void FillAssociatedKnxAddresses(DataConnector dCon, LKKNXObject srcObject, KnxObjectData destObject)
        {

            destObject.TransmittingKnxAdress = null;
            destObject.AssociatedKnxAdressList.Clear();

            if (srcObject.GroupAddresses == null) { return; }
            if (srcObject.GroupAddresses.Count == 0) { return; }

            // Zugehörige GroupAddresses (KnxAddressen) anhängen, die erste ist die Sendeadresse
            destObject.TransmittingKnxAdress = dCon.GetAdressDataFromAdress((UInt16)srcObject.GroupAddresses[0].Value);
            foreach (LKGroupAddress lcAddr in srcObject.GroupAddresses)
                destObject.AssociatedKnxAdressList.Add(dCon.GetAdressDataFromAdress((UInt16)lcAddr.Value));
        }


        /// <summary>
        /// Copies all six communication flags one-to-one from the incoming object onto the local
        /// one.
        /// </summary>
        private void FillObjFlags(LKKNXObject srcObject, KnxObjectData destObject)
        {
            destObject.FlagCommunication = srcObject.Flags.IsCommEnabled;
            destObject.FlagRead = srcObject.Flags.IsReadEnabled;
            destObject.FlagReadOnInit = srcObject.Flags.IsReadOnInitEnabled;
            destObject.FlagTransmit = srcObject.Flags.IsTransmitEnabled;
            destObject.FlagUpdate = srcObject.Flags.IsUpdateEnabled;
            destObject.FlagWrite = srcObject.Flags.IsWriteEnabled;
        }

        #endregion
    }
}
