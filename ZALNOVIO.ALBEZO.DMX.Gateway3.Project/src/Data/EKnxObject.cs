/*
 * Describes a KNX communication object: a type byte, six flags, an object type and a channel group
 * item reference. GetFlags packs the flags into the single byte that EKnxObjectDictionary writes
 * for each object.
 */
using WelraTia.Ett.Common;

namespace ZALNOVIO.ALBEZO.DMX.Gateway3.Project.Data
{
    
    /// <summary>
    /// Datenklasse für ein KNX Objekt
    /// </summary>
    class EKnxObject
    {
        #region Members

        public byte Type { get; set; }

        public bool FlagUpdate { get; set; }

        public bool FlagCommunication { get; set; }

        public bool FlagRead { get; set; }

        public bool FlagWrite { get; set; }

        public bool FlagTransmit { get; set; }

        public bool FlagReadOnInit { get; set; }

        public EnumKnxObjectType PeKnxObjectType { get; set; }

        public object KnxObject { get; set; }

        public int ChannelGroupItem { get; set; }

        #endregion

        #region Method section

        /// <summary>
        ///  Liefert ein Byte mit den Flags des KNX-Objekts zurück
        /// </summary>
        public byte GetFlags()
        {
            // The bit values are ReadOnInit 0x01, Transmit 0x02, Write 0x04, Read 0x08,
            // Communication 0x10 and Update 0x20. The top two bits stay 0, so the result lies
            // between 0x00 and 0x3F. Example: Communication, Read and Write set give 0x1C.
            byte flags = 0;

            if (this.FlagReadOnInit)
            {
                flags |= System.Convert.ToByte(1);
            }

            if (this.FlagTransmit)
            {
                flags |= System.Convert.ToByte(2);
            }

            if (this.FlagWrite)
            {
                flags |= System.Convert.ToByte(4);
            }

            if (this.FlagRead)
            {
                flags |= System.Convert.ToByte(8);
            }

            if (this.FlagCommunication)
            {
                flags |= System.Convert.ToByte(0x10);
            }

            if (this.FlagUpdate)
            {
                flags |= System.Convert.ToByte(0x20);
            }

            return flags;
        }

        #endregion
    }
}
