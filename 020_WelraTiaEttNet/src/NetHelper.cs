using System;
using System.Net;
using System.Net.Sockets;

namespace WelraTia.Ett.Net
{
    public class NetHelper
    {
        /// <summary>
        /// Ermittelt die IP Adresse des Computers an dem die Anwendung aufgerufen wird
        /// </summary>
        public static string IpAddress()
        {
            // Stays "?" when the host has no IPv4 address.
            string localIP = "?";
            IPHostEntry host;
            host = Dns.GetHostEntry(Dns.GetHostName());
            // Takes the first IPv4 address in DNS order; IPv6 entries are skipped.
            foreach (IPAddress ip in host.AddressList)
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    localIP = ip.ToString();
                    break;
                }
            }
            return localIP;
        }

        /// <summary>
        /// Returns the four mask octets, for example 24 gives 255,255,255,0.
        /// </summary>
        public static int[] CidrToMask(int cidr)
        {
            int[] netmaskOut = new int[4];
            uint shiftLeftBitCount = 0;
            //Math.Pow(2, cidr) -1 ergibt einen Binärwert, der dem CIDR Wert entspricht
            //also bei 24 111111111111111111110000000000 (auf 32 Bit aufgefüllt, der Wert ist hier aber eigentlich rev! ( muss wegen darstellung spieglin werden)) 
            uint netmask = (uint)(System.Math.Pow(2, cidr) - 1);
            //Shifting wird gebraucht, um alle noch offene Stellen mit 0 auzufüllen

            //Die zu verschiebenen Bitstellen ermitteln
            shiftLeftBitCount = Convert.ToUInt32(32 - cidr);
            //Shiftet das Bit auf der linken Seite weg (durch x<< Zahl) und wandelt das ganze wieder in ein string um
            string bit = Convert.ToString((UInt32)((netmask) << (int)shiftLeftBitCount), 2);

            //So weit dürfte alles klar sein. iN EIGENSCHaFT zu ipToMask muss hier von rechts nach links geschrieben werden!
            //Um unnnötige Extra-Funktionen zu verhindern, ist das ganze auch anders hinzubekommen!
            for (int i = 0; i < netmaskOut.Length; i++)
            {

                //Abschneiden des Strings in 8 Bit Stücke!
                //Durch i * 8 wird gesagt, dass es von links rechts 8 Bit oder ein byte breit geschnitten wird. 
                //Am Ende sollte immer die Subnetzmaske dabei 255.255.255.0 sein. 
                //Würde man Shift.Right verwenden geht das ganze andersherum!
                string temp = bit.Substring(i * 8, 8);

                //So weit waren wir ja auch schon! Schone alles richtig im String stehen. Also 1ten Byte 255 oder 11111111
                //Wir müssen ja auch Bytes ausgeben
                netmaskOut[i] = ConvertFromBaseToBase(int.Parse(temp), 2, 10);
                //Binär ohne Leerzeichen in ein degitaler und Byte-Kompatiebler Wert umwandeln
            }


            return netmaskOut;
        }

        /// <summary>
        /// Expects number's decimal digits to be digits in fromBase. The result is read back with
        /// int.Parse, so toBase has to produce plain decimal digits.
        /// </summary>
        private static int ConvertFromBaseToBase(int number, int fromBase, int toBase)
        {
            return int.Parse(Convert.ToString(Convert.ToInt32(number.ToString(), fromBase), toBase));
        }
    }
}
