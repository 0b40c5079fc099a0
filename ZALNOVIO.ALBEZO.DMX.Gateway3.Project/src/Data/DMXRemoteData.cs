/*
 * Holds the in-memory model of DMX remote data as a tree. A DMXRemoteData owns one
 * DMXGroupCollection, which holds DMXGroup objects, and each group holds DMXChannel objects. A
 * channel carries up to four KNXObject references. These are filled one by one, or by routing a
 * single object by its DPT. Most channel constructors chain into the seven-argument or the
 * single-object constructor, so a channel's defaults depend on which overload is called.
 */
namespace ZALNOVIO.ALBEZO.DMX.Gateway3.Project.Data
{
    public class DMXChannel
    {
        public string Name;
        public DMXChannelType Type;
        public int Number;

        public KNXObject KNXObjSwitch;
        public KNXObject KNXObjDimming;
        public KNXObject KNXObjValue;
        public KNXObject KNXObjStatus;

        /// <summary>
        /// Each non-null object is copied into its slot. A null argument leaves that field at its
        /// default of null, so a channel may hold any subset of the four objects.
        /// </summary>
        public DMXChannel(string _Name, DMXChannelType _Type, int _Number, KNXObject _KNXObjSwitch, KNXObject _KNXObjDimming, KNXObject _KNXObjValue, KNXObject _KNXObjStatus)
        {
            this.Name = _Name;
            this.Type = _Type;
            this.Number = _Number;

            if(_KNXObjSwitch != null)
            {
                this.KNXObjSwitch = _KNXObjSwitch;
            }

            if (_KNXObjDimming != null)
            {
                this.KNXObjDimming = _KNXObjDimming;
            }

            if (_KNXObjValue != null)
            {
                this.KNXObjValue = _KNXObjValue;
            }

            if (_KNXObjStatus != null)
            {
                this.KNXObjStatus = _KNXObjStatus;
            }
        }

        /// <summary>
        /// Stores one object in the slot that matches its DPT: Switch, Dimming or Value. Any other
        /// DPT, or a null object, leaves all four slots null. This overload never fills
        /// KNXObjStatus.
        /// </summary>
        public DMXChannel(string _Name, DMXChannelType _Type, int _Number, KNXObject _KNXObj)
        {
            this.Name = _Name;
            this.Type = _Type;
            this.Number = _Number;

            if (_KNXObj != null)
            {
                switch(_KNXObj.DPT)
                {
                    case KNXDPT.Switch:
                        {
                            this.KNXObjSwitch = _KNXObj;
                            break;
                        }

                    case KNXDPT.Dimming:
                        {
                            this.KNXObjDimming = _KNXObj;
                            break;
                        }

                    case KNXDPT.Value:
                        {
                            this.KNXObjValue = _KNXObj;
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Builds a channel with no KNX objects by passing four nulls to the full constructor.
        /// </summary>
        public DMXChannel(string _Name, DMXChannelType _Type, int _Number) : this(_Name,_Type,_Number,null,null,null,null) { }

        /// <summary>
        /// Master channels get number -1, here and in the two overloads below.
        /// </summary>
        public DMXChannel(string _Name) : this(_Name, DMXChannelType.Master, -1) { }

        public DMXChannel(string _Name, KNXObject _KNXObj) : this(_Name, DMXChannelType.Master, -1, _KNXObj) { }

        public DMXChannel(string _Name, KNXObject _KNXObjSwitch, KNXObject _KNXObjDimming, KNXObject _KNXObjValue, KNXObject _KNXObjStatus) : this(_Name, DMXChannelType.Master, -1, _KNXObjSwitch, _KNXObjDimming, _KNXObjValue, _KNXObjStatus) { }

        /// <summary>
        /// The default channel has an empty name, White type, number 0 and no KNX objects.
        /// </summary>
        public DMXChannel() : this(string.Empty, DMXChannelType.White, 0) { }
    }

    public class DMXGroup
    {
        public string Name;

        public string Tag;

        public System.Collections.Generic.List<DMXChannel> Channels;

        /// <summary>
        /// Tag starts as an empty string and Channels as an empty list, so neither is null after
        /// construction.
        /// </summary>
        public DMXGroup(string _Name) 
        {
            this.Name = _Name;
            this.Tag = string.Empty;

            this.Channels = new System.Collections.Generic.List<DMXChannel>();
        }

        public DMXGroup() : this(string.Empty) { }
    }

    public class DMXGroupCollection
    {
        public bool IsMaster;

        public System.Collections.Generic.List<DMXGroup> Groups;

        public DMXGroupCollection()
        {
            // A new collection counts as master until a caller sets IsMaster to false.
            this.IsMaster = true;

            this.Groups = new System.Collections.Generic.List<DMXGroup>();
        }
    }

    public class DMXRemoteData
    {
        public DMXGroupCollection m_DMXGroupCollection;

        /// <summary>
        /// The collection is created here, so m_DMXGroupCollection is not null right after
        /// construction.
        /// </summary>
        public DMXRemoteData()
        {
            this.m_DMXGroupCollection = new DMXGroupCollection();
        }
    }
}
