/*
 * Holds an AES key length as a KeyLengthAES value and exposes it in bytes and in bits, InBit being
 * eight times the enum's numeric value.
 */
using System;

namespace ZALNOVIO.ALBEZO.XPort {
    public class XPortItemAES {
        public KeyLengthAES Length;

        public Int32 InBit {
            get {
                return (Int32)Length * 8;
            }
        }

        public Int32 InByte {
            get {
                return (Int32)Length;
            }
        }

        public XPortItemAES(KeyLengthAES _Length) {
            Length = _Length;
        }

        /// <summary>
        /// Maps a raw byte code to a length: 0, 2, 3, 4, 16, 24 and 32 are recognized, and any
        /// other byte falls back to Bits0.
        /// </summary>
        public XPortItemAES(Byte _Value) {
            switch (_Value) {
                case 0: Length = KeyLengthAES.Bits0; break;
                case 2: Length = KeyLengthAES.Bits16; break;
                case 3: Length = KeyLengthAES.Bits24; break;
                case 4: Length = KeyLengthAES.Bits32; break;
                case 16: Length = KeyLengthAES.Bits128; break;
                case 24: Length = KeyLengthAES.Bits192; break;
                case 32: Length = KeyLengthAES.Bits256; break;
                default: Length = KeyLengthAES.Bits0; break;
            }
        }

        public override string ToString() {
            return String.Format("{0} Bit = {1} Byte", InBit, InByte);
        }
    }
}
