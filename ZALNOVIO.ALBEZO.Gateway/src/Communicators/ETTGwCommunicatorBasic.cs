using ZALNOVIO.ALBEZO.Core.Events;
using ZALNOVIO.ALBEZO.Core.Helper;
using ZALNOVIO.ALBEZO.Core.Interfaces;
using ZALNOVIO.ALBEZO.Gateway.Enums;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace ZALNOVIO.ALBEZO.Gateway.Communicators
    {
    /// <summary>
    /// Wire encoding of a gateway frame (the string the HTTP communicator sends as
    /// "/remote/gateway.php?data=..."):
    /// - Request: every byte of m_TxBinaer as two uppercase hex digits, no separator,
    ///   e.g. ReadData(0x1234, 4) = 03 12 34 04 -> "03123404".
    /// - Reply: the same form, two hex digits a byte (upper or lower case). A reply that is
    ///   not such a hex string (e.g. "RX-Fehler!" after a failed request) is taken char by char,
    ///   so ETTGwProtocol.CheckResponse shows it as the gateway's error text.
    /// - No checksum byte is added or checked: the frames of ETTGwProtocol carry none and
    ///   m_ChecksumType is only kept (ETTGwChecksumType names the gateway variant).
    /// </summary>
    internal class ETTGwCommunicatorBasic : ALBEZOLogEvents
        {
        //------------------
        protected ETTGwChecksumType m_ChecksumType;
        protected IETTStringCommunicator m_Communicator;
        protected List<byte> m_TxBinaer;
        protected List<byte> m_RxBinaer;
        /**********************************/
        protected string BuildTxString()
            {
            // A new request drops the previous reply, so a missing answer cannot pass for one.
            m_RxBinaer.Clear();
            StringBuilder sb = new StringBuilder();
            foreach (byte Daten in m_TxBinaer)
                sb.Append(Daten.ToString("X2"));
            return sb.ToString();
            }
        /**********************************/
        protected void m_Communicator_Received(object sender, EventString e)
            {
            m_RxBinaer.Clear();
            string text = e.Text ?? string.Empty;
            List<byte> bytes = new List<byte>();
            bool hex = text.Length % 2 == 0;
            for (int i = 0; hex && i < text.Length; i += 2)
                {
                byte Daten;
                hex = byte.TryParse(text.Substring(i, 2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out Daten);
                bytes.Add(Daten);
                }
            if (!hex)
                {
                bytes.Clear();
                foreach (char c in text)
                    bytes.Add((byte)c);
                }
            m_RxBinaer.AddRange(bytes);
            }
        /**********************************/
        protected void m_Communicator_Error(object sender, EventException e)
            {
            fireMsgException(e.Value);
            }
        }
    }
