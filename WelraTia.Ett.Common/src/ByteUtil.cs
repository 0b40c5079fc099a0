/*
 * Trims trailing zero bytes off an array and compares two arrays by length and then element by
 * element.
 */
using System;

namespace WelraTia.Ett.Common
{
    public class ByteUtil
    {

        public static byte[] TrimArray(byte[] inArray)
        {
            int x = inArray.Length - 1;

            while (x >= 0 && inArray[x] == 0)
            { x--; }

            // If every byte is zero, x ends at -1 and an empty array is returned; {1,0,2,0,0}
            // gives {1,0,2}, keeping inner zeros.
            byte[] outArray = new byte[x + 1];

            Array.Copy(inArray, outArray, x + 1);

            return outArray;
        }

        public static bool ByteArrayCompare(byte[] a1, byte[] a2)
        {
            if (a1.Length != a2.Length)
                return false;

            for (int i = 0; i < a1.Length; i++)
                if (a1[i] != a2[i])
                    return false;

            return true;
        }

   
    }
}
