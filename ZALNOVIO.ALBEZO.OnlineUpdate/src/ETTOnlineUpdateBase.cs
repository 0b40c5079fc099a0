using System;
using ZALNOVIO.ALBEZO.Core.Events;

namespace ZALNOVIO.ALBEZO.OnlineUpdate
{
    /// <summary>
    /// Shared base that turns status, errors and the outcome of an update check into events; each
    /// fire method returns false when no handler is attached, so callers can tell whether anything
    /// was reported.
    /// </summary>
    public class ETTOnlineUpdateBase
    {
        #region protected member variables

        protected const string constOnlineUpdateUrl = "OnlineUpdateUrl";
        /// <summary>
        /// Static, so one ETTOnlineUpdate instance is shared by every object of this type and its
        /// subclasses.
        /// </summary>
        protected static ETTOnlineUpdate m_Instance = null;
        /// <summary>
        /// Holds the update description read from the online source; null until one has been
        /// loaded.
        /// </summary>
        protected ETTOnlineUpdateInfo m_InfoInternet = null;

        #endregion protected member variables

        #region public events

        /// <summary>
        /// Event indicating an Exception (Error or Warning) which occured during the object's operation.
        /// </summary>
        public event EventHandler<EventException> MsgException;

        /// <summary>
        /// Event indicating a Debug Message (Info, Warning or Error) which occured during the object's operation.
        /// </summary>
        public event EventHandler<EventString> MsgDebug;

        /// <summary>
        /// Event indicating an Information comming from the object's operation.
        /// </summary>
        public event EventHandler<EventString> MsgInfo;

        /// <summary>
        /// Event indicating an Update comming from the object's operation.
        /// </summary>
        public event EventHandler<EventString> UpdateAvailable;

        /// <summary>
        /// Event indicating an No Update comming from the object's operation.
        /// </summary>
        public event EventHandler<EventString> NoUpdateAvailable;

        #endregion public events

        #region protected event invokation

        /// <summary>
        /// Invoke the Exception Event.
        /// </summary>
        /// <param name="_ex">The exception that occured.</param>
        /// <returns>True if event was fired, False otherwise.</returns>
        protected bool fireMsgException(Exception _ex)
        {
            // Without a subscriber the event field is null and invoking it would throw
            // NullReferenceException, so the exception is dropped and false returned.
            if (MsgException == null)
                return false;

            // The exception travels to subscribers wrapped in an EventException; it is not
            // rethrown here.
            MsgException(this, new EventException(_ex));

            return true;
        }

        /// <summary>
        /// Invoke the Debug Message Event.
        /// </summary>
        /// <param name="_Msg">The debug message.</param>
        /// <returns>True if event was fired, False otherwise.</returns>
        protected bool fireMsgDebug(string _Msg)
        {
            if (MsgDebug == null)
                return false;

            MsgDebug(this, new EventString(_Msg));

            return true;
        }

        /// <summary>
        /// Invoke the Information Event.
        /// </summary>
        /// <param name="_Msg">The information message.</param>
        /// <returns>True if event was fired, False otherwise.</returns>
        protected bool fireMsgInfo(string _Msg)
        {
            if (MsgInfo == null)
                return false;

            MsgInfo(this, new EventString(_Msg));

            return true;
        }

        /// <summary>
        /// Invoke the Update Available Event.
        /// </summary>
        /// <param name="_URL">The download URL.</param>
        /// <returns>True if event was fired, False otherwise.</returns>
        protected bool fireUpdateAvailable(string _URL)
        {
            if (UpdateAvailable == null)
                return false;

            // The event argument carries the download URL, not a message text.
            UpdateAvailable(this, new EventString(_URL));

            return true;
        }

        /// <summary>
        /// Invoke the No Update Available Event.
        /// </summary>
        /// <param name="_Info">Information relating to this event.</param>
        /// <returns>True if event was fired, False otherwise.</returns>
        protected bool fireNoUpdateAvailable(string _Info)
        {
            if (NoUpdateAvailable == null)
                return false;

            // Raised instead of UpdateAvailable, so a subscriber gets one of the two outcomes per
            // report.
            NoUpdateAvailable(this, new EventString(_Info));

            return true;
        }

        #endregion protected event invokation
    }
}
