using System.Net;
using System.Threading;
using WelraTia.Ett.EtsConnector;
using WelraTia.Ett.Net;
using Xunit;
using Zalnovio.Aldavex.ValbeVel;

namespace KnxDmxGateway.Tests
{
    public class EtsPluginTests
    {
        private class NoMerge : IMerger
        {
            public void StartMergeProjectData(string data) { }
            public UdpMessageAndIp CheckBaseMetaData(System.Collections.Generic.List<UdpMessageAndIp> l) { return null; }
        }

        // Plug-in discovery over loopback: a listener answers like the desktop (InitCl -> InitSrv with
        // base metadata, same GUID); a second reply with a foreign GUID must be dropped.
        [Fact]
        public void DiscoveryCollectsOnlyTheToolsReplyToOwnBroadcast()
        {
            const int toolPort = 43535, pluginPort = 43536;
            var tool = new UdpServerImpl();
            tool.StartServer(toolPort, (ip, port, bytes) =>
            {
                MessageGateUdp msg = MessageGateUdp.BuildIncomingMessage(bytes);
                if (msg.Ack && msg.ComStatus == ComState.InitCl)
                {
                    msg.ComStatus = ComState.InitSrv;
                    msg.Text = "<LkSyncBaseMetaData/>";
                    new UdpClientImpl().Send(msg.GetMsgAsBytes(), ip, pluginPort);
                    MessageGateUdp other = MessageGateUdp.PrepareOutgoingMsg(new byte[0]);
                    other.ComStatus = ComState.InitSrv;
                    new UdpClientImpl().Send(other.GetMsgAsBytes(), ip, pluginPort);
                }
                return null;
            });
            var sync = new ToolSynchronisation(new NoMerge(), pluginPort, toolPort, 43537, 43538);
            try
            {
                sync.StartTransaction(true, 0);
                for (int i = 0; i < 40 && sync.GetBaseMetaData().Count == 0; i++) Thread.Sleep(50);
                Thread.Sleep(200);
                UdpMessageAndIp reply = Assert.Single(sync.GetBaseMetaData());
                Assert.Equal(IPAddress.Loopback, reply.SrcIPAddress);
                Assert.Equal(ComState.InitSrv, reply.SrcMsg.ComStatus);
                Assert.Equal("<LkSyncBaseMetaData/>", reply.SrcMsg.Text);
            }
            finally
            {
                sync.CloseConnections();
                tool.CloseConnection();
            }
        }
    }
}
