using System;

namespace ZALNOVIO.ALBEZO.XPort
{
    /// <summary>
    /// Enthaelt Configurationsdaten fuer den XPort.
    /// <para>Werte koennen entweder als Boolean, String oder 
    ///       byte[] Array gesetzt bzw. abgefragt werden</para>
    /// </summary>
    public class XPortRecord01 : XPortRecordBase
    {
        /// <summary>
        /// All nine record classes share this 126-byte size, and Received expects the device frame
        /// to be exactly four header bytes longer, 130 bytes.
        /// </summary>
        private const int RecordSize = 126;
        /// <summary>
        /// Bit Position fuer den SNMP Enable/Disable
        /// <para>interne Darstellung ist "Disable", die Property "SNMP" ist invertiert zum internen bit</para>
        /// </summary>
        private const BitMaske bitSNMP = BitMaske.Bit6;
        /// <summary>
        /// Bit Position fuer dem WebServer Setup
        /// </summary>
        private const BitMaske bitWebServer = BitMaske.Bit5;
        /// <summary>
        /// Bit Position Port 77FEh Enable
        /// </summary>
        private const BitMaske bitPort77FEh = BitMaske.Bit4;
        /// <summary>
        /// Bit Position fuer 77F0 (Keep Alive) Enable
        /// </summary>
        private const BitMaske bitPort77F0h = BitMaske.Bit1;
        /// <summary>
        /// Bit Position fuer das Enhanced Password
        /// </summary>
        private const BitMaske bitEnhancedPassword = BitMaske.Bit3;
        /// <summary>
        /// Bit Position fuer Encryption
        /// </summary>
        private const BitMaske bitEncryption = BitMaske.Bit2;
        /// <summary>
        /// Bit Position fuer TFTP Firmware Updates (Disable)
        /// </summary>
        private const BitMaske bitTFTP = BitMaske.Bit1;
        /// <summary>
        /// Bit Position fuer Telnet Setup
        /// </summary>
        private const BitMaske bitTelnetSetup = BitMaske.Bit0;
        /// <summary>
        /// Bit Position fuer Web Setup
        /// </summary>
        private const BitMaske bitWebSetup = BitMaske.Bit7;
        /// <summary>
        /// Bit Position fuer Input Echo
        /// </summary>
        private const BitMaske bitEcho = BitMaske.Bit0;
        /// <summary>
        /// Bit Position fuer OEM MAC Address
        /// </summary>
        private const BitMaske bitOEM_MAC = BitMaske.Bit3;
        /// <summary>
        /// Offsets are byte indexes into Data. The flags at offset 0 share one byte, so each setter
        /// only changes its own bit and leaves the others as they are.
        /// </summary>
        private const int offsetSNMP = 0;
        private const int offsetWebServer = 0;
        private const int offsetPort77FEh = 0;
        /// <summary>
        /// Port77F0h uses the same bit value as TFTP, Bit1, but in byte 48, so the two flags never
        /// overlap.
        /// </summary>
        private const int offsetPort77F0h = 48;
        private const int offsetEnhancedPassword = 0;
        private const int offsetEncryption = 0;
        private const int offsetTFTP = 0;
        private const int offsetTelnetSetup = 0;
        private const int offsetWebSetup = 48;
        private const int offsetEcho = 48;
        /// <summary>
        /// Offset 80 is separate from the byte-48 flags that WebSetup and Echo share.
        /// </summary>
        private const int offsetOEM_MAC = 80;
        /// <summary>
        /// Index fuer Key Length AES
        /// </summary>
        private const int offsetKeyLengthAES = 49;
        /// <summary>
        /// Index fuer Text AES Part1 und Part2
        /// </summary>
        private const int offsetTextAESPart1 = 1;
        /// <summary>
        /// The AES key text is split into two 16-byte halves, bytes 1..16 and 50..65. The
        /// key-length byte at 49 sits between them.
        /// </summary>
        private const int offsetTextAESPart2 = 50;
        private const int sizeTextAESPart1 = 16;
        private const int sizeTextAESPart2 = 16;
        /// <summary>
        /// Index fuer Text Enhanced Password
        /// </summary>
        private const int offsetTextEnhancedPassword = 17;
        /// <summary>
        /// The password field spans bytes 17..33 and ends right where the community field starts at
        /// 34.
        /// </summary>
        private const int sizeTextEnhancedPassword = 17;
        /// <summary>
        /// Index fuer Text SNMP Community
        /// </summary>
        private const int offsetTextSNMPCommunity = 34;
        /// <summary>
        /// There are 14 bytes, but GetASCIIZ and SetASCIIZ use only the first 13 and keep the last
        /// one as the terminating zero.
        /// </summary>
        private const int sizeTextSNMPCommunity = 14;
        /// <summary>
        /// Key-Length fuer AES
        /// <para>0x00 = None, 0x02 = 16 Bytes, 0x03 = 24 Bytes, 0x04 = 32 Bytes</para>
        /// <para>0x10 = 128 Bit, 0x18 = 192 Bit 0x20 = 256 Bit</para>
        /// </summary>
        public int AESIndex
        {
            // The setter maps the UI index 0..6 to the device code. Any other index stores 0x00,
            // the same as index 0.
            set
            {
                switch (value)
                {
                    case 0:
                        Data[offsetKeyLengthAES] = 0x00;
                        return;
                    case 1:
                        Data[offsetKeyLengthAES] = 0x02;
                        return;
                    case 2:
                        Data[offsetKeyLengthAES] = 0x03;
                        return;
                    case 3:
                        Data[offsetKeyLengthAES] = 0x04;
                        return;
                    case 4:
                        Data[offsetKeyLengthAES] = 0x10;
                        return;
                    case 5:
                        Data[offsetKeyLengthAES] = 0x18;
                        return;
                    case 6:
                        Data[offsetKeyLengthAES] = 0x20;
                        return;
                    default:
                        Data[offsetKeyLengthAES] = 0x00;
                        return;
                }
            }
            // This returns -1 when the stored byte is none of the seven known codes, so callers
            // must handle -1 as well as 0..6.
            get
            {
                int RV = -1;
                switch (Data[offsetKeyLengthAES])
                {
                    case 0x00:
                        RV = 0;
                        break;
                    case 0x02:
                        RV = 1;
                        break;
                    case 0x03:
                        RV = 2;
                        break;
                    case 0x04:
                        RV = 3;
                        break;
                    case 0x10:
                        RV = 4;
                        break;
                    case 0x18:
                        RV = 5;
                        break;
                    case 0x20:
                        RV = 6;
                        break;
                }
                return RV;
            }
        }
        /// <summary>
        /// Enhanced Password (17 ASCII Zeichen)
        /// </summary>
        public string Password
        {
            // The setter writes only 16 characters and zeroes byte 33. The getter stops at the
            // terminating zero, so a round trip returns the same text.
            get { return GetASCIIZ(offsetTextEnhancedPassword, sizeTextEnhancedPassword); }
            set { SetASCIIZ(offsetTextEnhancedPassword, sizeTextEnhancedPassword, value); }
        }
        /// <summary>
        /// SNMP Community Name (13 ASCII Zeichen)
        /// </summary>
        public string Community
        {
            get { return GetASCIIZ(offsetTextSNMPCommunity, sizeTextSNMPCommunity); }
            set { SetASCIIZ(offsetTextSNMPCommunity, sizeTextSNMPCommunity, value); }
        }
        /// <summary>
        /// TextAES Part1 (32 Hexadezimal Zeichen)
        /// </summary>
        public string AESPart1
        {
            get { return GetHexadezimal(offsetTextAESPart1, sizeTextAESPart1); }
            set { SetHexadezimal(offsetTextAESPart1, sizeTextAESPart1, value); }
        }
        /// <summary>
        /// TextAES Part2 (32 Hexadezimal Zeichen)
        /// </summary>
        public string AESPart2
        {
            get { return GetHexadezimal(offsetTextAESPart2, sizeTextAESPart2); }
            set { SetHexadezimal(offsetTextAESPart2, sizeTextAESPart2, value); }
        }
        /// <summary>
        /// true wenn MAC-Adresse durch OEM MAC ueberschrieben wird
        /// </summary>
        public bool OEM_MAC
        {
            // This flag is stored non-inverted, so a set bit means true.
            get { return GetBoolean(bitOEM_MAC, offsetOEM_MAC); }
            set { SetBoolean(bitOEM_MAC, offsetOEM_MAC, value); }
        }
        /// <summary>
        /// True wenn SNMP enabled
        /// </summary>
        public bool SNMP
        {
            // This bit is stored inverted: the device keeps a "disable" bit, so a cleared bit
            // means enabled. The same holds for WebServer, Port77FEh, Port77F0h, TFTP, TelnetSetup
            // and WebSetup.
            get { return !GetBoolean(bitSNMP, offsetSNMP); }
            set { SetBoolean(bitSNMP, offsetSNMP, !value); }
        }
        /// <summary>
        /// True wenn Web Server Enabled
        /// </summary>
        public bool WebServer
        {
            get { return !GetBoolean(bitWebServer, offsetWebServer); }
            set { SetBoolean(bitWebServer, offsetWebServer, !value); }
        }
        /// <summary>
        /// True wenn Port 77FEh enabled
        /// </summary>
        public bool Port77FEh
        {
            get { return !GetBoolean(bitPort77FEh, offsetPort77FEh); }
            set { SetBoolean(bitPort77FEh, offsetPort77FEh, !value); }
        }
        /// <summary>
        /// True wenn Port 77F0h enabled
        /// </summary>
        public bool Port77F0h
        {
            get { return !GetBoolean(bitPort77F0h, offsetPort77F0h); }
            set { SetBoolean(bitPort77F0h, offsetPort77F0h, !value); }
        }
        /// <summary>
        /// True wenn Enhanced Password enabled
        /// </summary>
        public bool EnhancedPassword
        {
            // This flag is stored non-inverted, like Encryption, Echo and OEM_MAC.
            get { return GetBoolean(bitEnhancedPassword, offsetEnhancedPassword); }
            set { SetBoolean(bitEnhancedPassword, offsetEnhancedPassword, value); }
        }
        /// <summary>
        /// True wenn Encryption enabled
        /// </summary>
        public bool Encryption
        {
            get { return GetBoolean(bitEncryption, offsetEncryption); }
            set { SetBoolean(bitEncryption, offsetEncryption, value); }
        }
        /// <summary>
        /// True wenn TFTP enabled
        /// </summary>
        public bool TFTP
        {
            get { return !GetBoolean(bitTFTP, offsetTFTP); }
            set { SetBoolean(bitTFTP, offsetTFTP, !value); }
        }
        /// <summary>
        /// True wenn TelnetSetup enabled
        /// </summary>
        public bool TelnetSetup
        {
            get { return !GetBoolean(bitTelnetSetup, offsetTelnetSetup); }
            set { SetBoolean(bitTelnetSetup, offsetTelnetSetup, !value); }
        }
        /// <summary>
        /// True wenn Web Setup enabled
        /// </summary>
        public bool WebSetup
        {
            get { return !GetBoolean(bitWebSetup, offsetWebSetup); }
            set { SetBoolean(bitWebSetup, offsetWebSetup, !value); }
        }
        /// <summary>
        /// True wenn Input Echo enabled
        /// </summary>
        public bool Echo
        {
            get { return GetBoolean(bitEcho, offsetEcho); }
            set { SetBoolean(bitEcho, offsetEcho, value); }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public XPortRecord01()
        {
            // m_cbData must be set before allocating, because cbData reads it. Otherwise the array
            // would have zero length.
            m_cbData = RecordSize;
            Data = new byte[cbData];
        }
    }
}
