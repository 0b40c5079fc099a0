using System;
using System.Collections.Generic;
using System.Linq;

namespace WelraTia.Albezo.Common
{
    /// <summary>
    /// Regular puts the most significant byte first. Reverse keeps BitConverter's order, which is
    /// least significant first on little-endian hosts.
    /// </summary>
    public enum ByteOrder
    {
        Regular = 0,
        Reverse = 1
    };

    public class TypeConvert
    {

        /// <summary>
        /// Example: 1025 (0x401) gives 00 00 04 01 in Regular order and 01 04 00 00 in Reverse.
        /// Negative values keep their two's-complement bytes.
        /// </summary>
        public static byte[] Int32To4ByteArray(int input, ByteOrder order)
        {
            var retVal32 = new byte[4];
            var retVal8 = new byte[4];
            Array.Copy(BitConverter.GetBytes(input), retVal8, 4);
            if (order != ByteOrder.Reverse)
                Array.Reverse(retVal8);
            return retVal8;
        }

        public static byte[] Int32To3ByteArray(int input, ByteOrder order)
        {
            var retVal32 = new byte[4];
            var retVal8 = new byte[3];
            retVal32 = BitConverter.GetBytes(input);
            // Index 3 is the top byte only on a little-endian host. Values from 0 to 16777215
            // pass; larger and negative values return null.
            if (retVal32[3] != 0x00) //Big endian
            {
                return null;
            }
            Array.Copy(retVal32, retVal8, 3);
            if (order != ByteOrder.Reverse)
                Array.Reverse(retVal8);
            return retVal8;
        }

        public static List<byte> Int32To3ByteList(int input, ByteOrder order)
        {
            // Out-of-range input makes the array null, and ToList then throws
            // ArgumentNullException.
            return Int32To3ByteArray(input, order).ToList();
        }

        public static byte[] Int32To2ByteArray(int input, ByteOrder order)
        {
            var retVal32 = new byte[4];

            var retVal8 = new byte[2];
            retVal32 = BitConverter.GetBytes(input);
            // Only values from 0 to 65535 pass. Example: 1025 gives 04 01 in Regular order.
            if (retVal32[2] != 0x00 || retVal32[3] != 0x00) //Big endian
            {
                return null;
            }
            Array.Copy(retVal32, retVal8, 2);
            if (order != ByteOrder.Reverse)
                Array.Reverse(retVal8);
            return retVal8;
        }

        public static List<byte> Int32To2ByteList(int input, ByteOrder order)
        {
            // Out-of-range input throws here instead of returning null.
            return Int32To2ByteArray(input, order).ToList();
        }
        
        public static byte Int32ToByte(int input)
        {
            var retVal32 = new byte[4];
            retVal32 = BitConverter.GetBytes(input);
            // Only values from 0 to 255 pass. A negative value has nonzero upper bytes and throws.
            if (retVal32[1] != 0x00 || retVal32[2] != 0x00 || retVal32[3] != 0x00)
            {
                throw new GeneralCommonException("Int32ToByte convertion failed.");
            }
            return retVal32[0];
        }
        
        public static byte[] Uint32To3ByteArray(uint input, ByteOrder order)
        {
            var retVal32 = new byte[4];
            var retVal8 = new byte[3];
            retVal32 = BitConverter.GetBytes(input);
            // The same 0 to 16777215 limit as the signed version applies, without the negative
            // case.
            if (retVal32[3] != 0x00) //Big endian
            {
                return null;
            }
            Array.Copy(retVal32, retVal8, 3);
            if (order != ByteOrder.Reverse)
                Array.Reverse(retVal8);
            return retVal8;
        }

        public static List<byte> Uint32To3ByteList(uint input, ByteOrder order)
        {
            return Uint32To3ByteArray(input, order).ToList();
        }

        //'https://de.wikibooks.org/wiki/C-Programmierung:_Aufz%C3%A4hlungstypen
        //In Big-endian-Byteordnung werden mehrere Bytes beginnend vom signifikantesten hinein gespeichert.
        //Bei einer Zahl bedeutet das, dass bei einer Betrachtung dieser Zahl die sichtbare Reihenfolge der
        //Bytes so ablesbar ist, wie sie in der Zahl stehen. Besonders bei Zahlendarstellungen wird diese 
        //Bytereihenfolge verwendet. Wenn wir die Zahl 1025d (Zehnersystem) in hexadezimale Werte aufteilen, 
        //erhalten wir 401h. 
        //Stellen wir das nun als Big-endian-Byteordnung dar, so ergibt sich die Folge 04, 01.
        //In Byte-mixed-endian-Byteordnung folgen die Bytes auf das Komma, mit dem die Zahl gekennzeichnet wird. 
        //Wir können aber auch 00, 04, 01 darstellen um die gleiche Zahl zu erhalten.

        //Vorteil:
        //1.Man kann Zahlen mit beliebig langen Bytefolgen besser ausdrücken.

        //Little-endian
        //In Littleendian-Byteordnung werden mehrere Bytes in den Speicher beginnend mit
        //dem wenigsten signifikanten hinein gespeichert. Das heißt, würde man die Bytes 
        //wie gespeichert darstellen, dann würden die Bytes in umgekehrter Folge stehen.
        public static byte[] UInt16To2ByteArray(UInt16 input, ByteOrder order)
        {
            // Every UInt16 fits, so there is no null path. The array allocated above is replaced
            // by BitConverter's.
            var retVal8 = new byte[2];
            retVal8 = BitConverter.GetBytes(input);
            if (order != ByteOrder.Reverse)
                Array.Reverse(retVal8);
            return retVal8;
        }

        public static List<byte> UInt16To2ByteList(UInt16 input, ByteOrder order)
        {
            return UInt16To2ByteArray(input, order).ToList();
        }
    }
}
