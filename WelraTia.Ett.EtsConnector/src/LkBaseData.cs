/*
 * Holds the identity and sync attributes of the metadata as XML attributes: the KNX manufacturer,
 * application number and version, a device ID string and a sync timestamp string. The
 * parameterless constructor sets fixed defaults, so a new record serializes with every attribute
 * present.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace WelraTia.Ett.EtsConnector
{
    [ComVisible(false)]
    public class LkBaseData : ICloneable
    {
        [XmlAttribute()]
        public Int32 KNXManufacturerID;

        [XmlAttribute()]
        public Int32 KNXAppNumber;

        [XmlAttribute()]
        public String UnaryDeviceID;

        [XmlAttribute()]
        public Int32 KNXAppVersion;

        [XmlAttribute()]
        public String SyncTimeStamp;

        public LkBaseData()
        {
            KNXManufacturerID = 0;
            KNXAppNumber = 0;
            UnaryDeviceID = "00000000-0000-0000-0000-000000000000";
            KNXAppVersion = 0;
            SyncTimeStamp = "2000-01-01 00:00:00";
        }

        /// <summary>
        /// Every field is an integer or a string, so this constructor and MemberwiseClone both give
        /// copies that change independently of the source.
        /// </summary>
        public LkBaseData(LkBaseData _baseData)
        {
            KNXManufacturerID = _baseData.KNXManufacturerID;
            KNXAppNumber = _baseData.KNXAppNumber;
            UnaryDeviceID = _baseData.UnaryDeviceID;
            KNXAppVersion = _baseData.KNXAppVersion;
            SyncTimeStamp = _baseData.SyncTimeStamp;
        }

        public Object Clone()
        {
            return this.MemberwiseClone();
        }

        ~LkBaseData()
        {
        }
    }
}
