/*
 * Checks ETTGwProtocol's framing over a fake string link. Wire records each transmitted string and
 * answers at once by raising Received with its preset Reply, so every call has its reply before
 * Transmit returns.
 */
using System;
using Xunit;
using ZALNOVIO.ALBEZO.Core.Events;
using ZALNOVIO.ALBEZO.Core.Interfaces;
using ZALNOVIO.ALBEZO.Gateway.Data;
using ZALNOVIO.ALBEZO.Gateway.Enums;
using ZALNOVIO.ALBEZO.Gateway.Protocols;

public class GatewayProtocolTests
{
    class Wire : IETTStringCommunicator
    {
        public string Sent, Reply;
        public bool MsgDebugEnabled { get; set; }
        public event EventHandler<EventString> Received;
        public event EventHandler<EventException> Error;
        public bool Transmit(string _Data) { Sent = _Data; Received(this, new EventString(Reply)); return true; }
    }

    [Fact]
    public void FrameGoesOutAsHexAndReplyComesBackAsBytes()
    {
        var wire = new Wire { Reply = "830102aBFF" };
        var gw = new ETTGwProtocol(ETTGwChecksumType.ZALNOVIO, wire);
        var data = new ETTGwData(0x1234, 4);
        Assert.True(gw.ReadData(data));
        // The read frame is command 03, then address 0x1234 as four hex digits, then the size 04.
        Assert.Equal("03123404", wire.Sent);
        // The reply's bytes after the first one become the data, and mixed-case hex such as "aB"
        // still parses to 0xAB.
        Assert.Equal(new byte[] { 0x01, 0x02, 0xAB, 0xFF }, data.Data.ToArray());

        wire.Reply = "FF06";
        Assert.True(gw.DownloadData(new ETTGwData(0x0FA2, new byte[] { 0x10, 0x20 })));
        Assert.Equal("060FA21020", wire.Sent);
    }

    [Fact]
    public void TextReplyBecomesGatewayError()
    {
        var wire = new Wire { Reply = "RX-Fehler!" };
        var gw = new ETTGwProtocol(ETTGwChecksumType.ZALNOVIO, wire);
        string error = null;
        gw.MsgException += (s, e) => error = e.Value.Message;
        Assert.False(gw.GetVersion(new ETTGwVersion()));
        Assert.Equal("01", wire.Sent);
        Assert.Equal("RX-Fehler!", error);
    }
}
