/*
 * Wraps the 120-byte XPort configuration record held in the base class's Data array and reads and
 * writes its fields at fixed offsets. The IP address area also selects the mode: a stored static
 * address means manual mode, while an otherwise zero address leaves the low three bits of byte 2
 * as disable flags for BootP, DHCP and AutoIP. Numeric fields are range-checked on both read and
 * write. SetDefault rebuilds the whole record from zeros with a keepalive of 45, line speed code 9
 * and a host name taken from the MAC.
 */
using System;
using System.Text;
using System.Net;
using ZALNOVIO.ALBEZO.Net;

namespace ZALNOVIO.ALBEZO.XPort {
    public class XPortRecord00 : XPortRecordBase {

        public enum FlowControl : int { 
            NoFlowControl = 0x00, 
            XonXoffBothDirections = 0x01 , 
            RtsCtsHandShake = 0x02 , 
            XonXoffToHost = 0x05 
        }

        public const Int32 RecordSize = 120;

        /// <summary>
        /// A set bit disables its method, so the getters and setters below invert the value.
        /// </summary>
        public const XPortRecordBase.BitMaske bitBootP = XPortRecordBase.BitMaske.Bit2;        // (true=off)
        public const XPortRecordBase.BitMaske bitDHCP = XPortRecordBase.BitMaske.Bit1;        // (true=off)
        public const XPortRecordBase.BitMaske bitAutoIP = XPortRecordBase.BitMaske.Bit0;      // (true=off)

        public const Int32 offsetIPAddr = 0x0000;                                             // IPv4
        public const Int32 offsetIPMask = 0x0006;                                             // IPv4
        public const Int32 offsetTcpKeepalive = 0x0007;
        public const Int32 offsetIPGateway = 0x000C;                                          // IPv4
        public const Int32 offsetLineSpeed = 0x0011;
        public const Int32 offsetFlowControl = 0x0012;
        public const Int32 offsetOwnIPPort = 0x0014;                                          // Own IP Port
        public const Int32 offsetDHCPName = 0x0070;

        /// <summary>
        /// Uses the same codes as XPortBaudrate, where 9 stands for 57600.
        /// </summary>
        public const Int32 defaultLineSpeed = 9;                                              // Def: 57600
        public const Int32 defaultTcpKeepalive = 45;                                          // Def: 45
        public const Int32 constSizeOfDHCPName = 8;

        /// <summary>
        /// Reads false whenever a static address is stored, whatever the flag bit holds.
        /// </summary>
        public Boolean DHCP {
            get {
                if (IPManuell)
                    return false;
                else
                    return !GetBoolean(XPortRecordBase.BitMaske.Bit1, offsetIPAddr + 0x02);
            }
            set { 
                // Setting any of the three mode flags first clears a stored static address through
                // MakeManuell, so the device leaves manual mode.
                MakeManuell();
                SetBoolean(XPortRecordBase.BitMaske.Bit1, offsetIPAddr + 0x02, !value); 
            }
        }

        public Boolean AutoIP {
            get {
                if (IPManuell)
                    return false;
                else
                    return !GetBoolean(XPortRecordBase.BitMaske.Bit0, offsetIPAddr + 0x02);
            }
            set {
                MakeManuell();
                SetBoolean(XPortRecordBase.BitMaske.Bit0, offsetIPAddr + 0x02, !value);
            }
        }

        public Boolean BootP {
            get {
                if (IPManuell)
                    return false;
                else
                    return !GetBoolean(XPortRecordBase.BitMaske.Bit2, offsetIPAddr + 0x02);
            }
            set {
                MakeManuell();
                SetBoolean(XPortRecordBase.BitMaske.Bit2, offsetIPAddr + 0x02, !value); 
            }
        }

        public Boolean IPManuell {
            get {
                if (Data[offsetIPAddr + 0x00] != 0)
                    return true;
                if (Data[offsetIPAddr + 0x01] != 0)
                    return true;
                if ((Data[offsetIPAddr + 0x02] & 0xF8) != 0)
                    return true;
                if (Data[offsetIPAddr + 0x03] != 0)
                    return true;
                return false;
            }
        }

        public IPAddress IPAddr {
             get { return GetIPAddress(offsetIPAddr); }
             set { SetIPAddress(offsetIPAddr, value);}
        }

        public IPAddress IPMask {
             get { return GetIPMask(offsetIPMask); }
             set { SetIPMask(offsetIPMask, value);}
        }

        public UInt16 OwnIPPort { 
            get { return GetWORD(offsetOwnIPPort); }
            set { SetWORD(offsetOwnIPPort, value); }
        }

        public IPAddress IPGateway {
             get { return GetIPAddress(offsetIPGateway); }
             set { SetIPAddress(offsetIPGateway, value);}
        }

        /// <summary>
        /// Valid range is 1 to 65. Writing anything else stores 0xFF, which reads back as -1, as
        /// does a stored 0; example: setting 70 stores 0xFF and the getter returns -1.
        /// </summary>
        public Int32 TcpKeepalive  {
            get { 
                Int32 l_Value = Data[offsetTcpKeepalive];
                if (l_Value < 1) return -1;
                if (l_Value > 65) return -1;
                return l_Value; 
            }
            set { 
                if (value < 1) {
                    Data[offsetTcpKeepalive] = 0xFF;
                    return;
                }
                if (value > 65) {
                    Data[offsetTcpKeepalive] = 0xFF;
                    return;
                }
                Data[offsetTcpKeepalive] = (Byte)value; 
            }
        }

        /// <summary>
        /// Range is 0 to 12 (0x0C). A byte can't be negative, so only values above 12 are replaced,
        /// on both read and write, by code 9.
        /// </summary>
        public Int32 LineSpeed { 
            get { 
                Int32 l_Value = (Int32)Data[XPortRecord00.offsetLineSpeed];
                if (l_Value < 0) return defaultLineSpeed;
                if (l_Value > 0x0C) return defaultLineSpeed;
                return l_Value; 
            }
            set {
                if (value < 0) {
                    Data[XPortRecord00.offsetLineSpeed] = defaultLineSpeed;
                    return;
                }
                if (value > 0x0C) {
                    Data[XPortRecord00.offsetLineSpeed] = defaultLineSpeed;
                    return;
                }
                
                Data[XPortRecord00.offsetLineSpeed] = (Byte)value;
            }
        }

        /// <summary>
        /// Fixed 8-byte ASCII field at 0x70: longer names are cut to 8 bytes and shorter ones
        /// padded with 0x00, and the getter returns all 8 bytes including that padding. Example:
        /// "12AB05" is stored as six characters plus two zero bytes.
        /// </summary>
        public String DHCPName {
            get {
                Byte[] lTemp = new Byte[constSizeOfDHCPName];

                // --- copy Data
                for (Int32 lI = 0; lI < lTemp.Length; lI++)
                    lTemp[lI] = Data[offsetDHCPName + lI];

                return ASCIIEncoding.ASCII.GetString(lTemp);
            }
            set {
                // --- get Bytes
                Byte[] l_NewName = System.Text.Encoding.ASCII.GetBytes(value);

                // --- copy Data
                for (Int32 lI = 0; lI < constSizeOfDHCPName; lI++) {
                    if (lI < l_NewName.Length) {
                        Data[offsetDHCPName + lI] = l_NewName[lI];
                    }
                    else {
                        Data[offsetDHCPName + lI] = 0x00;
                    }
                }
            }
        }

        /// <summary>
        /// Clears the address bytes while keeping bits 0..2 of byte 2, so IPManuell reads false
        /// afterwards and the mode flags keep their values.
        /// </summary>
        private void MakeManuell() {
            Data[0x00] = 0x00;                // IP Addr
            Data[0x01] = 0x00;
            Data[0x02] &= 0x07;
            Data[0x03] = 0x00;
        }

        /// <summary>
        /// Erstellen eines DHCP-Hostnamens aus den MAC-Bytes 3..5.
        /// </summary>
        /// <param name="_MAC">Die zu verwendende MAC</param>
        /// <returns>s.a.</returns>
        public static String DHCPNameFromMAC(ETTMAC _MAC) {
            // Formats the last three MAC bytes as six upper-case hex digits; example: bytes 0x12,
            // 0xAB, 0x05 give "12AB05", which fits the 8-byte DHCPName field.
            return String.Format("{0:X2}{1:X2}{2:X2}", _MAC.Value[3], _MAC.Value[4], _MAC.Value[5]);
        }

        public void SetDefault(ETTMAC _MAC) {

            // A fresh zeroed array leaves the address empty and all flag bits clear, so DHCP,
            // AutoIP and BootP read true after SetDefault.
            Data = new Byte[cbData];
             
            TcpKeepalive = XPortRecord00.defaultTcpKeepalive;
            LineSpeed = XPortRecord00.defaultLineSpeed;

            DHCPName = XPortRecord00.DHCPNameFromMAC(_MAC);
        }

        public XPortRecord00()
            : base() 
        {
            // Set before SetDefault, which sizes Data by cbData.
            m_cbData = XPortRecord00.RecordSize;
            SetDefault(new ETTMAC());
        }

        public XPortRecord00(ETTMAC _MAC)
            : base() {
            m_cbData = XPortRecord00.RecordSize;
            SetDefault(_MAC);
        }
    }
}
