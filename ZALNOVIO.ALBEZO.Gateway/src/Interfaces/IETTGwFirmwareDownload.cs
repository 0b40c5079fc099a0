/*
 * Contract for a firmware download: subscribers receive debug, info, error, exception, exit and
 * progress events about the download started by Execute, and GetFileName returns the file name of
 * the version.
 */
using ZALNOVIO.ALBEZO.Core.Events;
using ZALNOVIO.ALBEZO.Gateway.Events;

namespace ZALNOVIO.ALBEZO.Gateway.Interfaces
{
    public interface IETTGwFirmwareDownload
    {
        #region public Events

        event System.EventHandler<EventString> MsgDebug;
        event System.EventHandler<EventString> MsgInfo;
        event System.EventHandler<EventString> MsgError;
        event System.EventHandler<EventException> MsgException;
        event System.EventHandler<EventBoolean> MsgExit;
        event System.EventHandler<EventETTGatewayProgress> MsgProgress;
        #endregion

        #region bool public Execute()
        /// <summary>
        /// Unlike the project and web data contracts, this has a single Execute with no arguments
        /// and no _Wait overload.
        /// </summary>
        bool Execute();
        #endregion

        #region string public GetFileName()
        /// <summary>
        /// Gibt den Dateinamen der Version zurück.
        /// </summary>
        /// <returns></returns>
        string GetFileName();
        #endregion

    }
}
