/*
 * Event data wrapping one exception, such as a failed configuration lookup.
 */
using System;

namespace ZALNOVIO.ALBEZO.Core.Events
{
    public class EventException : EventArgs
    {
        public Exception Value { get; private set; }

        public EventException(Exception _Value)
        {
            Value = _Value;
        }
    }
}
