/*
 * Byte-array helpers: one drops trailing zero bytes, the other compares two arrays by length and
 * then element by element.
 */
namespace WelraTia.Albezo.Common
{
    public class ByteUtil
    {
        public static byte[] TrimArray(byte[] inArray)
        {
            int j = inArray.Length - 1;
            // Walks back past trailing zeros, so {1,0,2,0,0} keeps {1,0,2}; an all-zero or empty
            // array gives an empty one.
            for (; j >= 0 && inArray[j] == 0; j--);
            byte[] temp = new byte[j + 1];
            System.Array.Copy(inArray, temp, j + 1);
            return temp;
        }

        public static bool ByteArrayCompare(byte[] a1, byte[] a2)
        {
            if (a1.Length != a2.Length)
            {
                return false;
            }

            for (var i = 0; i < a1.Length; i++)
            {
                if (a1[i] != a2[i])
                {
                    return false;
                }
            }

            return true;
        }
    }
}
