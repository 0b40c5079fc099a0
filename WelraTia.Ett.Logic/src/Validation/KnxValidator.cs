using System;
using WelraTia.Ett.Data.Knx;

namespace WelraTia.Ett.Validation
{
    /// <summary>
    /// Checks KNX range moves before they are done.
    /// </summary>
    public class KnxValidator
    {
        /// <summary>
        /// A range of _RangeSize addresses (0x100 = one middle group) moved into the destination
        /// keeps its place inside the main group; the move is valid if no child range of the
        /// destination already starts at that place.
        /// </summary>
        public bool MoveValidate(KnxRangeData source, KnxRangeData destination, UInt16 _RangeSize)
        {
            UInt16 newStart = (UInt16)(destination.StartAddress + source.MidGroup * _RangeSize);
            foreach (KnxRangeData child in destination.Childelements.Values)
            {
                if (child.StartAddress == newStart)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
