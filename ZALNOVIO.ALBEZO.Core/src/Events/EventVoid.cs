/*
 * Event data with no payload, for events that only signal occurrence.
 */
using System;

namespace ZALNOVIO.ALBEZO.Core.Events
{
    public class EventVoid : EventArgs
    {
        public EventVoid()
        {
        }
    }
}
