using System;

using ZALNOVIO.ALBEZO.Core.Events;

namespace ZALNOVIO.ALBEZO.Core.Interfaces
{
    /// <summary>
    /// Interface of all string communicator objects.
    /// </summary>
    public interface IETTStringCommunicator
    {
        /// <summary>
        /// Lets callers switch debug messages on or off for one communicator.
        /// </summary>
        bool MsgDebugEnabled { get; set; }


        // -----------------------------------------------------------------------------
        // -- Methods
        // -----------------------------------------------------------------------------

        /// <summary>
        /// Send Data to external object.
        /// </summary>
        /// <param name="_Data">Data to send</param>
        /// <returns>true - done</returns>
        bool Transmit(String _Data);

        // -----------------------------------------------------------------------------
        // -- Events
        // -----------------------------------------------------------------------------

        /// <summary>
        /// Event - New data received.
        /// </summary>
        event EventHandler<EventString> Received;
        
        /// <summary>
        /// Event - Error occurred.
        /// </summary>
        event EventHandler<EventException> Error;
    }
}
