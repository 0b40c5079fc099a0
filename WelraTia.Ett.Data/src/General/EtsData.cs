/*
 * Holds the identifying strings of the device entry for ETS synchronisation, all of them strings.
 * A new instance gets fixed defaults. GetObjectData and the SerializationInfo constructor write
 * and read each of the eight properties under a key spelled like the property.
 */
using System;
using System.Runtime.Serialization;

namespace WelraTia.Ett.Data.General
{
    [Serializable]
    public class EtsData
    {
        public string KNXManufacturerID
        {
            get;
            set;
        }
        public string KNXAppNumber
        {
            get;
            set;
        }
        public string KNXAppVersion
        {
            get;
            set;
        }
        public string UnaryDeviceID
        {
            get;
            set;
        }
        public string SyncTimeStamp
        {
            get;
            set;
        }
        public string Name
        {
            get;
            set;
        }
        public string Description
        {
            get;
            set;
        }
        public string ProjectName
        {
            get;
            set;
        }

        /// <summary>
        /// The manufacturer, application number, version and name get fixed string values. The
        /// other four start empty, not null, until synchronisation or the user fills them in.
        /// </summary>
        public EtsData()
        {
            this.KNXManufacturerID = "10";
            this.KNXAppNumber = "49176";
            this.KNXAppVersion = "17";
            this.UnaryDeviceID = string.Empty;
            this.SyncTimeStamp = string.Empty;
            this.Name = "KNX Gateway DMX - Web";
            this.Description = string.Empty;
            this.ProjectName = string.Empty;
        }

        /// <summary>
        /// Reads the same eight keys that GetObjectData writes. GetValue throws a
        /// SerializationException for a missing key, so adding a property means adding its key on
        /// both sides.
        /// </summary>
        public EtsData(SerializationInfo info, StreamingContext ctxt)
        {
            this.KNXManufacturerID = (string)info.GetValue("KNXManufacturerID", typeof(string));
            this.KNXAppNumber = (string)info.GetValue("KNXAppNumber", typeof(string));
            this.KNXAppVersion = (string)info.GetValue("KNXAppVersion", typeof(string));
            this.UnaryDeviceID = (string)info.GetValue("UnaryDeviceID", typeof(string));
            this.SyncTimeStamp = (string)info.GetValue("SyncTimeStamp", typeof(string));
            this.Name = (string)info.GetValue("Name", typeof(string));
            this.Description = (string)info.GetValue("Description", typeof(string));
            this.ProjectName = (string)info.GetValue("ProjectName", typeof(string));
        }

        public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            info.AddValue("KNXManufacturerID", this.KNXManufacturerID);
            info.AddValue("KNXAppNumber", this.KNXAppNumber);
            info.AddValue("KNXAppVersion", this.KNXAppVersion);
            info.AddValue("UnaryDeviceID", this.UnaryDeviceID);
            info.AddValue("SyncTimeStamp", this.SyncTimeStamp);
            info.AddValue("Name", this.Name);
            info.AddValue("Description", this.Description);
            info.AddValue("ProjectName", this.ProjectName);
        }
    }
}
