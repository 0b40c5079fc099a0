/*
 * Holds a host's IP address, name and port as XML attributes, with empty strings and port 0 by
 * default. All fields are strings or integers, so the copy constructor and Clone give independent
 * copies.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace WelraTia.Ett.EtsConnector
{
    [ComVisible(false)]
    public class LkHostInfo : ICloneable
    {
        [XmlAttribute()]
        public String IPAddress;

        [XmlAttribute()]
        public String Name;

        [XmlAttribute()]
        public Int32 Port;

        public LkHostInfo()
        {
            IPAddress = "";
            Name = "";
            Port = 0;
        }

        public LkHostInfo(LkHostInfo _hostInfo)
        {
            IPAddress = _hostInfo.IPAddress;
            Name = _hostInfo.Name;
            Port = _hostInfo.Port;
        }

        public Object Clone()
        {
            return this.MemberwiseClone();
        }

        ~LkHostInfo()
        {
        }
    }
}
