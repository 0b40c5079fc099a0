/*
 * Collects a group's channel parameter references in insertion order, with Quantity reporting
 * their count for serialization.
 */
using System.Collections.Generic;

namespace ZALNOVIO.ALBEZO.DMX.Gateway3.Project.Data
{
    /// <summary>
    /// Klasse für eine Rückmeldungsgruppe
    /// </summary>
    class EDmxChannelGroup
    {
        public ushort Quantity
        {
            // In the default unchecked context, a count above 65535 keeps only its low 16 bits.
            get { return (ushort)(ChannelParamRefList != null ? ChannelParamRefList.Count : 0); }
        }

        public List<int> ChannelParamRefList { get; private set; }

        public object DmxChannelObject { get; set; }

        public EDmxChannelGroup()
        {
            ChannelParamRefList = new List<int>();
        }

        /// <summary>
        /// Duplicates are accepted, and the result is always true.
        /// </summary>
        public bool AddChParamRef(int param)
        {
            ChannelParamRefList.Add(param);
            return true;
        }
    }
}
