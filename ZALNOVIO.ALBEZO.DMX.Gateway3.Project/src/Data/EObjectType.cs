/*
 * Holds one object's type and its communication flags, and packs the six flag booleans into one
 * byte for serialization.
 */
using System;

namespace ZALNOVIO.ALBEZO.DMX.Gateway3.Project.Data
{
    class EObjectType
    {
        public byte Type { get; set; }
        public bool FlagUpdate { get; set; }
        public bool FlagCommunication { get; set; }
        public bool FlagRead { get; set; }
        public bool FlagWrite { get; set; }
        public bool FlagTransmit { get; set; }
        public bool FlagReadOnInit { get; set; }
        public EnumKnxObjectType PeKnxObjectType { get; set; }
        public Object KnxObject { get; set; }

        /// <summary>
        /// Read-on-init is bit 0x01 and update is bit 0x20; Type and KnxObject are left out. For
        /// example, FlagRead plus FlagWrite gives 0x08 | 0x04 = 0x0C.
        /// </summary>
        public byte GetFlags()
        {
            byte ret = 0;
            if (FlagReadOnInit) ret |= System.Convert.ToByte(0x01);
            if (FlagTransmit) ret |= System.Convert.ToByte(0x02);
            if (FlagWrite) ret |= System.Convert.ToByte(0x04);
            if (FlagRead) ret |= System.Convert.ToByte(0x08);
            if (FlagCommunication) ret |= System.Convert.ToByte(0x10);
            if (FlagUpdate) ret |= System.Convert.ToByte(0x20);
            return ret;
        }
    }
}
