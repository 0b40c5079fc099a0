using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;

namespace WelraTia.Ett.Common
{
    /// <summary>
    /// ByteOrder determined for a bytearray of UINT32 converted to UINT24. In DMX
    /// we need a big endian format for the single bytes.
    /// </summary>
    public enum ByteOrder : int
    {
        /// <summary>
        /// No Reversing
        /// </summary>
        Regular = 0,
        /// <summary>
        /// reverses byte order
        /// </summary>
        Reverse = 1,
    }


    public class TypeConvert
    {
        #region UINT32 <> UINT24 casting

        /// <summary>
        /// Casts an INT32 to "network byte order" as a 4-byte array
        /// </summary>
        public static byte[] Int32To4ByteArray(Int32 input, ByteOrder order)
        {
            byte[] tmpBuffer = new byte[4];
            byte[] Int32Buffer = new byte[4];

            // BitConverter returns bytes in host order, which is little-endian on the x86
            // platforms this runs on. Regular order reverses them to big-endian, while Reverse
            // keeps them little-endian.
            tmpBuffer = BitConverter.GetBytes(input);

            // copy all 4 bytes from tmpBuffer to Int32Buffer
            Array.Copy(tmpBuffer, Int32Buffer, 4);


            if (order != ByteOrder.Reverse)
            {
                Array.Reverse(Int32Buffer);
            }

            return Int32Buffer;
        }

        /// <summary>
        /// Casts an INT32 to network byte order as a 3-byte array
        /// </summary>
        /// <returns>'null' if the input does not fit into 3 bytes.
        /// Otherwise 3 - byte Array in network byte order will be given'</returns>
        public static byte[] Int32To3ByteArray(Int32 input, ByteOrder order)
        {
            byte[] tmpBuffer = new byte[4];
            byte[] Int32Buffer = new byte[3];

            tmpBuffer = BitConverter.GetBytes(input);

            // The high byte must be zero. Negative numbers always fail here. Example: 0x010203
            // gives {1,2,3} with Regular order.
            if (tmpBuffer[3] != 0)
            { return null; }

            // copy the low 3 byte from tmpBuffer to Int32Buffer
            Array.Copy(tmpBuffer, Int32Buffer, 3);

            if (order != ByteOrder.Reverse)
            {
                Array.Reverse(Int32Buffer);
            }

            return Int32Buffer;
        }

        /// <summary>
        /// Casts an INT32 to network byte order as a 3-byte List
        /// </summary>
        /// <returns>a 3 - byte List in network byte order; throws if the input does not fit into 3 bytes</returns>
        public static List<byte> Int32To3ByteList(Int32 input, ByteOrder order)
        {
            // A null from the array method makes this constructor throw ArgumentNullException.
            return new List<byte>(Int32To3ByteArray(input, order));
        }


        /// <summary>
        /// Casts an INT32 to network byte order as a 2-byte array
        /// </summary>
        public static byte[] Int32To2ByteArray(Int32 input, ByteOrder order)
        {
            byte[] tmpBuffer = new byte[4];
            byte[] Int32Buffer = new byte[2];

            tmpBuffer = BitConverter.GetBytes(input);

            // Only values from 0 to 65535 fit. Anything else returns null.
            if (tmpBuffer[2] != 0 || tmpBuffer[3] != 0)
            {
                return null;
            }

            // copy the low 2 byte from tmpBuffer to Int32Buffer
            Array.Copy(tmpBuffer, Int32Buffer, 2);

            if (order != ByteOrder.Reverse)
            {
                Array.Reverse(Int32Buffer);
            }

            return Int32Buffer;
        }

        /// <summary>
        /// Casts an INT32 to network byte order as a 2-byte List
        /// </summary>
        public static List<byte> Int32To2ByteList(Int32 input, ByteOrder order)
        {
            // Throws ArgumentNullException when the value does not fit in 2 bytes.
            return new List<byte>(Int32To2ByteArray(input, order));
        }

        /// <summary>
        /// Casts an Int32 into a singel byte value.
        /// </summary>
        public static byte Int32ToByte(Int32 input)
        {
            byte[] tmpBuffer = new byte[4];

            tmpBuffer = BitConverter.GetBytes(input);

            // Only values from 0 to 255 pass. Negative numbers have non-zero high bytes and so
            // always throw.
            if (tmpBuffer[1] != 0 || tmpBuffer[2] != 0 || tmpBuffer[3] != 0)
            {
                throw new GeneralCommonException("Int32ToByte convertion failed.");
            }

            return tmpBuffer[0];
        }

        /// <summary>
        /// Casts an Uint32 to network byte order as a 3-byte array
        /// </summary>
        /// <returns>'null' if the input does not fit into 3 bytes.
        /// Otherwise 3 - byte Array in network byte order will be given'</returns>
        public static byte[] Uint32To3ByteArray(UInt32 input, ByteOrder order)
        {
            byte[] tmpBuffer = new byte[4];
            byte[] Int32Buffer = new byte[3];

            tmpBuffer = BitConverter.GetBytes(input);

            if (tmpBuffer[3] != 0)
            { return null; }

            // copy the low 3 byte from tmpBuffer to Int32Buffer
            Array.Copy(tmpBuffer, Int32Buffer, 3);

            if (order != ByteOrder.Reverse)
            {
                Array.Reverse(Int32Buffer);
            }

            return Int32Buffer;
        }

        /// <summary>
        /// Casts an Uint32 to network byte order as a 3-byte List
        /// </summary>
        /// <returns>a 3 - byte List in network byte order; throws if the input does not fit into 3 bytes</returns>
        public static List<byte> Uint32To3ByteList(UInt32 input, ByteOrder order)
        {
            return new List<byte>(Uint32To3ByteArray(input, order));
        }

        #endregion

        #region UINT16 <> UINT8 casting

        /// <summary>
        /// Casts an UINT16 to network byte order
        /// </summary>
        /// <param name="input">given ushort</param>
        /// <param name="order">Ordering of bytes</param>
        /// <returns>a realtive address in network byte order</returns>
        public static byte[] UInt16To2ByteArray(UInt16 input, ByteOrder order)
        {
            byte[] Uint16Buffer = new byte[2];

            // GetBytes returns a new array, so the array created just before it is thrown away.
            // Example: 0x1234 with Regular order gives {0x12,0x34}.
            Uint16Buffer = BitConverter.GetBytes(input);

            if (order != ByteOrder.Reverse)
            {
                Array.Reverse(Uint16Buffer);
            }

            return Uint16Buffer;
        }

        /// <summary>
        /// Casts an UINT16 to network byte order
        /// </summary>
        /// <param name="input">given ushort</param>
        /// <param name="order">Ordering of bytes</param>
        /// <returns>a realtive address in network byte order</returns>
        public static List<byte> UInt16To2ByteList(UInt16 input, ByteOrder order)
        {
            return new List<byte>(UInt16To2ByteArray(input, order));
        }

        #endregion
    }
}
