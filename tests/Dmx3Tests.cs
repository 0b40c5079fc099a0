using System;
using System.Collections.Generic;
using System.Globalization;
using WelraTia.Ett.Data;
using WelraTia.Ett.Data.Dmx;
using WelraTia.Ett.Data.Knx;
using Xunit;
using ZALNOVIO.ALBEZO.Core.Events;
using ZALNOVIO.ALBEZO.Core.Interfaces;
using ZALNOVIO.ALBEZO.DMX.Gateway3.Project.Compiler;
using ZALNOVIO.ALBEZO.DMX.Gateway3.Project.Download;
using ZALNOVIO.ALBEZO.Net.Communicators;

// The project download and the data tests work on the one shared DataConnector project, so the
// test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace KnxDmxGateway.Tests
{
    public class Dmx3Tests
    {
        // Gateway stand-in on the hex frame text: answers version 10.00, acks the rest and keeps
        // the bytes of every DownloadData (06 AAAA data...) at their address.
        class FakeGateway : IETTStringCommunicator
        {
            public Dictionary<int, byte> Memory = new Dictionary<int, byte>();
            public bool MsgDebugEnabled { get; set; }
            public event EventHandler<EventString> Received;
            public event EventHandler<EventException> Error;

            public bool Transmit(string _Data)
            {
                byte[] b = new byte[_Data.Length / 2];
                for (int i = 0; i < b.Length; i++)
                    b[i] = byte.Parse(_Data.Substring(2 * i, 2), NumberStyles.HexNumber);
                if (b[0] == 0x06)
                    for (int i = 3; i < b.Length; i++)
                        Memory[(b[1] << 8) + b[2] + i - 3] = b[i];
                string reply = b[0] == 0x01 ? "810A00" : b[0] == 0x07 ? "870000" : "FF06";
                Received(this, new EventString(reply));
                return true;
            }

            public byte[] Read(int addr, int len)
            {
                byte[] r = new byte[len];
                for (int i = 0; i < len; i++)
                    r[i] = Memory[addr + i];
                return r;
            }
        }

        // One group, channels 1 and 2, one value object (on channel 1) bound to 1/0/1.
        internal static void BuildProject()
        {
            DataConnector dcon = DataConnector.GetInstance();
            dcon.SetDataRoot(new DataRoot());
            DataConnectorDmx dmx = DataConnectorDmx.GetInstance();
            DmxGroupData grp = dmx.BuildGroup(DmxGroupTyp.Value, (ushort)dmx.GetFirstFreeDmxGroup(), false);
            dmx.DmxRootAddGroup(grp);
            DmxChannelData ch2 = dmx.BuildChannelData(grp, "Ch2", DmxChannelType.Direct);
            dmx.DmxGroupDataAddChannelList(grp, ch2);
            dmx.RemoveKnxObjectFromChannel(ch2, ch2.KnxObjectDataList[0]);
            KnxObjectData obj = grp.DmxChannelList[0].KnxObjectDataList[0];
            dcon.SetKnxObjRead(obj, true);
            dcon.KnxObjDataAddKnxAddressData(obj, dcon.AddAddress(0x0801, Dpt.Wert, "A"));
        }

        [Fact]
        public void ProjectDownload_WritesTablesAtTheirAddresses_AndBuildsIndexHtml()
        {
            BuildProject();

            FakeGateway gw = new FakeGateway();
            DMXGw3ProjectDownloadParameter para = new DMXGw3ProjectDownloadParameter();
            para.MajorVersion = 10;
            para.HttpCommunicator = gw;
            para.FtpCommunicator = new ALBEZOFtpCommunicator();
            para.RemoteData = new DMXGw3CompilerRemote();
            DMXGw3ProjectDownload dl = new DMXGw3ProjectDownload();
            dl.Parameter = para;
            string html = null;
            dl.IndexHtml += (s, e) => html = e.Text;

            // The FTP upload of index.html has no server here, so the run ends false after it.
            Assert.False(dl.Execute(true, false));

            Assert.Equal(new byte[] { 0x00, 0x01, 0x08, 0x01 }, gw.Read(0x0000, 4));             // addresses
            Assert.Equal(new byte[] { 0x00, 0x01, 0x00, 0x00, 0x00, 0x00 }, gw.Read(0x0FA2, 6)); // connections
            // objects: count, type Wert8Bit, flags C/R/W/T, channel group 0x004300
            Assert.Equal(new byte[] { 0x00, 0x01, 0x02, 0x1E, 0x00, 0x43, 0x00 }, gw.Read(0x2EE4, 7));
            // channel groups: one per channel, each referring to its parameter record
            Assert.Equal(new byte[] { 0x00, 0x01, 0x00, 0x56, 0x02, 0x00, 0x01, 0x00, 0x56, 0x0E, 0xFF, 0xFF }, gw.Read(0x4300, 12));
            Assert.Equal(new byte[] { 0x00, 0x02 }, gw.Read(0x5600, 2));                         // parameter records
            // channel 0 with both start flags (jump) in its high byte, limits/convert 0..255, value object 0
            Assert.Equal(new byte[] { 0x50, 0x00, 0x00, 0xFF, 0x00, 0xFF, 0xFF, 0xFF, 0x00, 0x00 }, gw.Read(0x5602, 10));
            Assert.Equal(0x01, gw.Read(0x560E, 2)[1] & 0x0F);                                   // channel 1
            Assert.Equal(1, gw.Memory[0x8000]);                                                 // master mode

            Assert.Contains("var arrayDMXName = [\"Value\"];", html);

            // an extern channel without addresses gets no parameter record, the channels after it
            // still do; the page gives 0 as the object of a channel that has none
            DataConnectorDmx dmx = DataConnectorDmx.GetInstance();
            DmxGroupData grp = DataConnector.GetInstance().GetDataRoot().DmxDataRoot.DmxGroupDataList[0];
            dmx.DmxGroupDataAddChannelList(grp, dmx.BuildChannelData(grp, "Ext", DmxChannelType.Extern));
            dmx.DmxGroupDataAddChannelList(grp, dmx.BuildChannelData(grp, "Ch4", DmxChannelType.Direct));
            DmxChannelData ch5 = dmx.BuildChannelData(grp, "Ch5", DmxChannelType.Direct);
            dmx.DmxGroupDataAddChannelList(grp, ch5);
            dmx.RemoveKnxObjectFromChannel(ch5, ch5.KnxObjectDataList[0]);
            para.HttpCommunicator = gw = new FakeGateway();
            Assert.False(dl.Execute(true, false));
            Assert.Equal(new byte[] { 0x00, 0x04 }, gw.Read(0x5600, 2));
            Assert.Contains("var arrayDMXDMXGroup_0 = [\"0\",\"0\",\"1\",\"2\",\"0\"];", html);
        }
    }
}
