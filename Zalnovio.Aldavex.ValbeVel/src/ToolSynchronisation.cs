/*
 * Runs the client side of an exchange with an external tool: a UDP broadcast discovers tools, then
 * project data arrives over TCP, goes to a merger, and the merged result goes back. The
 * constructor starts a UDP listener. StartTransaction broadcasts a request with a fresh unique ID,
 * and acknowledged replies with that ID collect in a list that GetBaseMetaData copies out under
 * m_SyncLock. StartGetProjectData binds to one chosen reply, opens a TCP server, sends a sync
 * request and closes the UDP server. The tool's project data is handed to IMerger,
 * ReturnMergedProjectData sends the result back, and a later confirmation is answered with stored
 * base metadata before the TCP server is closed.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using WelraTia.Ett.Common;

namespace Zalnovio.Aldavex.ValbeVel
{
    public class ToolSynchronisation
    {
        /// <summary>
        /// Either constructor creates and starts this server, and it is closed once a tool is
        /// chosen or CloseConnections runs.
        /// </summary>
        WelraTia.Ett.Net.UdpServerImpl  m_UdpServer = null;
        WelraTia.Ett.Net.TcpServer      m_TcpServer = null;

        byte[]  m_UniqueID = null;
        IMerger m_Merger = null;

        List<UdpMessageAndIp>               m_IncUdpMsges = null;
        System.Timers.Timer                 m_Timer = null;
        /// <summary>
        /// These are default ports that the second constructor replaces: local ports are listened
        /// on, and remote ports are where messages are sent.
        /// </summary>
        int                                 m_UdpPort = 43436;
        int                                 m_UdpRemotePort = 43435;
        int                                 m_TcpPort = 12001;
        int                                 m_TcpRemotePort = 43437;

        private int                         m_Port = 0;
        private System.Net.IPAddress        m_IpAddress = null;
        /// <summary>
        /// The address and unique ID of the tool chosen in StartGetProjectData, and TCP messages
        /// from other addresses are ignored, as is project data with another ID.
        /// </summary>
        private System.Net.IPAddress        m_ToolAddress = null;
        private byte[]                      m_ToolUniqueID = null;
        WelraTia.Ett.EtsConnector.MessageGateTcp  m_IncTcpMessage = null;
        private int                         m_IncCount = 0;
        /// <summary>
        /// This lock guards m_IncUdpMsges against concurrent adds and copies.
        /// </summary>
        private readonly object             m_SyncLock = new object();
        /// <summary>
        /// This is the text sent back in the ConfirmCl reply, and it stays empty until
        /// ReturnMergedProjectData sets it.
        /// </summary>
        private string                      m_sBaseMetaData = "";
        private LkLog                       m_Log = null;


        public ToolSynchronisation(IMerger merger)
        {
            m_Log = LkLog.GetLog;
            m_Merger = merger;
                WelraTia.Ett.Net.UdpServerImpl.DelMessage UDPcallback = new WelraTia.Ett.Net.UdpServerImpl.DelMessage(IncommingMessageUdp);
                this.m_UdpServer = new WelraTia.Ett.Net.UdpServerImpl();
                this.m_UdpServer.StartServer(m_UdpPort, UDPcallback);

        }
        public ToolSynchronisation(IMerger merger, int nUdpPort, int nUdpRemotePort, int nTcpPort, int nTcpRemotePort)
        {
            m_Log = LkLog.GetLog;
            m_Merger = merger;
            m_UdpPort = nUdpPort;
            m_UdpRemotePort = nUdpRemotePort;
            m_TcpPort = nTcpPort;
            m_TcpRemotePort = nTcpRemotePort;
                WelraTia.Ett.Net.UdpServerImpl.DelMessage UDPcallback = new WelraTia.Ett.Net.UdpServerImpl.DelMessage(IncommingMessageUdp);
                this.m_UdpServer = new WelraTia.Ett.Net.UdpServerImpl();
                this.m_UdpServer.StartServer(m_UdpPort, UDPcallback);

        }
        public void CloseConnections()
        {
            if (m_UdpServer != null) m_UdpServer.CloseConnection();
            if (null != m_TcpServer) m_TcpServer.CloseConnection();
        }

        /// <summary>
        /// Each call starts a new round: the reply list is replaced, so replies to an earlier
        /// broadcast are dropped, and m_UniqueID takes the new message's ID so that only replies to
        /// this broadcast are kept.
        /// </summary>
        public void StartTransaction(bool local, double timerInterval)
        {
            m_Log.Debug("Function '{0}.{1}(...)' Start", GetType().Name, new StackFrame().GetMethod().Name);
            // Any exception while preparing or sending is caught and dropped, so a failed
            // broadcast shows up only as an empty reply list.
            try
            {
                m_IncUdpMsges = new List<UdpMessageAndIp>();
                m_IncUdpMsges.Clear();

                WelraTia.Ett.Net.UdpClientImpl udpclient = new WelraTia.Ett.Net.UdpClientImpl();
                UTF8Encoding encoding = new UTF8Encoding();
                byte[] bArry = encoding.GetBytes("Initialisierung des Clients.");

                WelraTia.Ett.EtsConnector.MessageGateUdp messagecontainer = WelraTia.Ett.EtsConnector.MessageGateUdp.PrepareOutgoingMsg(bArry);
                m_UniqueID = messagecontainer.UniqueID;

                messagecontainer.ComStatus = WelraTia.Ett.EtsConnector.ComState.InitCl;
                // The broadcast goes to m_UdpRemotePort, and replies arrive at the UDP server on
                // m_UdpPort.
                udpclient.SendBroadcastPacket(m_UdpRemotePort, messagecontainer.GetMsgAsBytes(), local);
            }
            catch
            {
            }

            m_Log.Debug("Function '{0}.{1}(...)' Ende", GetType().Name, new StackFrame().GetMethod().Name);
        }

        /// <summary>
        /// Returns a copy of the replies received so far, taken under the lock that the network
        /// thread adds them under. It is null before the first StartTransaction.
        /// </summary>
        public  List<UdpMessageAndIp> GetBaseMetaData()
        {
            lock (m_SyncLock)
            {
                return m_IncUdpMsges == null ? null : new List<UdpMessageAndIp>(m_IncUdpMsges);
            }
        }

        /// <summary>
        /// activeTool is expected to be one of the replies from GetBaseMetaData, and its sender
        /// address and unique ID become the only ones accepted over TCP afterwards.
        /// </summary>
        public void StartGetProjectData(UdpMessageAndIp activeTool)
        {
            m_Log.Debug("Function '{0}.{1}(...)' Start", GetType().Name, new StackFrame().GetMethod().Name);

            UdpMessageAndIp udpmes = activeTool;
            m_ToolAddress = udpmes.SrcIPAddress;
            m_ToolUniqueID = udpmes.SrcMsg.UniqueID;

            //*             start tcp server
            this.m_TcpServer = new WelraTia.Ett.Net.TcpServer();
            WelraTia.Ett.Net.TcpServer.DelMessage TCPcallback = new WelraTia.Ett.Net.TcpServer.DelMessage(IncommingMessageTcp);
            // The server must run before the request goes out, so that the tool's answer can be
            // received.
            m_TcpServer.StartServer(udpmes.SrcIPAddress, m_TcpPort, TCPcallback);

            //*             send  request
            byte[] bArry = StringUtil.StringToByteArray("Requesting to send us Project Data.");
            WelraTia.Ett.EtsConnector.MessageGateTcp messagecontainer = WelraTia.Ett.EtsConnector.MessageGateTcp.PrepareOutgoingMsg(bArry);
            messagecontainer.Ack = true;
            messagecontainer.ComStatus = WelraTia.Ett.EtsConnector.ComState.SyncRequest;
            // The request carries the tool's own unique ID, not m_UniqueID.
            messagecontainer.UniqueID = udpmes.SrcMsg.UniqueID;

            byte[] bArryTosend = messagecontainer.GetMsgAsBytes();
            string s = new UTF8Encoding().GetString(bArryTosend);
            m_TcpServer.SendMessage(udpmes.SrcIPAddress, m_TcpRemotePort, bArryTosend);

            // After this, no further UDP replies are collected through this server.
            m_UdpServer.CloseConnection();

            m_Log.Debug("Function '{0}.{1}(...)' Ende", GetType().Name, new StackFrame().GetMethod().Name);
        }


        private string IncommingMessageUdp(System.Net.IPAddress address, int port, byte[] incMsg)
        {
            m_Log.Debug("Function '{0}.{1}(...)' Start", GetType().Name, new StackFrame().GetMethod().Name);

            WelraTia.Ett.EtsConnector.MessageGateUdp messageContainer = WelraTia.Ett.EtsConnector.MessageGateUdp.BuildIncomingMessage(incMsg);

            // Only acknowledged replies carrying the ID of the current broadcast are kept, and
            // every other message is dropped without notice.
            if (false != messageContainer.Ack && ByteUtil.ByteArrayCompare(messageContainer.UniqueID, m_UniqueID))
            {
                lock (m_SyncLock)
                {
                    m_IncUdpMsges.Add(new UdpMessageAndIp(address, messageContainer, false));
                }
            }

            m_Log.Debug("Function '{0}.{1}(...)' Ende", GetType().Name, new StackFrame().GetMethod().Name);
            return null;
        }

        private byte[] IncommingMessageTcp(System.Net.IPAddress address, int port, byte[] incMsg)
        {
            m_Log.Debug("Function '{0}.{1}(...)' Start", GetType().Name, new StackFrame().GetMethod().Name);

            WelraTia.Ett.EtsConnector.MessageGateTcp messageContainer = WelraTia.Ett.EtsConnector.MessageGateTcp.BuildIncomingMessage(incMsg, true);

            // A message needs Ack set and must come from the chosen tool's address, and while no
            // tool is chosen, m_ToolAddress is null, so every TCP message is ignored.
            if (messageContainer.Ack && null != m_ToolAddress && m_ToolAddress.Equals(address))
            {
                if (WelraTia.Ett.EtsConnector.ComState.ProjectDataCl == messageContainer.ComStatus
                    && ByteUtil.ByteArrayCompare(messageContainer.UniqueID, m_ToolUniqueID))
                {
                    // The sender's port and address are kept because ReturnMergedProjectData
                    // answers there, not at m_TcpRemotePort.
                    m_Port = port;
                    m_IpAddress = address;
                    m_IncTcpMessage = messageContainer;
                    m_Merger.StartMergeProjectData(messageContainer.Text);
                    m_Log.Debug("Function '{0}.{1}(...)' Ende (1)", GetType().Name, new StackFrame().GetMethod().Name);
                    return null;
                }
                else if (WelraTia.Ett.EtsConnector.ComState.ConfirmSrv == messageContainer.ComStatus)
                {
                    // ConfirmSrv needs no matching ID, and the received message is reused, so the
                    // reply keeps its unique ID while the text and status change.
                    messageContainer.Text = m_sBaseMetaData;
                    messageContainer.ComStatus = WelraTia.Ett.EtsConnector.ComState.ConfirmCl;
                    m_TcpServer.SendMessage(address, m_TcpRemotePort, messageContainer.GetMsgAsBytes());
                    // Closing the TCP server ends the exchange, and the same bytes are also
                    // returned to the server callback.
                    m_TcpServer.CloseConnection();
                    m_Log.Debug("Function '{0}.{1}(...)' Ende (2)", GetType().Name, new StackFrame().GetMethod().Name);
                    return messageContainer.GetMsgAsBytes();

                }

            }
            m_Log.Debug("Function '{0}.{1}(...)' Ende (3)", GetType().Name, new StackFrame().GetMethod().Name);
            return null;
        }

        /// <summary>
        /// This needs a ProjectDataCl message to have been received first, or m_IncTcpMessage is
        /// null and reading its UniqueID throws, and a null syncdata throws too, while an empty
        /// syncdata sends Canceled instead of ProjectDataSrv.
        /// </summary>
        public void ReturnMergedProjectData(string syncdata, string baseMetaData)
        {
            // This is stored first, so that it is ready when the tool's ConfirmSrv arrives.
            m_sBaseMetaData = baseMetaData;
            WelraTia.Ett.EtsConnector.MessageGateTcp messageContainer = new WelraTia.Ett.EtsConnector.MessageGateTcp();
            if (syncdata.Length > 0)
            {
                messageContainer.ComStatus = WelraTia.Ett.EtsConnector.ComState.ProjectDataSrv;
            }
            else
            {
                messageContainer.ComStatus = WelraTia.Ett.EtsConnector.ComState.Canceled;
            }
            messageContainer.Ack = true;
            messageContainer.UniqueID = m_IncTcpMessage.UniqueID;
            messageContainer.Text = syncdata;

            m_TcpServer.SendMessage(m_IpAddress, m_Port, messageContainer.GetMsgAsBytes());
        }

    }
}
