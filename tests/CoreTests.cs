/*
 * Tests four core pieces: how AddressCalc packs and formats group addresses, how the UDP and TCP
 * message frames are written and read back, how Intel HEX text is parsed into memory blocks, and
 * how the log filters by level. The tests check only return values and parsed results. The log
 * test changes a shared singleton, so it restores the old level afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using WelraTia.Ett.Common;
using WelraTia.Ett.EtsConnector;
using ZALNOVIO.ALBEZO.Core.Logging;
using ZALNOVIO.ALBEZO.Memory.Binaer;
using ZALNOVIO.ALBEZO.Memory.Intel;
using Xunit;

namespace KnxDmxGateway.Tests
{
    public class CoreTests
    {
        [Fact]
        public void GroupAddressIsPackedAndSplitInThreeAndTwoLevels()
        {
            ushort full = AddressCalc.FullAddress(1, 2, 3);
            // The expected values fit a split of 5, 3 and 8 bits: 1*2048 + 2*256 + 3 = 2563.
            Assert.Equal(2563, full);
            Assert.Equal(1, AddressCalc.MainPartFromFullAdr(full));
            Assert.Equal(2, AddressCalc.MidPartFromFullAdr(full));
            // ClearFromMainMid drops the main and middle parts, which leaves the last level, 3.
            Assert.Equal(3, AddressCalc.ClearFromMainMid(full));
            Assert.Equal("(1/2/3)", AddressCalc.AddressAsString(3, full));

            ushort two = AddressCalc.FullAddress(2, 100);
            // The two-level form keeps the main part and makes the rest one 11-bit number: 2*2048
            // + 100 = 4196.
            Assert.Equal(4196, two);
            Assert.Equal("2/100", AddressCalc.AdressAsStringDoubleNoBrack(two));
            Assert.Equal("(2/100)", AddressCalc.AddressAsString(2, two));

            // the bounds: 31/7/255 and 31/2047 are the highest addresses, both 0xFFFF
            Assert.Equal(0xFFFF, AddressCalc.FullAddress(31, 7, 255));
            // Both forms top out at 31*2048 + 2047 = 65535, because 7*256 + 255 also equals 2047.
            Assert.Equal(0xFFFF, AddressCalc.FullAddress(31, 2047));
            Assert.Equal("31/7/255", AddressCalc.AdressAsStringTrippleNoBrack(0xFFFF));
            Assert.Equal("(0/0/0)", AddressCalc.AddressAsString(3, 0));
            // The first argument is the level count, and a count that is neither 2 nor 3 gives an
            // empty string rather than an exception.
            Assert.Equal(string.Empty, AddressCalc.AddressAsString(4, full));
        }

        [Fact]
        public void EtsConnectorFrameIsWrittenAndReadBack()
        {
            var udp = MessageGateUdp.PrepareOutgoingMsg(Encoding.UTF8.GetBytes("hello ETS"));
            udp.ComStatus = ComState.SyncRequest;
            udp.Ack = false;
            byte[] frame = udp.GetMsgAsBytes();
            // "hello ETS" is 9 UTF-8 bytes, so the header fields take up the other 64 bytes of the
            // frame.
            Assert.Equal(64 + 9, frame.Length);
            // The leading 4-byte field holds the length of everything after itself, so it is the
            // frame size minus 4.
            Assert.Equal(frame.Length - 4, BitConverter.ToInt32(frame, 0));

            var back = MessageGateUdp.BuildIncomingMessage(frame);
            Assert.Equal(udp.UniqueID, back.UniqueID);
            Assert.False(back.Ack);
            Assert.Equal(ComState.SyncRequest, back.ComStatus);
            Assert.Equal("hello ETS", back.Text);

            // a length field that does not fit the frame gives no message
            frame[0]++;
            // A length field that no longer matches the frame makes BuildIncomingMessage return
            // null instead of throwing. A bad status name throws instead, as shown further down.
            Assert.Null(MessageGateUdp.BuildIncomingMessage(frame));

            var tcp = MessageGateTcp.PrepareOutgoingMsg(Encoding.UTF8.GetBytes("<SyncData/>"));
            tcp.ComStatus = ComState.ProjectDataSrv;
            byte[] tcpFrame = tcp.GetMsgAsBytes();
            // true tells BuildIncomingMessage that the bytes still begin with the 4-byte length
            // field. The body-only call below passes false.
            var withLength = MessageGateTcp.BuildIncomingMessage(tcpFrame, true);
            Assert.Equal(tcp.UniqueID, withLength.UniqueID);
            // Ack is never set on tcp, so this checks the value it carries from PrepareOutgoingMsg
            // through the frame.
            Assert.True(withLength.Ack);
            Assert.Equal(ComState.ProjectDataSrv, withLength.ComStatus);
            Assert.Equal("<SyncData/>", withLength.Text);

            // the TCP listener hands the body on without its length prefix
            byte[] body = new byte[tcpFrame.Length - 4];
            Array.Copy(tcpFrame, 4, body, 0, body.Length);
            Assert.Equal("<SyncData/>", MessageGateTcp.BuildIncomingMessage(body, false).Text);

            // a status name that is no ComState is refused
            Encoding.UTF8.GetBytes("NoSuchState\0\0").CopyTo(body, 17);
            // The status field is overwritten at body offset 17 with a name padded with zeros.
            // Unlike the length mismatch, this makes the read throw.
            Assert.ThrowsAny<Exception>(() => MessageGateTcp.BuildIncomingMessage(body, false));

            // the handshake replies, on both sides, are documents an XML parser reads
            foreach (string reply in new[] { LkSyncDataKonstanten.strAutorizeSelected, LkSyncDataKonstanten.strAutorizeRejected,
                LkSyncDataKonstanten.strAutorizeServerAccepted, Zalnovio.Aldavex.ValbeVel.LkUiKonstanten.strAutorizeSelected,
                Zalnovio.Aldavex.ValbeVel.LkUiKonstanten.strAutorizeRejected, Zalnovio.Aldavex.ValbeVel.LkUiKonstanten.strAutorizeServerAccepted })
                new System.Xml.XmlDocument().LoadXml(reply);
        }

        [Fact]
        public void IntelHexIsReadIntoMemoryAndAMalformedRecordIsRefused()
        {
            string hex = string.Join("\n",
                ":020000040001F9",                        // linear base 0x10000
                ":0400000001020304F2",                    // 0x10000: 01 02 03 04
                ":0400040005060708DE",                    // 0x10004: 05 06 07 08 (joins the block)
                ":040020001122334432",                    // 0x10020: second block
                ":00000001FF");
            List<BinMemory> mem;
            Assert.True(new ETTIntel().ReadFromStream(Reader(hex), out mem));
            // The record at 0x10004 starts exactly where the 4 bytes at 0x10000 end, so the two
            // merge into one block. The record at 0x10020 leaves a gap and opens a second block.
            Assert.Equal(2, mem.Count);
            Assert.Equal(0x10000, mem[0].Address);
            Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 }, mem[0].Data);
            Assert.Equal(0x10020, mem[1].Address);
            Assert.Equal(new byte[] { 0x11, 0x22, 0x33, 0x44 }, mem[1].Data);

            // a record with a bad checksum fails the whole file
            Assert.False(new ETTIntel().ReadFromStream(Reader(hex.Replace(":040020001122334432", ":04002000112233443F")), out mem));
            // On failure the out list is empty rather than null, which is why Assert.Empty can
            // check it.
            Assert.Empty(mem);

            // without an end record the file is not taken
            Assert.False(new ETTIntel().ReadFromStream(Reader(":0400000001020304F2"), out mem));
            Assert.Empty(mem);
        }

        [Fact]
        public void LogWritesOnlyAtAndAboveTheLevelSet()
        {
            // ETTLog is a process-wide singleton, so the level is saved here and put back in
            // finally, where other tests see it again.
            ETTLog log = ETTLog.Instance;
            ETTLogLevel old = log.LogLevel;
            try
            {
                log.LogLevel = ETTLogLevel.Info;
                // WriteLine reports whether the line passed the level filter. At Info, Error and
                // Info lines pass and a Debug line does not.
                Assert.True(log.WriteLine(ETTLogLevel.Error, "test", "an error"));
                Assert.True(log.WriteLine(ETTLogLevel.Info, "test", "an info"));
                Assert.False(log.WriteLine(ETTLogLevel.Debug, "test", "a debug line"));
                log.LogLevel = ETTLogLevel.Off;
                // Off refuses even errors. This overload has no category argument.
                Assert.False(log.WriteLine(ETTLogLevel.Error, "an error while off"));
            }
            finally
            {
                log.LogLevel = old;
            }
        }

        private static StreamReader Reader(string text)
        {
            // The text goes through a memory stream, so the parser reads it the same way it would
            // read a file, without touching disk.
            return new StreamReader(new MemoryStream(Encoding.ASCII.GetBytes(text)));
        }
    }
}
