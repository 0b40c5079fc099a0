/*
 * Event data carrying one boolean flag, fixed when constructed.
 */
using System;

namespace ZALNOVIO.ALBEZO.Core.Events
{
    public class EventBoolean : EventArgs
    {
        public bool Flag { get; private set; }

        public EventBoolean(bool _Flag)
        {
            Flag = _Flag;
        }
    }
}
