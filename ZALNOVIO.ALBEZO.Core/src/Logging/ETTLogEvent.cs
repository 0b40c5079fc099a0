/*
 * Event data reporting a log size and the list of log file paths. The single-argument constructors
 * fill in the other value as 0 or a new empty list. The list is stored by reference, not copied.
 */
using System;
using System.Collections.Generic;


namespace ZALNOVIO.ALBEZO.Core.Logging
{
    public class ETTLogEvent : EventArgs
    {
        public long LogSize { get; private set; }

        public List<String> LogFiles { get; private set; }

        public ETTLogEvent(long _LogSize, List<String> _LogFiles)
        {
            LogSize = _LogSize;
            LogFiles = _LogFiles;
        }
        public ETTLogEvent(long _LogSize)
            : this(_LogSize, new List<String>())
        {
        }
        public ETTLogEvent(List<String> _LogFiles)
            : this(0, _LogFiles)
        {
        }

    }
}
