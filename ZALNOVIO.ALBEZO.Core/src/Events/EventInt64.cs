/*
 * Event data carrying one 64-bit integer, fixed when constructed.
 */
using System;

namespace ZALNOVIO.ALBEZO.Core.Events
{
    public class EventInt64 : EventArgs
    {
        public long Value { get; private set; }

        public EventInt64(long _Value)
        {
            Value = _Value;
        }
    }
}
