/*
 * Event data carrying one 32-bit integer, fixed when constructed.
 */
using System;

namespace ZALNOVIO.ALBEZO.Core.Events
{
    public class EventInt32 : EventArgs
    {
        public int Value { get; private set; }

        public EventInt32(int _Value)
        {
            Value = _Value;
        }
    }
}
