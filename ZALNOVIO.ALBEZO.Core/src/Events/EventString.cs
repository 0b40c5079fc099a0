/*
 * Event data carrying one text value, fixed when constructed.
 */
using System;

namespace ZALNOVIO.ALBEZO.Core.Events
{
    public class EventString : EventArgs
    {
        public String Text { get; private set; }

        public EventString(String _Text)
        {
            Text = _Text;
        }
    }
}
