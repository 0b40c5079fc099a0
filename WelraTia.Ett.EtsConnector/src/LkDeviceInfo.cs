/*
 * Holds a device's name, description and physical address as three string XML attributes, empty by
 * default. Because every field is a string, the copy constructor and Clone give copies whose
 * fields can be reassigned without affecting the source.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace WelraTia.Ett.EtsConnector
{
    [ComVisible(false)]
    public class LkDeviceInfo : ICloneable
    {
        [XmlAttribute()]
        public String Name;

        [XmlAttribute()]
        public String Description;

        [XmlAttribute()]
        public String PhysAddress;

        public LkDeviceInfo()
        {
            Name = "";
            Description = "";
            PhysAddress = "";
        }

        public LkDeviceInfo(LkDeviceInfo _deviceInfo)
        {
            Name = _deviceInfo.Name;
            Description = _deviceInfo.Description;
            PhysAddress = _deviceInfo.PhysAddress;
        }

        public Object Clone()
        {
            return this.MemberwiseClone();
        }

        ~LkDeviceInfo()
        {
        }
    }
}
