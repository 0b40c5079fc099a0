/*
 * Holds the DMX part of the project as a three-level tree: DmxData keeps a list of DmxGroupData,
 * each group keeps a list of DmxChannelData, and each channel keeps its KNX objects as
 * KnxObjectData. All three classes implement ISerializable. Each writes its values under fixed
 * string keys in GetObjectData and reads the same keys back in a constructor taking
 * SerializationInfo and StreamingContext, so the keys on both sides must stay identical. A group's
 * start channel and DMX channel count are not stored but worked out from its channel list each
 * time they are read.
 */
using System;
using System.Collections.Generic;
using WelraTia.Ett.Data.General;
using WelraTia.Ett.Data.Knx;
using WelraTia.Ett.Data;
using System.Runtime.Serialization;


namespace WelraTia.Ett.Data.Dmx
{    
    /// <summary>
    /// One DMX channel with its transmit values, limits, dim settings, master link and bound KNX
    /// objects. All values are plain properties without checks, so nothing here keeps MinLimit at
    /// or below MaxLimit or ChannelNumber inside a range.
    /// </summary>
    [Serializable]
    public class DmxChannelData : ISerializable
    {
        public UInt16 ChannelNumber
        {
            get;
            set;
        }
        public String Description
        {
            get;
            set;
        }
        public String SChannelType
        {
            get;
            set;
        }
        public DmxChannelType ChannelType
        {
            get;
            set;
        }
        public UInt16 TransValue0
        {
            get;
            set;
        }
        public UInt16 TransValue1
        {
            get;
            set;
        }
        public UInt16 MinLimit
        {
            get;
            set;
        }
        public UInt16 MaxLimit
        {
            get;
            set;
        }
        public UInt16 DimUp
        {
            get;
            set;
        }
        public UInt16 DimDown
        {
            get;
            set;
        }
        public UInt16 InitValue
        {
            get;
            set;
        }        
        public Boolean IsMaster
        {
            get;
            set;
        }
        public Int32 MasterID
        {
            get;
            set;
        }
        public DmxChDimBehavior DimBehavior1Bit
        {
            get;
            set;
        }

        public DmxChDimBehavior DimBehavior1Byte
        {
            get;
            set;
        }
        public List<KnxObjectData> KnxObjectDataList
        {
            get;
            set;
        }
        #region constructors

        /// <summary>
        /// Only the number, the description and the KNX list are set here. The rest keep their type
        /// defaults, so SChannelType is null, ChannelType is Red, both dim behaviours are jump (the
        /// members with value 0) and IsMaster is false.
        /// </summary>
        public DmxChannelData()
        {
            this.ChannelNumber = 0;
            this.Description = string.Empty;
            this.KnxObjectDataList = new List<KnxObjectData>();
        }

        #endregion
        #region Serialization
        /// <summary>
        /// Reads back exactly the keys GetObjectData writes. SerializationInfo.GetValue throws a
        /// SerializationException when a key is absent, so data written without one of these keys
        /// cannot be loaded here.
        /// </summary>
        public DmxChannelData(SerializationInfo info, StreamingContext ctxt)
        {
            // The key is "Channel", not the property name. Renaming the property is harmless, but
            // changing the key stops existing data from loading.
            this.ChannelNumber = (UInt16)info.GetValue("Channel", typeof(UInt16));
            this.Description = (String)info.GetValue("Description", typeof(String));
            // SChannelType is stored under the key "Colour", so this is the name to keep when
            // editing either method.
            this.SChannelType = (String)info.GetValue("Colour", typeof(String));
            this.ChannelType = (DmxChannelType)info.GetValue("ChannelType", typeof(DmxChannelType));
            this.TransValue0 = (UInt16)info.GetValue("TransValue0", typeof(UInt16));
            this.TransValue1 = (UInt16)info.GetValue("TransValue1", typeof(UInt16));
            this.MinLimit = (UInt16)info.GetValue("MinLimit", typeof(UInt16));
            this.MaxLimit = (UInt16)info.GetValue("MaxLimit", typeof(UInt16));
            this.DimUp = (UInt16)info.GetValue("DimUp", typeof(UInt16));
            this.DimDown = (UInt16)info.GetValue("DimDown", typeof(UInt16));
            this.InitValue = (UInt16)info.GetValue("InitValue", typeof(UInt16));
            this.IsMaster = (bool)info.GetValue("IsMaster", typeof(bool));
            this.MasterID = (Int32)info.GetValue("MasterID", typeof(Int32));
            this.DimBehavior1Bit = (DmxChDimBehavior)info.GetValue("DimBehavior1Bit", typeof(DmxChDimBehavior));
            this.DimBehavior1Byte = (DmxChDimBehavior)info.GetValue("DimBehavior1Byte", typeof(DmxChDimBehavior));
            // The list is read as one value, so each KnxObjectData item inside it goes through its
            // own serialization.
            this.KnxObjectDataList = (List<KnxObjectData>)info.GetValue("KnxObjectDataList", typeof(List<KnxObjectData>));
        }

        /// <summary>
        /// The order of the AddValue calls does not matter; only the key names and value types have
        /// to match the constructor above.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            info.AddValue("Channel", this.ChannelNumber);
            info.AddValue("Description", this.Description);
            info.AddValue("Colour", this.SChannelType);
            info.AddValue("ChannelType", this.ChannelType);
            info.AddValue("TransValue0", this.TransValue0);
            info.AddValue("TransValue1", this.TransValue1);
            info.AddValue("MinLimit", this.MinLimit);
            info.AddValue("MaxLimit", this.MaxLimit);
            info.AddValue("DimUp", this.DimUp);
            info.AddValue("DimDown", this.DimDown);
            info.AddValue("InitValue", this.InitValue);
            info.AddValue("IsMaster", this.IsMaster);
            info.AddValue("MasterID", this.MasterID);
            info.AddValue("DimBehavior1Bit", this.DimBehavior1Bit);
            info.AddValue("DimBehavior1Byte", this.DimBehavior1Byte);
            info.AddValue("KnxObjectDataList", this.KnxObjectDataList);
        } 
        #endregion
    }


    
    /// <summary>
    /// A group of DMX channels with a value range, a master channel and a description. The group
    /// stores no start channel or channel count of its own; StartChannel and DmxQuantity are
    /// computed from m_DmxChannelList on every read.
    /// </summary>
    [Serializable]
    public class DmxGroupData : ISerializable
    {
        public String m_Description;
        public DmxChannelData m_MasterChannel;
        public List<DmxChannelData> m_DmxChannelList;
        public Int32 m_UniqId;

        #region Properties

        /// <summary>
        /// Example: channels numbered 12, 5 and 9 give 5, and an empty list gives 0. The private
        /// setter discards its value, so assigning StartChannel changes nothing.
        /// </summary>
        public ushort StartChannel
        {            
            get
            {
                // Real estimation of the channel number = the lowest channel number of all group channels
                return LowestChannel(m_DmxChannelList);              
            }
            private set { }
        }
        
        // Number of all KNX objects (incl. KNX Masterobjects)
        public ushort Quantity
        {
            get;
            set;
        }
        /// <summary>
        /// The number of entries in the channel list, narrowed to ushort. It is separate from
        /// Quantity, which is set on its own and also counts KNX master objects.
        /// </summary>
        public ushort DmxQuantity
        {
            get
            {
                return (ushort)m_DmxChannelList.Count;
            }
        }
        public ushort MinValue
        {
            get;
            set;
        }
        public ushort MaxValue
        {
            get;
            set;
        }
        public DmxChannelData MasterChannel
        {
            get;
            set;
        }        
        /// <summary>
        /// Description and DmxChannelList read and write the public fields m_Description and
        /// m_DmxChannelList, so both paths change the same data.
        /// </summary>
        public String Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }
        public List<DmxChannelData> DmxChannelList
        {
            get { return m_DmxChannelList; }
            set { m_DmxChannelList = value; }
        }
        #endregion
        #region Constructors

        /// <summary>
        /// Starts with an empty description and an empty channel list. Quantity, MinValue and
        /// MaxValue stay 0, and MasterChannel stays null.
        /// </summary>
        public DmxGroupData()
        {
            m_Description = "";
            m_DmxChannelList = new List<DmxChannelData>();
        }
        #endregion
        #region Serialization
        /// <summary>
        /// Restores the six keys that GetObjectData writes. StartChannel and DmxQuantity need no
        /// key because they follow from the restored channel list.
        /// </summary>
        public DmxGroupData(SerializationInfo info, StreamingContext ctxt)
        {
            this.Quantity = (UInt16)info.GetValue("Quantity", typeof(UInt16));
            this.MinValue = (UInt16)info.GetValue("MinValue", typeof(UInt16));
            this.MaxValue = (UInt16)info.GetValue("MaxValue", typeof(UInt16));
            this.MasterChannel = (DmxChannelData)info.GetValue("MasterChannel", typeof(DmxChannelData));
            this.m_Description = (String)info.GetValue("Description", typeof(String));            
            this.m_DmxChannelList = (List<DmxChannelData>)info.GetValue("DmxChannelList", typeof(List<DmxChannelData>));
        }

        public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            info.AddValue("Quantity", this.Quantity);
            info.AddValue("MinValue", this.MinValue);
            info.AddValue("MaxValue", this.MaxValue);
            info.AddValue("MasterChannel", this.MasterChannel);            
            info.AddValue("Description", this.m_Description);
            info.AddValue("DmxChannelList", this.m_DmxChannelList);
        }
        #endregion

        // Determine the lowest channel
        private UInt16 LowestChannel(List<DmxChannelData> list)
        {
            // ushort.MaxValue is the first candidate, and if it is still there after the loop the
            // method returns 0, which covers the empty list. With channels 3 and 7, low becomes 3
            // on the first pass and stays 3.
            UInt16 low = ushort.MaxValue;
            foreach (DmxChannelData onechannel in list)
            {
                if (onechannel.ChannelNumber < low)
                {
                    low = onechannel.ChannelNumber;
                }
            }
            if (low == ushort.MaxValue)
            {
                return 0;
            }
            return low;
        }
        
    }

    /// <summary>
    /// Root of the DMX data. It holds only the list of groups, written and read under the single
    /// key "DmxGroupDataList".
    /// </summary>
    [Serializable]
    public class DmxData : ISerializable
    {
        #region Member
        #region Properties

        public List<DmxGroupData> DmxGroupDataList
        {
            get;
            set;
        } 
        #endregion
        #endregion
        #region constructors
        public DmxData()
        {
            DmxGroupDataList = new List<DmxGroupData>();
        }
        #endregion
        #region Serialization
        public DmxData(SerializationInfo info, StreamingContext ctxt)
        {
            this.DmxGroupDataList = (List<DmxGroupData>)info.GetValue("DmxGroupDataList", typeof(List<DmxGroupData>));
        }

        public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            info.AddValue("DmxGroupDataList", this.DmxGroupDataList);
        } 
        #endregion
    }
}
