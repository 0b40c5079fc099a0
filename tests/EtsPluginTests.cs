/*
 * Runs the ETS plug-in side (ToolSynchronisation) and the desktop side (EtsSyncPresenter) in one
 * process over loopback. The plug-in finds the desktop, receives its project as SyncData, and
 * AddOneMerger adds one group address and sends the merged data back. The test then checks that
 * the project in the shared DataConnector gained the address and kept its own names. The
 * presenters are created before RefreshDmxTree. Both sides' connections are closed in finally so
 * the ports are free again.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using WelraTia.Ett.Common;
using WelraTia.Ett.Data;
using WelraTia.Ett.Data.Knx;
using WelraTia.Ett.EtsConnector;
using WelraTia.Ett.Logic;
using WelraTia.Ett.Logic.GuiInterfaces;
using WelraTia.Ett.Logic.Presenter;
using WelraTia.Ett.Net;
using Xunit;
using Zalnovio.Aldavex.ValbeVel;

namespace KnxDmxGateway.Tests
{
    public class EtsPluginTests
    {
        // stands in for SyncWindow's merge dialog: takes the tool's SyncData, adds 1/2/4 and applies
        class AddOneMerger : IMerger
        {
            /// <summary>
            /// Sync is set after construction because ToolSynchronisation takes the merger in its
            /// constructor, so the two refer to each other.
            /// </summary>
            public ToolSynchronisation Sync;
            public string BaseMeta;
            public SyncData Received = new SyncData();
            public void StartMergeProjectData(string data)
            {
                Received.ReadFromString(data);
                // The data is parsed a second time so that the addition to merged leaves Received
                // exactly as it was sent.
                SyncData merged = new SyncData();
                merged.ReadFromString(data);
                LKSubGroup sg = new LKSubGroup();
                sg.GroupAddress.Name = "Flur";
                sg.GroupAddress.Value = AddressCalc.FullAddress(1, 2, 4);
                sg.Transport.Type = "1 bit";
                merged.BN.Data.GroupAddressList.SubGroups.Add(sg);
                Sync.ReturnMergedProjectData(merged.GetAsString(), BaseMeta);
            }
            public UdpMessageAndIp CheckBaseMetaData(System.Collections.Generic.List<UdpMessageAndIp> l) { return null; }
        }

        /// <summary>
        /// Polls up to 100 times at 50 ms, about 5 seconds, and returns quietly on timeout, leaving
        /// the asserts after it to report what did not arrive.
        /// </summary>
        static void WaitFor(Func<bool> done)
        {
            for (int i = 0; i < 100 && !done(); i++) Thread.Sleep(50);
        }

        // Plug-in (ToolSynchronisation, driven as SyncWindow does) against the desktop's
        // EtsSyncPresenter over loopback on the real ports: discovery, project data, merged data back.
        [Fact]
        public void PluginSynchronisesWithDesktopPresenter()
        {
            DataConnector dc = DataConnector.GetInstance();
            dc.SetDataRoot(new DataRoot());
            dc.GetDataRoot().EtsBaseData.Name = "Gate3";
            dc.AddMainGroup(AddressCalc.MainGroupAsFullAdress(1), "Licht");
            dc.AddMidGroup(AddressCalc.MidGroupAsFullAdress(1, 2), "EG");
            dc.AddAddress(AddressCalc.FullAddress(1, 2, 3), Dpt.Schalter, "Kueche");
            dc.BuildSurrRanges(AddressCalc.FullAddress(1, 2, 3));
            // the main window's views as in the program; the DMX tree refresh decides
            // MainLogic.Exportable (DmxDataConverter)
            new InfoViewPresenter(NullView<IInfoView>.Create());
            new ButtonViewPresenter(NullView<IButtonView>.Create());
            new DmxViewPresenter(NullView<IDmxView>.Create());
            MainLogic.GetInstance.RefreshDmxTree();
            EtsSyncPresenter desktop = new EtsSyncPresenter(NullView<IEtsSync>.Create());
            desktop.Initialize();

            BMSyncData etsMeta = new BMSyncData();
            // A new GUID on each run, so the final equality can pass only once this run's
            // confirmation has reached the project.
            etsMeta.BN.BaseMetaData.BaseData.UnaryDeviceID = Guid.NewGuid().ToString();
            MemoryStream ms = new MemoryStream();
            etsMeta.WriteToStream(ms);
            AddOneMerger merger = new AddOneMerger { BaseMeta = StringUtil.MemorySteamToString(ms) };
            merger.Sync = new ToolSynchronisation(merger, LkUiKonstanten.nUdpPort, LkUiKonstanten.nUdpRemotePort,
                LkUiKonstanten.nTcpPort, LkUiKonstanten.nTcpRemotePort);
            try
            {
                // LookForServers maps icmLocalHost to local = true: loopback unicast, no broadcast
                merger.Sync.StartTransaction(true, 2000.0);
                // a reply that does not echo the plug-in's GUID is dropped
                MessageGateUdp foreign = MessageGateUdp.PrepareOutgoingMsg(new byte[0]);
                // Sent to nUdpPort, the port passed first to ToolSynchronisation.
                new UdpClientImpl().Send(foreign.GetMsgAsBytes(), IPAddress.Loopback, LkUiKonstanten.nUdpPort);
                WaitFor(() => merger.Sync.GetBaseMetaData().Count > 0);
                // The extra wait lets any later reply arrive, so Assert.Single proves that only
                // the desktop's answer was kept.
                Thread.Sleep(200);
                UdpServerListEntry server = new UdpServerListEntry(Assert.Single(merger.Sync.GetBaseMetaData()));
                server.m_SyncBaseMetaData.ReadFromStream(new MemoryStream(server.arrReceiveData));
                Assert.Equal(1, server.m_SyncBaseMetaData.BN.BaseMetaData.VersionMajor);
                Assert.Equal("Gate3", server.m_SyncBaseMetaData.BN.BaseMetaData.MetaData.Device.Name);

                // The desktop's discovery reply serves as the address for the project request.
                merger.Sync.StartGetProjectData(server.IncomingMsg);
                // Taking over the ID is the last step of the exchange, so this wait covers the
                // whole round trip.
                WaitFor(() => etsMeta.BN.BaseMetaData.BaseData.UnaryDeviceID == dc.GetDataRoot().EtsBaseData.UnaryDeviceID);

                Assert.Equal(1, merger.Received.BN.Data.groupstyle);
                LKSubGroup sent = Assert.Single(merger.Received.BN.Data.GroupAddressList.SubGroups);
                Assert.Equal("Kueche", sent.GroupAddress.Name);
                Assert.Equal(AddressCalc.FullAddress(1, 2, 3), sent.GroupAddress.Value);
                Assert.Equal("Kueche", dc.GetAdressDataFromAdress(AddressCalc.FullAddress(1, 2, 3)).Name);
                Assert.Equal("Flur", dc.GetAdressDataFromAdress(AddressCalc.FullAddress(1, 2, 4)).Name);
                Assert.Equal("EG", dc.GetRangeDataMid3LayerByAdress(AddressCalc.MidGroupAsFullAdress(1, 2)).Name);
                // the plug-in's confirmation carried its base data into the project
                Assert.Equal(etsMeta.BN.BaseMetaData.BaseData.UnaryDeviceID, dc.GetDataRoot().EtsBaseData.UnaryDeviceID);
            }
            finally
            {
                merger.Sync.CloseConnections();
                desktop.CloseConnection();
            }
        }
    }
}
