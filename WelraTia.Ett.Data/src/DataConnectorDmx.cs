using System;
using System.Collections.Generic;
using WelraTia.Ett.Data.Dmx;
using WelraTia.Ett.Data.Knx;
using WelraTia.Ett.Data.General;

namespace WelraTia.Ett.Data
{
    /// <summary>
    /// Singleton facade for the DMX half of the project: groups, channels, master channels, their
    /// KNX objects and the limits. Works on the DataRoot of the same shared DataSource as
    /// DataConnector, so both always see the same project and share its dirty flag.
    /// </summary>
    public class DataConnectorDmx : BaseDataConnector
    {
        private static DataConnectorDmx instance = null;
        private DataSource m_DataSource;
        protected override DataSource Source { get { return m_DataSource; } }

        /// <summary>
        /// Objects per channel, one for each DmxChannelElement (switch, dimming, value, status).
        /// </summary>
        private static readonly int ELEMENTS = Enum.GetValues(typeof(DmxChannelElement)).Length;

        private DataConnectorDmx(DataSource source) : base()
        {
            m_DataSource = source;
        }

        /// <summary>
        /// Every call returns the same instance, on the shared DataSource.
        /// </summary>
        public static DataConnectorDmx GetInstance()
        {
            // Created lazily on the first call; there is no locking.
            if (instance == null)
                instance = new DataConnectorDmx(DataSource.Instance());
            return instance;
        }

        /// <summary>
        /// A new instance on its own DataSource holding an empty project.
        /// </summary>
        public static DataConnectorDmx GetEmptyInstance()
        {
            return new DataConnectorDmx(new DataSource());
        }

        private List<DmxGroupData> Groups
        {
            get { return m_DataSource.DataRoot.DmxDataRoot.DmxGroupDataList; }
        }

        #region Groups

        /// <summary>
        /// First DMX channel after the highest channel in use, 1 in an empty project, -1 when all
        /// MAX_DMX_CHANNELS are taken. New groups start here, so they follow one another.
        /// </summary>
        public int GetFirstFreeDmxGroup()
        {
            int highest = 0;
            foreach (DmxGroupData grp in Groups)
            {
                foreach (DmxChannelData chl in grp.DmxChannelList)
                {
                    if (chl.ChannelNumber > highest)
                        highest = chl.ChannelNumber;
                }
            }
            if (highest >= FixValues.MAX_DMX_CHANNELS)
                return -1;
            return highest + 1;
        }

        /// <summary>
        /// Builds a group of the given type from startChannel on, not yet part of the project:
        /// RGB/RGBW give one channel per colour with a value object each, Switch/Dimming/Value one
        /// Direct channel with the objects of that kind of control. With master the group also
        /// gets a master channel. Descriptions are the type names, for the caller to translate.
        /// </summary>
        public DmxGroupData BuildGroup(DmxGroupTyp typ, ushort startChannel, bool master)
        {
            DmxGroupData grp = new DmxGroupData();
            grp.Description = typ.ToString();
            grp.MinValue = 0;
            grp.MaxValue = 255;

            DmxChannelType[] colours = null;
            switch (typ)
            {
                case DmxGroupTyp.RGB:
                    colours = new DmxChannelType[] { DmxChannelType.Red, DmxChannelType.Green, DmxChannelType.Blue };
                    break;
                case DmxGroupTyp.RGBW:
                    colours = new DmxChannelType[] { DmxChannelType.Red, DmxChannelType.Green, DmxChannelType.Blue, DmxChannelType.White };
                    break;
            }

            if (colours != null)
            {
                for (int i = 0; i < colours.Length; i++)
                {
                    DmxChannelData chl = NewChannel((ushort)(startChannel + i), colours[i].ToString(), colours[i]);
                    AddObject(chl, Dpt.Wert, 8, KnxObjectType.Value);
                    grp.DmxChannelList.Add(chl);
                }
            }
            else
            {
                DmxChannelData chl = NewChannel(startChannel, DmxChannelType.Direct.ToString(), DmxChannelType.Direct);
                if (typ == DmxGroupTyp.Switch || typ == DmxGroupTyp.Dimming)
                    AddObject(chl, Dpt.Schalter, 1, KnxObjectType.Switch);
                if (typ == DmxGroupTyp.Dimming)
                    AddObject(chl, Dpt.Dimmer, 4, KnxObjectType.Dimmer);
                if (typ == DmxGroupTyp.Dimming || typ == DmxGroupTyp.Value)
                    AddObject(chl, Dpt.Wert, 8, KnxObjectType.Value);
                grp.DmxChannelList.Add(chl);
            }

            if (master)
            {
                grp.MasterChannel = BuildDmxMasterChannel();
            }
            UpdateQuantity(grp);
            return grp;
        }

        /// <summary>
        /// Adds a group to the project; false, and nothing added, when one of its channels lies
        /// outside 1..MAX_DMX_CHANNELS or is already used by another group.
        /// </summary>
        public bool DmxRootAddGroup(DmxGroupData groupData)
        {
            foreach (DmxChannelData chl in groupData.DmxChannelList)
            {
                if (!ValidChannel(chl.ChannelNumber)
                    || Groups.Exists(grp => grp.DmxChannelList.Exists(used => used.ChannelNumber == chl.ChannelNumber)))
                    return false;
            }
            Groups.Add(groupData);
            IsDirty = true;
            return true;
        }

        public bool RemoveDmxGroup(DmxGroupData groupData)
        {
            bool ret = Groups.Remove(groupData);
            IsDirty = true;
            return ret;
        }

        /// <summary>
        /// Puts the source group at the place of the destination group in the group list; false
        /// when both are the same or one of them is not in the project.
        /// </summary>
        public bool MoveGroupData(DmxGroupData source, DmxGroupData destination)
        {
            if (source == destination || !Groups.Contains(source) || !Groups.Contains(destination))
                return false;
            int index = Groups.IndexOf(destination);
            Groups.Remove(source);
            Groups.Insert(index, source);
            IsDirty = true;
            return true;
        }

        /// <summary>
        /// Moves all channels of the group by the same offset so that its lowest channel becomes
        /// startChannel; the channels' object numbers follow.
        /// </summary>
        public void SetGroupDataStartChannel(DmxGroupData groupData, int startChannel)
        {
            int offset = startChannel - groupData.StartChannel;
            foreach (DmxChannelData chl in groupData.DmxChannelList)
            {
                SetChannelNumber(chl, (ushort)(chl.ChannelNumber + offset));
            }
            IsDirty = true;
        }

        public void SetGroupDataDescription(DmxGroupData groupData, string description)
        {
            groupData.Description = description;
            IsDirty = true;
        }

        /// <summary>
        /// Adds count new limits to the project.
        /// </summary>
        public void InitLimits(int count)
        {
            for (int i = 0; i < count; i++)
            {
                m_DataSource.DataRoot.LimitListe.Add(new LimitsData());
            }
            IsDirty = true;
        }

        /// <summary>
        /// Number of master channels in the project (the gateway takes MAX_DMX_MASTER_CONNECTIONS).
        /// </summary>
        public int GetDmxMasterConnections()
        {
            int ret = 0;
            foreach (DmxGroupData grp in Groups)
            {
                if (grp.MasterChannel != null)
                    ret++;
            }
            return ret;
        }

        #endregion

        #region Channels

        /// <summary>
        /// A master channel with the next free MasterID and a switch, dimming and value object,
        /// not yet part of a group.
        /// </summary>
        public DmxChannelData BuildDmxMasterChannel()
        {
            int id = 0;
            foreach (DmxGroupData grp in Groups)
            {
                if (grp.MasterChannel != null && grp.MasterChannel.MasterID >= id)
                    id = grp.MasterChannel.MasterID + 1;
            }
            DmxChannelData chl = NewChannel(0, "master", DmxChannelType.Master);
            chl.IsMaster = true;
            chl.MasterID = id;
            AddObject(chl, Dpt.Schalter, 1, KnxObjectType.Switch);
            AddObject(chl, Dpt.Dimmer, 4, KnxObjectType.Dimmer);
            AddObject(chl, Dpt.Wert, 8, KnxObjectType.Value);
            return chl;
        }

        /// <summary>
        /// False when the group already has a master or the project holds the maximum of masters.
        /// </summary>
        public bool DmxGroupDataAddMaster(DmxGroupData groupData, DmxChannelData channelData)
        {
            if (groupData.MasterChannel != null || GetDmxMasterConnections() >= FixValues.MAX_DMX_MASTER_CONNECTIONS)
                return false;
            groupData.MasterChannel = channelData;
            UpdateQuantity(groupData);
            IsDirty = true;
            return true;
        }

        /// <summary>
        /// A channel with a value object on the DMX channel after the group's highest one (the
        /// first free channel for an empty group), not yet part of the group.
        /// </summary>
        public DmxChannelData BuildChannelData(DmxGroupData groupData, string name, DmxChannelType channelType)
        {
            int number = 0;
            foreach (DmxChannelData chl in groupData.DmxChannelList)
            {
                if (chl.ChannelNumber > number)
                    number = chl.ChannelNumber;
            }
            number = (number == 0) ? GetFirstFreeDmxGroup() : number + 1;
            DmxChannelData channel = NewChannel((ushort)Math.Max(number, 0), name, channelType);
            AddObject(channel, Dpt.Wert, 8, KnxObjectType.Value);
            return channel;
        }

        /// <summary>
        /// False when the channel number lies outside 1..MAX_DMX_CHANNELS.
        /// </summary>
        public bool DmxGroupDataAddChannelList(DmxGroupData groupData, DmxChannelData channelData)
        {
            if (!ValidChannel(channelData.ChannelNumber))
                return false;
            groupData.DmxChannelList.Add(channelData);
            UpdateQuantity(groupData);
            IsDirty = true;
            return true;
        }

        /// <summary>
        /// Removes a channel, or the master channel, from the group.
        /// </summary>
        public void DmxGroupDataRemChannel(DmxGroupData groupData, DmxChannelData channelData)
        {
            if (groupData.MasterChannel == channelData)
                groupData.MasterChannel = null;
            else
                groupData.DmxChannelList.Remove(channelData);
            UpdateQuantity(groupData);
            IsDirty = true;
        }

        /// <summary>
        /// Sets the DMX channel number; the channel's object numbers follow.
        /// </summary>
        public void SetChannelDataChannel(DmxChannelData channelData, ushort channel)
        {
            SetChannelNumber(channelData, channel);
            IsDirty = true;
        }

        public void SetChannelDataDescription(DmxChannelData channelData, string description)
        {
            channelData.Description = description;
            IsDirty = true;
        }

        public void SetChannelDataTransValue0(DmxChannelData channelData, ushort value)
        {
            channelData.TransValue0 = value;
            IsDirty = true;
        }

        public void SetChannelDataTransValue1(DmxChannelData channelData, ushort value)
        {
            channelData.TransValue1 = value;
            IsDirty = true;
        }

        public void SetChannelDataMinLimit(DmxChannelData channelData, ushort value)
        {
            channelData.MinLimit = value;
            IsDirty = true;
        }

        public void SetChannelDataMaxLimit(DmxChannelData channelData, ushort value)
        {
            channelData.MaxLimit = value;
            IsDirty = true;
        }

        public void SetChannelDataDimUp(DmxChannelData channelData, ushort value)
        {
            channelData.DimUp = value;
            IsDirty = true;
        }

        public void SetChannelDataDimDown(DmxChannelData channelData, ushort value)
        {
            channelData.DimDown = value;
            IsDirty = true;
        }

        public void SetChannelDataInitValue(DmxChannelData channelData, ushort value)
        {
            channelData.InitValue = value;
            IsDirty = true;
        }

        /// <summary>
        /// Sets the channel type; its name is kept in SChannelType (stored as "Colour").
        /// </summary>
        public void SetChannelDataColour(DmxChannelData channelData, DmxChannelType channelType)
        {
            channelData.ChannelType = channelType;
            channelData.SChannelType = channelType.ToString();
            IsDirty = true;
        }

        public void SetChDimBehave1Bit(DmxChannelData channelData, DmxChDimBehavior behavior)
        {
            channelData.DimBehavior1Bit = behavior;
            IsDirty = true;
        }

        public void SetChDimBehave1Byte(DmxChannelData channelData, DmxChDimBehavior behavior)
        {
            channelData.DimBehavior1Byte = behavior;
            IsDirty = true;
        }

        /// <summary>
        /// True when one of the channel's objects is linked to a group address.
        /// </summary>
        public bool CheckIfChannelHasAssociations(DmxChannelData channelData)
        {
            foreach (KnxObjectData kod in channelData.KnxObjectDataList)
            {
                if (kod.AssociatedKnxAdressList.Count > 0)
                    return true;
            }
            return false;
        }

        #endregion

        #region KNX objects

        /// <summary>
        /// A KNX object with communication, write and transmit flags set and low priority, not
        /// bound to a channel (object number 0).
        /// </summary>
        public KnxObjectData BuildObjectData(Dpt dpt, int length, KnxObjectType objectType)
        {
            KnxObjectData kod = new KnxObjectData();
            kod.Dpt = dpt;
            kod.Length = (ushort)length;
            kod.ObjectType = objectType;
            kod.FlagCommunication = true;
            kod.FlagWrite = true;
            kod.FlagTransmit = true;
            kod.Priority = KnxObjectPriority.Low.ToString();
            return kod;
        }

        /// <summary>
        /// Adds a new object of that type to the channel and returns it; null when the channel
        /// already has one of that type.
        /// </summary>
        public KnxObjectData AddObjectDataToChannel(Dpt dpt, int length, KnxObjectType objectType, DmxChannelData channelData)
        {
            foreach (KnxObjectData kod in channelData.KnxObjectDataList)
            {
                if (kod.ObjectType == objectType)
                    return null;
            }
            KnxObjectData ret = AddObject(channelData, dpt, length, objectType);
            UpdateQuantity(GroupOfChannel(channelData));
            IsDirty = true;
            return ret;
        }

        public void RemoveKnxObjectFromChannel(DmxChannelData channelData, KnxObjectData objectData)
        {
            channelData.KnxObjectDataList.Remove(objectData);
            UpdateQuantity(GroupOfChannel(channelData));
            IsDirty = true;
        }

        /// <summary>
        /// The first object of a channel or master channel with that object number, or null.
        /// </summary>
        public KnxObjectData FindObjectByNumber(int number)
        {
            foreach (DmxGroupData grp in Groups)
            {
                List<DmxChannelData> channels = new List<DmxChannelData>(grp.DmxChannelList);
                if (grp.MasterChannel != null)
                    channels.Add(grp.MasterChannel);
                foreach (DmxChannelData chl in channels)
                {
                    foreach (KnxObjectData kod in chl.KnxObjectDataList)
                    {
                        if (kod.ObjectNumber == number)
                            return kod;
                    }
                }
            }
            return null;
        }

        #endregion

        #region Helpers

        private DmxChannelData NewChannel(ushort number, string description, DmxChannelType channelType)
        {
            DmxChannelData chl = new DmxChannelData();
            chl.ChannelNumber = number;
            chl.Description = description;
            chl.ChannelType = channelType;
            chl.SChannelType = channelType.ToString();
            chl.TransValue1 = 255;
            chl.MaxLimit = 255;
            // the edit dialogs' ramp steppers start at 1
            chl.DimUp = 1;
            chl.DimDown = 1;
            return chl;
        }

        private KnxObjectData AddObject(DmxChannelData channelData, Dpt dpt, int length, KnxObjectType objectType)
        {
            KnxObjectData kod = BuildObjectData(dpt, length, objectType);
            kod.ObjectNumber = ObjectNumber(channelData, objectType);
            channelData.KnxObjectDataList.Add(kod);
            return kod;
        }

        /// <summary>
        /// Channel n owns the numbers 4(n-1) to 4(n-1)+3, one per DmxChannelElement, so its
        /// switch/dimming objects fall into gateway slot 2(n-1) and value/status into 2(n-1)+1.
        /// Masters are numbered from KNX_OBJECT_MASTER_OFFSET on by MasterID.
        /// </summary>
        private ushort ObjectNumber(DmxChannelData channelData, KnxObjectType objectType)
        {
            int first = channelData.IsMaster
                ? FixValues.KNX_OBJECT_MASTER_OFFSET + channelData.MasterID * ELEMENTS
                : (channelData.ChannelNumber - 1) * ELEMENTS;
            return (ushort)(first + (int)objectType);
        }

        private void SetChannelNumber(DmxChannelData channelData, ushort number)
        {
            channelData.ChannelNumber = number;
            foreach (KnxObjectData kod in channelData.KnxObjectDataList)
            {
                kod.ObjectNumber = ObjectNumber(channelData, kod.ObjectType);
            }
        }

        private static bool ValidChannel(int number)
        {
            return number >= 1 && number <= FixValues.MAX_DMX_CHANNELS;
        }

        private DmxGroupData GroupOfChannel(DmxChannelData channelData)
        {
            foreach (DmxGroupData grp in Groups)
            {
                if (grp.MasterChannel == channelData || grp.DmxChannelList.Contains(channelData))
                    return grp;
            }
            return null;
        }

        /// <summary>
        /// Quantity counts the KNX objects of all channels of the group, its master included.
        /// </summary>
        private static void UpdateQuantity(DmxGroupData groupData)
        {
            if (groupData == null)
                return;
            int count = (groupData.MasterChannel != null) ? groupData.MasterChannel.KnxObjectDataList.Count : 0;
            foreach (DmxChannelData chl in groupData.DmxChannelList)
            {
                count += chl.KnxObjectDataList.Count;
            }
            groupData.Quantity = (ushort)count;
        }

        #endregion
    }
}
