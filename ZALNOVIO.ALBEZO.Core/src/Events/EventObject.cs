/*
 * Event data carrying one object reference, fixed when constructed.
 */
using System;

namespace ZALNOVIO.ALBEZO.Core.Events
{
    public class EventObject : EventArgs
    {
        public object Item { get; private set; }

        public EventObject(object _Item)
        {
            Item = _Item;
        }
    }
}
