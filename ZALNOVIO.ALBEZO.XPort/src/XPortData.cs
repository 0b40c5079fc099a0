/*
 * Describes one XPort device by product, version, IP address and MAC, all kept as strings. It
 * supports binary serialization through ISerializable: GetObjectData writes four named entries and
 * the serialization constructor reads the same names back. Clear fills in placeholder values,
 * including IPAddress.Any for the address and the Default members of the MAC, version and product
 * types. CompareTo orders instances by IP address byte by byte, so sorted lists follow numeric
 * address order rather than text order.
 */
using System;

using System.Net;

using System.Runtime.Serialization;

using ZALNOVIO.ALBEZO.Net;

using ZALNOVIO.ALBEZO.XPort.Lantronix;

namespace ZALNOVIO.ALBEZO.XPort
{
    [Serializable]
    public class XPortData : IComparable, ISerializable
    {
        private string m_Product;
        public string Product
        {
            get { return m_Product; }
            set { m_Product = value; }
        }

        private string m_Version;
        public string Version
        {
            get { return m_Version; }
            set { m_Version = value; }
        }

        private string m_IPAddr;
        public string IPAddr
        {
            get { return m_IPAddr; }
            set { m_IPAddr = value; }
        }

        private string m_MAC;
        public string MAC
        {
            get { return m_MAC; }
            set { m_MAC = value; }
        }

        public XPortData() : base()
        {
            Clear();
        }

        /// <summary>
        /// The entry names must match those written in GetObjectData exactly, or GetValue throws a
        /// SerializationException.
        /// </summary>
        public XPortData(SerializationInfo info, StreamingContext ctxt) : base()
        {
            this.m_IPAddr   = (string)info.GetValue("IPAddr", typeof(string));
            this.m_MAC      = (string)info.GetValue("MAC", typeof(string));
            this.m_Version  = (string)info.GetValue("Version", typeof(string));
            this.m_Product  = (string)info.GetValue("Product", typeof(string));
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("IPAddr", this.m_IPAddr);
            info.AddValue("MAC"   , this.m_MAC);
            info.AddValue("Version", this.m_Version);
            info.AddValue("Product", this.m_Product);
       }

        public override string ToString()
        {
            // An example result is the MAC text, then " - ", then the dotted address.
            return (m_MAC + " - " + m_IPAddr);
        }

        public void Clear()
        {
            m_IPAddr    = IPAddress.Any.ToString();
            m_MAC       = ETTMAC.Default.ToString();
            m_Version   = LtxVersion.Default.ToString();
            m_Product   = LtxProduct.Default.ToString();
        }

        public int CompareTo(object obj)
        {
            XPortData oLs = obj as XPortData;
            // Any argument that is not an XPortData, null included, throws here before any address
            // is parsed.
            if (!(obj is XPortData))
            {
                Exception x = new Exception("not from Type 'XPortData'");
                throw x;
            }

            // Both address strings must parse as IP addresses, or IPAddress.Parse throws a
            // FormatException.
            IPAddress ipAddr4Self   = IPAddress.Parse(this.IPAddr);
            IPAddress ipAddr4Other  = IPAddress.Parse(oLs.IPAddr);

            Byte[] b1 = ipAddr4Self.GetAddressBytes();
            Byte[] b2 = ipAddr4Other.GetAddressBytes();

            int result = 0;

            // IP-Address has 4 Byte
            for (int i = 0; i < b1.Length; i++)
            {
                Byte byt = b1[i];
                int other = b2[i];

		        result = byt - other;
                
                if (result != 0)
                {
                    break;
                }
            }

            return result;
        }
    }
}
