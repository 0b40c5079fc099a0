/*
 * Holds the network settings for an XPort device: which addressing modes are on, the IP address,
 * mask and gateway as strings, a DHCP host name, a telnet flag and the data port. The constructor
 * calls Clear, so every new instance starts from the static defaults, and Clear can later reset an
 * instance the same way.
 */
using System;


using ZALNOVIO.ALBEZO.XPort.Lantronix;

namespace ZALNOVIO.ALBEZO.XPort
{
    public class XPortConfig
    {
        public static readonly int      MaxLengthNameDHCP   = 15;

        public static readonly UInt16   DefaultIpDatenPort  = 10001;

        public static readonly string   DefaultNameDHCP     = "DMXGateway2";
        public static readonly string   DefaultIpAddr       = "192.168.178.2";
        public static readonly string   DefaultIpMask       = "255.255.255.0";
        public static readonly string   DefaultGateway      = "0.0.0.0";

        public bool     DHCP;
        public bool     AutoIP;
        public bool     BootP;
        public bool     IPFix;

        public string   IPAddr;
        public string   NetMask;
        public string   Gateway;

        private string  m_NameDHCP;
        public string NameDHCP
        {
            get 
            { 
                return m_NameDHCP; 
            }
            set
            {
                // Names longer than 15 characters are cut rather than rejected, so a 20-character
                // name keeps only its first 15.
                if (value.Length > MaxLengthNameDHCP)
                {
                    m_NameDHCP = value.Substring(0, MaxLengthNameDHCP);
                }
                else
                {
                    m_NameDHCP = value;
                }
            }
        }

        public bool     TelnetEnabled;

        public UInt16 PortDaten;

        public XPortConfig() 
        {
            Clear();
        }

        public void Clear()
        {
            this.DHCP       = true;
            this.AutoIP     = true;
            this.BootP      = true;
            // IPFix is true only when none of the three automatic modes is on, so with all three
            // set to true just above it becomes false; it is set only here and does not follow
            // later changes to those flags.
            this.IPFix      = !(DHCP | AutoIP | BootP);

            this.IPAddr     = DefaultIpAddr;
            this.NetMask    = DefaultIpMask;
            this.Gateway    = DefaultGateway;
            // This assignment goes through the property, so the default also passes the length
            // cap; "DMXGateway2" has 11 characters and is kept whole.
            this.NameDHCP   = DefaultNameDHCP;
            this.TelnetEnabled = false;
            this.PortDaten  = DefaultIpDatenPort;
        }
    }
}
