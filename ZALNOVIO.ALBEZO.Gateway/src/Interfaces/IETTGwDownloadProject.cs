/*
 * Contract for a project download: a caller subscribes to the debug, info, error, exception, exit
 * and progress events, starts the download with one of the Execute overloads and reads translated
 * texts from Texte.
 */
using ZALNOVIO.ALBEZO.Core.Events;
using ZALNOVIO.ALBEZO.Gateway.Events;
using ZALNOVIO.ALBEZO.Language;

namespace ZALNOVIO.ALBEZO.Gateway.Interfaces
{
    public interface IETTGwDownloadProject
    {
        #region public Events

        event System.EventHandler<EventString> MsgDebug;
        event System.EventHandler<EventString> MsgInfo;
        event System.EventHandler<EventString> MsgError;
        event System.EventHandler<EventException> MsgException;
        event System.EventHandler<EventBoolean> MsgExit;
        event System.EventHandler<EventETTGatewayProgress> MsgProgress;
        #endregion

        #region public Properties
        ETTTranslatedTextCollection Texte { get; }
        #endregion


        #region bool public Execute()
        /// <summary>
        /// Differs from the other overload only by the _Wait flag; both take emptyProj and return a
        /// bool.
        /// </summary>
        bool Execute(bool _Wait, bool emptyProj);
        #endregion

        #region bool public Execute()
        bool Execute(bool emptyProj);
        #endregion

    }
}
