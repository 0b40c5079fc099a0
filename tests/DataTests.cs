/*
 * Tests the project data model through the DataConnector and DataConnectorDmx singletons. It saves
 * a project and reloads it, builds and edits DMX groups, and checks the rules for KNX address
 * ranges. All tests share the same singleton state, so each one calls ClearProject first. The test
 * class also registers itself as a dirty-flag observer and records each value it is notified with,
 * in order.
 */
using System.Collections.Generic;
using System.IO;
using WelraTia.Ett.Data;
using WelraTia.Ett.Data.Dmx;
using WelraTia.Ett.Data.Knx;
using Xunit;

namespace KnxDmxGateway.Tests
{
    public class DataTests : IDirtyFlagObserver
    {
        private readonly List<bool> m_Flags = new List<bool>();
        /// <summary>
        /// Each notification is appended, so the last entry is the most recent state that was
        /// reported.
        /// </summary>
        void IDirtyFlagObserver.SetDirtyFlag(bool dirty) { m_Flags.Add(dirty); }

        /// <summary>
        /// The two roots are compared through their serialized bytes, because the loaded root is a
        /// separate object graph with no value equality.
        /// </summary>
        private static byte[] Bytes(DataRoot root)
        {
            MemoryStream ms;
            Assert.True(new Serializer().Serialize(root, out ms));
            return ms.ToArray();
        }

        [Fact]
        public void ProjectSavedAndLoadedEqual_DirtyFlagSetByChangesClearedOnSave()
        {
            DataConnector dc = DataConnector.GetInstance();
            DataConnectorDmx dmx = DataConnectorDmx.GetInstance();
            dc.ClearProject();
            dc.RegisterDirtyFlagObserver(this);
            dc.IsDirty = false;
            // The list is emptied after registering, so only notifications caused by this test's
            // own changes are checked.
            m_Flags.Clear();

            DmxGroupData grp = dmx.BuildGroup(DmxGroupTyp.Dimming, 5, true);
            Assert.True(dmx.DmxRootAddGroup(grp));
            dmx.InitLimits(1);
            // a DMX change sets the one project flag that the KNX side (and MainLogic) reads
            Assert.True(dc.IsDirty);
            KnxAddressData adr = dc.AddAddress(0x0801, Dpt.Schalter, "Licht");
            dc.BuildSurrRanges(adr.Address);
            dc.KnxObjDataAddKnxAddressData(grp.DmxChannelList[0].KnxObjectDataList[0], adr);
            // Linking a KNX address to a DMX object also notifies the observer with true.
            Assert.True(m_Flags[m_Flags.Count - 1]);

            string file = Path.Combine(Path.GetTempPath(), "DataTests.dmxgw3");
            Assert.True(dc.PersistAllData(file));
            Assert.False(dc.IsDirty);
            // A successful save clears the flag and notifies observers with false.
            Assert.False(m_Flags[m_Flags.Count - 1]);

            DataRoot saved = dc.GetDataRoot();
            DataRoot loaded = new Serializer().Deserialize(file);
            Assert.NotSame(saved, loaded);
            // Identical bytes with distinct objects show the file round trip rebuilt the whole
            // tree.
            Assert.Equal(Bytes(saved), Bytes(loaded));
            Assert.Equal(file, loaded.ProjData.Filepath);
            Assert.Equal("Licht", loaded.DmxDataRoot.DmxGroupDataList[0].DmxChannelList[0].KnxObjectDataList[0].AssociatedKnxAdressList[0].Name);
            // Address 0x0801 lies in the first main group of the 3-level layout. BuildSurrRanges
            // created that main group's range at 0x0800, and it spans 2048 addresses.
            Assert.Equal(2048, loaded.KnxDataRoot.KnxRanges3LayerList[0x0800].Size);

            Assert.True(dc.GetDataFromPersistence(file));
            Assert.Single(dc.GetDataRoot().LimitListe);
            File.Delete(file);
        }

        [Fact]
        public void DmxGroupsBuiltWithChannelsMovedAndRemoved()
        {
            DataConnector.GetInstance().ClearProject();
            DataConnectorDmx dmx = DataConnectorDmx.GetInstance();
            // This is the data root's own list rather than a copy, so the asserts further down see
            // each add, move and removal.
            List<DmxGroupData> groups = DataConnector.GetInstance().GetDataRoot().DmxDataRoot.DmxGroupDataList;

            Assert.Equal(1, dmx.GetFirstFreeDmxGroup());
            DmxGroupData rgb = dmx.BuildGroup(DmxGroupTyp.RGB, 1, true);
            Assert.True(dmx.DmxRootAddGroup(rgb));
            Assert.Equal(new[] { DmxChannelType.Red, DmxChannelType.Green, DmxChannelType.Blue },
                rgb.DmxChannelList.ConvertAll(c => c.ChannelType).ToArray());
            Assert.Equal(6, rgb.Quantity); // 3 value objects + master switch/dimmer/value
            // A second master is refused for rgb, and only one master connection is counted across
            // the project.
            Assert.False(dmx.DmxGroupDataAddMaster(rgb, dmx.BuildDmxMasterChannel()));
            Assert.Equal(1, dmx.GetDmxMasterConnections());

            DmxGroupData dim = dmx.BuildGroup(DmxGroupTyp.Dimming, (ushort)dmx.GetFirstFreeDmxGroup(), false);
            Assert.True(dmx.DmxRootAddGroup(dim));
            // rgb takes channels 1 to 3, so the next group starts at 4.
            Assert.Equal(4, dim.StartChannel);
            // channel n owns object numbers 4(n-1)..4(n-1)+3
            Assert.Same(dim.DmxChannelList[0].KnxObjectDataList[0], dmx.FindObjectByNumber(12));
            DmxChannelData white = dmx.BuildChannelData(dim, "W", DmxChannelType.White);
            Assert.True(dmx.DmxGroupDataAddChannelList(dim, white));
            Assert.Equal(5, white.ChannelNumber);
            dmx.SetGroupDataStartChannel(dim, 10);
            // Changing the start channel renumbers the group's channels: start 10 makes the
            // appended channel 11 and moves the first object to 4*(10-1) = 36.
            Assert.Equal(11, white.ChannelNumber);
            Assert.Same(dim.DmxChannelList[0].KnxObjectDataList[0], dmx.FindObjectByNumber(36));
            // For white, a Value object is refused (null) while a State object with the same DPT
            // and size is accepted.
            Assert.Null(dmx.AddObjectDataToChannel(Dpt.Wert, 8, KnxObjectType.Value, white));
            Assert.NotNull(dmx.AddObjectDataToChannel(Dpt.Wert, 8, KnxObjectType.State, white));
            Assert.Equal(5, dim.Quantity);

            // Moving a group onto itself is refused. Moving dim onto rgb puts dim ahead of rgb in
            // the list.
            Assert.False(dmx.MoveGroupData(dim, dim));
            Assert.True(dmx.MoveGroupData(dim, rgb));
            Assert.Equal(new[] { dim, rgb }, groups.ToArray());

            dmx.DmxGroupDataRemChannel(rgb, rgb.MasterChannel);
            dmx.DmxGroupDataRemChannel(dim, white);
            Assert.Null(rgb.MasterChannel);
            Assert.Single(dim.DmxChannelList);
            dmx.RemoveDmxGroup(dim);
            Assert.Equal(new[] { rgb }, groups.ToArray());
            // An RGB group starting at 511 would need channels up to 513, past the 512 channels of
            // a DMX universe, so it is not added.
            Assert.False(dmx.DmxRootAddGroup(dmx.BuildGroup(DmxGroupTyp.RGB, 511, false)));
        }

        // The range rules the KNX dialogs rest on: the free address offered stays inside its range,
        // a resize keeps the children inside, and a main group moves onto an empty main group
        [Fact]
        public void KnxRanges_FreeAddressInside_ResizeKeepsChildren_MainGroupMovesOntoAnEmptyOne()
        {
            DataConnector dc = DataConnector.GetInstance();
            dc.ClearProject();
            KnxRangeData first = dc.AddTopLevelFreeRange(0, 3, "Erste");
            dc.AddAddress(1, Dpt.Schalter, "a");
            dc.AddAddress(2, Dpt.Schalter, "b");
            // 0 is never offered, and 3 lies past the range
            Assert.Null(dc.GetFirstFreeAdress(first));

            KnxRangeData etage = dc.AddTopLevelFreeRange(100, 100, "Etage");
            dc.AddRangeToRange(etage, new KnxRangeData(110) { Size = 10 });
            // The child covers 110 to 119. Resizing to 105 to 154 keeps it inside, while 115 to
            // 164 would cut off 110 to 114.
            Assert.True(dc.CheckIfResizeIsPossible(etage, 105, 50));
            Assert.False(dc.CheckIfResizeIsPossible(etage, 115, 50));

            KnxRangeData licht = dc.AddMainGroup(0x0800, "Licht");
            dc.AddMidGroup(0x0900, "EG");
            dc.AddMainGroup(0x1000, "Leer");
            // The move re-keys every child by the distance between the old and new main address,
            // so mid group 0x0900 becomes 0x1100. The old slot at 0x0800 ends up empty.
            KnxRangeData moved = dc.MoveMainGroup3Layer(licht, 0x1000);
            Assert.Same(moved, dc.GetRangeDataMain3LayerByAdress(0x1000));
            Assert.Equal("Licht", moved.Name);
            Assert.True(moved.Childelements.ContainsKey(0x1100));
            Assert.Null(dc.GetRangeDataMain3LayerByAdress(0x0800));
        }
    }
}
