/*
 * Converts between strings, UTF-8 bytes and streams, and checks or repairs host names made of
 * ASCII letters, digits and hyphens. CheckName accepts a name of at most 63 such characters that
 * neither starts nor ends with a hyphen. CleanName truncates, replaces and trims a name until it
 * passes the same border test, and falls back to a fixed name when nothing is left.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.IO;

namespace WelraTia.Albezo.Common
{
    public class StringUtil
    {
        /// <summary>
        /// Methode zur Konvertierung eines Strings in ein Bytearray
        /// </summary>
        /// <param name="str">(string) zu konvertierende Zeichenfolge</param>
        /// <returns>(byte[]) konvertiertes Bytearray</returns>
        public static byte[] StringToByteArray(string str)
        {
            var encoding = new System.Text.UTF8Encoding();
            return encoding.GetBytes(str);
        }

        /// <summary>
        /// Methode zur Konvertierung eines Bytearrays in einen String
        /// </summary>
        /// <param name="arr">(byte[]) zu konvertierendes Bytearray</param>
        /// <returns>(string) konvertierte Zeichenfolge</returns>
        public static string ByteArrayToString(byte[] arr)
        {
            var encoding = new System.Text.UTF8Encoding();
            return encoding.GetString(arr);
        }

        public static string MemorySteamToString(System.IO.MemoryStream ms)
        {
            // Rewinds so the whole stream is read regardless of earlier writes; the reader is not
            // disposed, so the stream stays open.
            ms.Position = 0;
            var sr = new System.IO.StreamReader(ms);
            return sr.ReadToEnd();
        }


        public static string StreamToString(Stream stream)
        {
            stream.Position = 0;
            // Disposing the reader also closes the stream, so the caller cannot use it after this
            // returns.
            using (var reader = new StreamReader(stream, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        public static Stream GenerateStreamFromString(string s)
        {
            var stream = new MemoryStream();
            // The writer is flushed but not disposed, because disposing it would close the stream
            // being returned; rewinding lets readers start at the first byte.
            var writer = new StreamWriter(stream);
            writer.Write(s);
            writer.Flush();
            stream.Position = 0;
            return stream;
        }

        private static bool IsValidDHCPChar(char _c)
        {
            var loweralpha = (_c >= 'a') && (_c <= 'z');
            var upperalpha = (_c >= 'A') && (_c <= 'Z');
            var numeric = (_c >= '0') && (_c <= '9');
            var others = ((_c == '-'));
            return loweralpha || upperalpha || numeric || others;

        }

        public static bool CheckBorders(string text)
        {
            var retval = !(text.StartsWith("-") || text.EndsWith("-"));
            return retval;
        }

        public static bool CheckName(string text)
        {
            var result = true;
            var newt = text;
            // Length is tested before the empty check, so a null text throws here, while an empty
            // text returns true.
            if (newt.Length > 63)
            {
                return false;
            }
            if (!string.IsNullOrEmpty(newt))
            {
                for (var i = 0; i < newt.Length; i++)
                {
                    if (!IsValidDHCPChar(Convert.ToChar(newt.Substring(i, 1))))
                    {
                        result = false;
                    }
                }
                result = CheckBorders(newt) && result;
            }
            return result;
        }
        public static string CleanName(string s)
        {
            if (s.Length > 63)
                s = s.Remove(63);

            var b = new StringBuilder();
            if (CheckName(s) == false)
            {
                for (var i = 0; i < s.Length; i++)
                {
                    var ch = Convert.ToChar(s.Substring(i, 1));
                    if (IsValidDHCPChar(ch))
                        b.Append(ch);
                    else
                        b.Append("-");
                }

            }
            else
            {
                b.Append(s);
            }
            // Strips hyphens from both ends until none remain there; for "my_gate!" the loop above
            // gives "my-gate-" and this step leaves "my-gate".
            while (!CheckBorders(b.ToString()))
            {
                if (b.ToString().StartsWith("-"))
                    b.Remove(0, 1);
                if (b.ToString().EndsWith("-"))
                    b.Remove(b.Length - 1, 1);
            }
            // A name that was empty, or made only of invalid characters and hyphens, ends up empty
            // and is replaced by the fixed default.
            if (b.ToString().Length == 0)
                return "DMX-Gate4";
            return b.ToString();
        }
    }
}
