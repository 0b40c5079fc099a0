/*
 * Converts between strings, UTF-8 byte arrays and streams, and checks or repairs host names made
 * of letters, digits and hyphens. CheckName accepts at most 63 characters, all passing
 * IsValidDHCPChar, with no hyphen at either end as tested by CheckBorders. CleanName cuts the name
 * to 63 characters, turns every other character into a hyphen, strips hyphens from both ends and
 * returns a fixed default name if nothing is left.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace WelraTia.Ett.Common
{
    public class StringUtil
    {

        /// <summary>
        /// Kodiert einen String als ByteArray
        /// </summary>
        public static byte[] StringToByteArray(string str)
        {
            System.Text.UTF8Encoding _encode = new System.Text.UTF8Encoding();
            return _encode.GetBytes(str);
        }

        /// <summary>
        /// Dekodiert einen String aus einem ByteArray
        /// </summary>
        public static string ByteArrayToString(byte[] arr)
        {
            System.Text.UTF8Encoding _encode = new System.Text.UTF8Encoding();
            return _encode.GetString(arr);
        }


        //Convert stream to string
        public static string MemorySteamToString(MemoryStream ms)
        {
            // Rewinding makes the whole stream readable wherever the last write left it; the
            // reader is not disposed, so ms stays open.
            ms.Position = 0;
            StreamReader reader = new StreamReader(ms);
            return reader.ReadToEnd();
        }

        public static string StreamToString(Stream stream)
        {
            stream.Position = 0;
            // Disposing the reader also closes the passed stream, so callers cannot use it
            // afterwards.
            using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        //Convert string to stream
        public static Stream GenerateStreamFromString(string s)
        {
            MemoryStream stream = new MemoryStream();
            StreamWriter writer = new StreamWriter(stream);
            writer.Write(s);
            // Flush moves the writer's buffered text into the stream; the writer is left
            // undisposed because disposing it would close the stream being returned.
            writer.Flush();
            stream.Position = 0;
            return stream;
        }

        private static bool IsValidDHCPChar(char _c)
        {
            // Only ASCII ranges count, so accented letters or underscores are rejected.
            bool _bIsSmallLatter = _c >= 'a' && _c <= 'z';	// kleiner Buchstabe
            bool _bIsCapLatter = _c >= 'A' && _c <= 'Z';	// großer Buchstabe
            bool _bIsNumeric = _c >= '0' && _c <= '9';		// Ziffer
            bool _bIsMinus = _c == '-';

            return _bIsSmallLatter || _bIsCapLatter || _bIsNumeric || _bIsMinus;
        }

        public static bool CheckBorders(string text)
        {
            // prüft, dass das erste und letzte Zeichen kein Minus ist
            return (!text.StartsWith("-") && !text.EndsWith("-"));
        }

        public static bool CheckName(string text)
        {
            bool result = true;

            String m_Name = text;

            // An empty string skips both checks below and counts as valid.
            if(m_Name.Length > 63)
                return false;

            if (!String.IsNullOrEmpty(m_Name))
            {
                for (int i = 0; i < m_Name.Length; i++)
                {
                    char myChar = Convert.ToChar(m_Name.Substring(i, 1));
                    // The loop keeps going after a bad character; result only ever turns false.
                    if (!IsValidDHCPChar(myChar))
                        result = false;
                }

                result = CheckBorders(m_Name) && result;
            }

            return result;
        }

        public static string CleanName(string s)
        {
            // Cutting first means the length limit in CheckName can no longer fail.
            if (s.Length > 63)
                s = s.Remove(63);
            StringBuilder sb = new StringBuilder();

            // Each invalid character becomes a hyphen, e.g. "-my name!" turns into "-my-name-".
            if (!CheckName(s))
            {
                for (int i = 0; i < s.Length; i++)
                {
                    char myChar = Convert.ToChar(s.Substring(i, 1));
                    if (IsValidDHCPChar(myChar))
                    {
                        sb.Append(myChar);
                    }
                    else
                    {
                        sb.Append("-");
                    }
                }
            }
            else
            {
                sb.Append(s);
            }

            // Remove leading or tailing dash
            while (!CheckBorders(sb.ToString()))
            {
                if(sb.ToString().StartsWith("-"))
                    sb.Remove(0, 1);
                if (sb.ToString().EndsWith("-"))
                    sb.Remove(sb.Length - 1, 1);   
            }

            // An empty result, e.g. from an empty or all-hyphen input, is replaced by the fixed
            // default name.
            if (sb.ToString().Length == 0)
                return "DMX-Gate3";
            else
                return sb.ToString();
        }
    }
}
