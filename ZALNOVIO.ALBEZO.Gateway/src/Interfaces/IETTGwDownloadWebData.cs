/*
 * Contract for downloading web data: RootDir sets the target directory, and the exit, progress and
 * exception events report the run started by Execute.
 */
using ZALNOVIO.ALBEZO.Core.Events;
using ZALNOVIO.ALBEZO.Gateway.Events;

namespace ZALNOVIO.ALBEZO.Gateway.Interfaces
{
    public interface IETTGwDownloadWebData
    {
        #region public Events

        event System.EventHandler<EventBoolean> MsgExit;
        event System.EventHandler<EventETTGatewayProgress> MsgProgress;

		/// <summary>
		/// Unlike the project and firmware contracts, this one has no debug, info or error string
		/// events.
		/// </summary>
		event System.EventHandler<EventException> MsgException;
        #endregion

        #region void public RootDir(string _Path)
        /// <summary>
        /// setzt den Zi;el Verzeichnis
        /// </summary>
        /// <param name="_Path"></param>
        void RootDir(string _Path);
        #endregion

        #region bool public Execute()
		bool Execute(bool _Wait);
		#endregion

		#region bool public Execute()
		bool Execute();
		#endregion

	}
}
