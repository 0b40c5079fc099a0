using System;

namespace WelraTia.Albezo.EtsConnector
{
    /// <summary>
    /// 0       4 [length]
    /// 4      16 [Guid]
    /// 20      1 [ACK]
    /// 21     43 [Description of message]
    /// 64
    /// follows n * byte message
    /// </summary>
    class Message
    {
        /// <summary>
        /// Holds no state, so the layout in the summary is documentation only.
        /// </summary>
        public Message()
        { }
    }
}
