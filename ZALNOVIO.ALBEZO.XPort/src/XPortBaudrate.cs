using System;

namespace ZALNOVIO.ALBEZO.XPort {
    /// <summary>
    /// XPort Baudrate.
    /// </summary>
    public class XPortBaudrate {

        /// <summary>
        /// This table is in ascending rate order and does not follow the code numbering used by
        /// ToString and Parse, so its index is not a baud rate code.
        /// </summary>
        private static Int32[] Values = new Int32[] { 300, 600, 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200, 230400, 460800, 921600 };

        private Byte m_Value;
        /// <summary>
        /// Code 8 maps to 115200 in ToString.
        /// </summary>
        private readonly Byte constDefaut = 8;
        
        /// <summary>
        /// Initialisiert die Standard-Baudrate.
        /// </summary>
        public XPortBaudrate() {
            Value = constDefaut;
        }

        /// <summary>
        /// Ruft die Baudrate-Codewert ab oder legt diesen fest.
        /// </summary>
        public Byte Value {
            get {
                return m_Value;
            }
            set {
                // A Byte is never negative, so this branch cannot run; only the upper bound check
                // has an effect.
                if (value < 0) {
                    m_Value = constDefaut;
                    return;
                }
                // Any code above 12 falls back to the default code 8 instead of being stored, so
                // Value always stays within 0..12.
                if (value > 12) {
                    m_Value = constDefaut;
                    return;
                }
                m_Value = value;
            }
        }

        /// <summary>
        /// Liefert die Baudrate zum Codewert.
        /// </summary>
        /// <returns><see cref="String"/>-Objekt der die Baudrate</returns>
        public override string ToString() {
            return ToString((Int32)m_Value);
        }

        /// <summary>
        /// Bestimt die Baudrate am Codewert und übergeabt diese in einem <see cref="String"/>-Objekt.
        /// </summary>
        /// <param name="Value">Baudrate-Codewert 0..12</param>
        /// <returns><see cref="String"/>-Objekt der Codewert</returns>
        public static String ToString(Int32 Value) {
            // The codes are not in rate order: 0..7 run downward from 38400 to 300, and 8..12
            // cover the higher rates.
            switch (Value) {
                case 0: return "38400";
                case 1: return "19200";
                case 2: return "9600";
                case 3: return "4800";
                case 4: return "2400";
                case 5: return "1200";
                case 6: return "600";
                case 7: return "300";
                case 8: return "115200";
                case 9: return "57600";
                case 10: return "230400";
                case 11: return "460800";
                case 12: return "921600";
                // A code outside 0..12 gives "???" rather than throwing an exception.
                default: return "???";
            }
        }

        /// <summary>
        /// Bestimt die Baudrate anhand eines Textes (Baudrate).
        /// </summary>
        /// <param name="sValue">Baudrate als <see cref="String"/>-Objekt</param>
        /// <returns>Codewert der Baudrate</returns>
        public static Int32 Parse(String sValue) {
            // Parse is the inverse of ToString for the thirteen listed strings. Matching is exact,
            // so "57600 " or "57.600" does not match.
            switch (sValue) {
                case "300": return 7;
                case "600": return 6;
                case "1200": return 5;
                case "2400": return 4;
                case "4800": return 3;
                case "9600": return 2;
                case "19200": return 1;
                case "38400": return 0;
                case "57600": return 9;
                case "115200": return 8;
                case "230400": return 10;
                case "460800": return 11;
                case "921600": return 12;
                // Unknown text, including null, returns code 9 (57600), not the class default of
                // 8.
                default: return 9;      // X3 - Baudrate: 57600
            }
        }
    }
}
