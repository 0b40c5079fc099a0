using System.Collections.Generic;

namespace ZALNOVIO.ALBEZO.Gateway.Data
    {
    /***************************************/
    /// <summary>
    /// DMX-Kanäle für SetDMXValues / GetDMXValues; ChannelItems is the same list as Items.
    /// </summary>
    public class ETTGwDmxChannelCollection
        {
        //------------------
        public List<ETTGwDmxChannelDataItem> Items { get; private set; }
        public List<ETTGwDmxChannelDataItem> ChannelItems { get { return Items; } }
        //-----------
        public ETTGwDmxChannelCollection()
            {
            Items = new List<ETTGwDmxChannelDataItem>();
            }
        }
    }
