/*
 * Project-wide settings: IP addresses, file path, physical address, telegram rate, DMX channel
 * count and delay, ramp time base, and the gateway network settings. ClearProjectData is the
 * single place that assigns the defaults, and the constructor calls it. GetObjectData and the
 * SerializationInfo constructor write and read every property under a key spelled like the
 * property.
 */
using System;
using WelraTia.Ett.Data.General;
using System.Xml;
using WelraTia.Ett.Data.Knx;
using WelraTia.Ett.Data;
using WelraTia.Ett.Data.Dmx;
using System.Runtime.Serialization;


namespace WelraTia.Ett.Data.General
{
    [Serializable]
    public class ProjectData
    {
        #region only Xml saving
        public String IpAddress
        {
            get;
            set;
        }
        public String IpAddressCurrent
        {
            get;
            set;
        }
        public String Filepath
        {
            get;
            set;
        }
        public UInt16 PhysicalAddress
        {
            get;
            set;
        }
        public Int32 TelegramRate
        {
            get;
            set;
        }
        public UInt16 SendingChannelQuantitiy
        {
            get;
            set;
        }
        public UInt16 DmxDelay
        {
            get;
            set;
        }
        public RampTimeBase RmpTBase
        {
            get;
            set;
        }
        public Boolean GatewaySettings_Transmit
        {
            get;
            set;
        }
        public Boolean GatewaySettings_Dhcp
        {
            get;
            set;
        }
        public Boolean GatewaySettings_BootP
        {
            get;
            set;
        }
        public Int32 GatewaySettings_Port
        {
            get;
            set;
        }
        public String GatewaySettings_Name
        {
            get;
            set;
        }
        public String GatewaySettings_IpAddress
        {
            get;
            set;
        }
        public String GatewaySettings_SubnetMask
        {
            get;
            set;
        }
        public String GatewaySettings_Gateway
        {
            get;
            set;
        } 
        #endregion

        #region constructors
        /// <summary>
        /// Uses ClearProjectData instead of its own assignments, so the defaults are defined only
        /// once.
        /// </summary>
        public ProjectData()
        {
            this.ClearProjectData();
        }
        #endregion
        #region functions

        /// <summary>
        /// Can also be called on an existing instance to bring it back to the defaults, for example
        /// before a new project is loaded.
        /// </summary>
        public void ClearProjectData()
        {
            this.IpAddress = string.Empty;
            this.IpAddressCurrent = string.Empty;
            this.Filepath = string.Empty;
            // ushort.MaxValue is the highest value the field can hold, and it is the starting
            // value of PhysicalAddress.
            this.PhysicalAddress = ushort.MaxValue;
            this.TelegramRate = 50;
            // 512 matches FixValues.MAX_DMX_CHANNELS.
            this.SendingChannelQuantitiy = 512;
            this.DmxDelay = 5;
            this.GatewaySettings_Transmit = false;
            // DHCP starts on and BootP off. The fixed IP, mask and gateway below still get values,
            // so they are filled in when DHCP is turned off.
            this.GatewaySettings_Dhcp = true;
            this.GatewaySettings_BootP = false;
            this.GatewaySettings_Port = 10001;
            this.GatewaySettings_Name = "DMXGATE";
            this.GatewaySettings_IpAddress = "192.168.0.100";
            this.GatewaySettings_SubnetMask = "255.255.255.0";
            this.GatewaySettings_Gateway = "192.168.0.1";

        }
        #endregion
        #region Serialization
        /// <summary>
        /// Reads the sixteen keys GetObjectData writes, including the misspelled
        /// "SendingChannelQuantitiy". Renaming a property is harmless, but its key must stay as it
        /// is, or GetValue throws a SerializationException for data written earlier.
        /// </summary>
        public ProjectData(SerializationInfo info, StreamingContext ctxt)
        {
            this.IpAddress = (String)info.GetValue("IpAddress", typeof(String));
            this.IpAddressCurrent = (String)info.GetValue("IpAddressCurrent", typeof(String));
            this.Filepath = (String)info.GetValue("Filepath", typeof(String));
            this.PhysicalAddress = (UInt16)info.GetValue("PhysicalAddress", typeof(UInt16));
            this.TelegramRate = (Int32)info.GetValue("TelegramRate", typeof(Int32));
            this.SendingChannelQuantitiy = (UInt16)info.GetValue("SendingChannelQuantitiy", typeof(UInt16));
            this.DmxDelay = (UInt16)info.GetValue("DmxDelay", typeof(UInt16));
            this.RmpTBase = (RampTimeBase)info.GetValue("RmpTBase", typeof(RampTimeBase));
            this.GatewaySettings_Transmit = (Boolean)info.GetValue("GatewaySettings_Transmit", typeof(Boolean));
            this.GatewaySettings_Dhcp = (Boolean)info.GetValue("GatewaySettings_Dhcp", typeof(Boolean));
            this.GatewaySettings_BootP = (Boolean)info.GetValue("GatewaySettings_BootP", typeof(Boolean));
            this.GatewaySettings_Port = (Int32)info.GetValue("GatewaySettings_Port", typeof(Int32));
            this.GatewaySettings_Name = (String)info.GetValue("GatewaySettings_Name", typeof(String));
            this.GatewaySettings_IpAddress = (String)info.GetValue("GatewaySettings_IpAddress", typeof(String));
            this.GatewaySettings_SubnetMask = (String)info.GetValue("GatewaySettings_SubnetMask", typeof(String));
            this.GatewaySettings_Gateway = (String)info.GetValue("GatewaySettings_Gateway", typeof(String));
        }

        /// <summary>
        /// Writes RmpTBase along with everything else, so a deserialized project keeps its time
        /// base even though ClearProjectData does not reset it.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            info.AddValue("IpAddress", this.IpAddress);
            info.AddValue("IpAddressCurrent", this.IpAddressCurrent);
            info.AddValue("Filepath", this.Filepath);
            info.AddValue("PhysicalAddress", this.PhysicalAddress);
            info.AddValue("TelegramRate", this.TelegramRate);
            info.AddValue("SendingChannelQuantitiy", this.SendingChannelQuantitiy);
            info.AddValue("DmxDelay", this.DmxDelay);
            info.AddValue("RmpTBase", this.RmpTBase);
            info.AddValue("GatewaySettings_Transmit", this.GatewaySettings_Transmit);
            info.AddValue("GatewaySettings_Dhcp", this.GatewaySettings_Dhcp);
            info.AddValue("GatewaySettings_BootP", this.GatewaySettings_BootP);
            info.AddValue("GatewaySettings_Port", this.GatewaySettings_Port);
            info.AddValue("GatewaySettings_Name", this.GatewaySettings_Name);
            info.AddValue("GatewaySettings_IpAddress", this.GatewaySettings_IpAddress);
            info.AddValue("GatewaySettings_SubnetMask", this.GatewaySettings_SubnetMask);
            info.AddValue("GatewaySettings_Gateway", this.GatewaySettings_Gateway);
        }
        #endregion
    }
}
