/*
 * Holds a four-part version number (major, minor, revision and build) as integer XML attributes,
 * all zero by default. Every field is a value type, so its copy constructor and Clone give
 * independent copies. The ETS and designer metadata sections both use it.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace WelraTia.Ett.EtsConnector
{
    [ComVisible(false)]
    public class LkVersionInfo : ICloneable
    {
        [XmlAttribute()]
        public Int32 Major;

        [XmlAttribute()]
        public Int32 Minor;

        [XmlAttribute()]
        public Int32 Revision;

        [XmlAttribute()]
        public Int32 Build;

        public LkVersionInfo()
        {
            Major = 0;
            Minor = 0;
            Revision = 0;
            Build = 0;
        }

        public LkVersionInfo(LkVersionInfo _versionInfo)
        {
            Major = _versionInfo.Major;
            Minor = _versionInfo.Minor;
            Revision = _versionInfo.Revision;
            Build = _versionInfo.Build;
        }

        public Object Clone()
        {
            return this.MemberwiseClone();
        }

        ~LkVersionInfo()
        {
        }
    }
}
