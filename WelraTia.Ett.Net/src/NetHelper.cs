/*
 * Static helpers for local IPv4 addressing: one looks up the machine's own IPv4 address through
 * DNS, the other turns a CIDR prefix length into the four decimal octets of its subnet mask, going
 * through a binary string and a per-octet text conversion.
 */
using System;
using System.Net;
using ZALNOVIO.ALBEZO.Core.Logging;
using System.Net.Sockets;
using System.Net.NetworkInformation;

namespace WelraTia.Ett.Net
{
    public class NetHelper
    {
        /// <summary>
        /// Resolves the local host name and returns the first IPv4 entry as text; IPv6 entries are
        /// skipped, and "?" comes back when no IPv4 address is listed.
        /// </summary>
        public static String IpAddress()
        {
            IPHostEntry host;
            string localIP = "?";
            host = Dns.GetHostEntry(Dns.GetHostName());
            foreach (IPAddress ip in host.AddressList)
            {
                if (ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                {
                    localIP = ip.ToString();
                    break;
                }
            }
            return localIP;
        }


        /// <summary>
        /// Shifts a run of cidr one-bits to the top of 32 bits, e.g. cidr 24 gives 0xFFFFFF00,
        /// whose binary string splits into 11111111, 11111111, 11111111, 00000000 and yields {255,
        /// 255, 255, 0}; cidr must be 1 to 32 so the top bit is set and all 32 digits exist for the
        /// four 8-character substrings.
        /// </summary>
        public static int[] CidrToMask(int cidr)
        {
            int[] result = new int[4];
            uint last = 0;
            uint submask = 0;

            submask = (uint)(Math.Pow(2, cidr) - 1);

            last = Convert.ToUInt32(32 - cidr);

            uint mask = Convert.ToUInt32(submask << (int)last);
            string bStr = Convert.ToString(mask, 2);
            for (int i = 0; i < result.Length; i++)
            {
                string buffer = bStr.Substring(i * 8, 8);
                // int.Parse reads the eight binary digits as a decimal number, which is then
                // re-read in base 2: "11110000" becomes 11110000 and then 240.
                result[i] = ConvertFromBaseToBase(int.Parse(buffer), 2, 10);
            }
            return result;
        }


        /// <summary>
        /// Converts through text: the decimal digits of number are parsed in fromBase and printed
        /// in toBase, so they must be valid digits of fromBase and the output must fit an int.
        /// </summary>
        static int ConvertFromBaseToBase(int number, int fromBase, int toBase)
        {
            String toid = Convert.ToString(Convert.ToInt32(number.ToString(), fromBase), toBase);
            return int.Parse(toid);

        }

    }
}
