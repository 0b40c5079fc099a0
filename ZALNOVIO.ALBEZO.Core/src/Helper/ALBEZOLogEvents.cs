using System;

using ZALNOVIO.ALBEZO.Core.Events;


//
// LOG EVENTS
//
namespace ZALNOVIO.ALBEZO.Core.Helper
{
    /// <summary>
    /// Base for classes that raise and forward debug, info, error and exception messages; the
    /// return value tells whether anyone was subscribed.
    /// </summary>
    public class ALBEZOLogEvents
    {
        public event EventHandler<EventString> MsgDebug;
        public event EventHandler<EventString> MsgInfo;
        public event EventHandler<EventString> MsgError; 
        public event EventHandler<EventException> MsgException;

        // SEE: http://stackoverflow.com/questions/786383/c-sharp-events-and-thread-safety

        //
        // MSG DEBUG
        // 
        protected bool fireMsgDebug(String _Text)
        {
            // getting a copy of the reference
            var eventCopy = MsgDebug;

            // now check copied reference
            if (eventCopy == null)
                return false;

            // Uses the copied reference so a handler unsubscribing on another thread cannot cause
            // a null call.
            eventCopy(this, new EventString(_Text));
            return true;
        }

        /// <summary>
        /// Forwards an event unchanged, keeping the original sender.
        /// </summary>
        protected bool fireMsgDebug(object _Sender, EventString _Event)
        {
            // getting a copy of the reference
            var eventCopy = MsgDebug;

            // now check copied reference
            if (eventCopy == null)
                return false;

            eventCopy(_Sender, _Event);
            return true;
        }

        //
        // MSG INFO
        //
        protected bool fireMsgInfo(String _Text)
        {
            // getting a copy of the reference
            var eventCopy = MsgInfo;

            // now check copied reference
            if (eventCopy == null)
                return false;

            eventCopy(this, new EventString(_Text));
            return true;
        }

        protected bool fireMsgInfo(object _Sender, EventString _Event)
        {
            // getting a copy of the reference
            var eventCopy = MsgInfo;

            // now check copied reference
            if (eventCopy == null)
                return false;

            eventCopy(_Sender, _Event);
            return true;
        }

        //
        // MSG ERROR
        //
        protected bool fireMsgError(String _Text)
        {
            // getting a copy of the reference
            var eventCopy = MsgError;

            // now check copied reference
            if (eventCopy == null)
                return false;

            eventCopy(this, new EventString(_Text));
            return true;
        }

        protected bool fireMsgError(object _Sender, EventString _Event)
        {
            // getting a copy of the reference
            var eventCopy = MsgError;

            // now check copied reference
            if (eventCopy == null)
                return false;

            eventCopy(_Sender, _Event);
            return true;
        }

        //
        // MSG EXCEPTION
        //
        protected bool fireMsgException(Exception _ex)
        {
            // getting a copy of the reference
            var eventCopy = MsgException;

            // now check copied reference
            if (eventCopy == null)
                return false;

            eventCopy(this, new EventException(_ex));
            return true;
        }

        protected bool fireMsgException(object _Sender, EventException _Event)
        {
            // getting a copy of the reference
            var eventCopy = MsgException;

            // now check copied reference
            if (eventCopy == null)
                return false;

            eventCopy(_Sender, _Event);
            return true;
        }

        //
        // EVENT HANDLER
        //

        protected void EventHandler_MsgException(object sender, EventException e)
        {
            // Lets a derived class attach these handlers to an inner object's events and pass them
            // on under its own events.
            fireMsgException(sender, e);
        }

        protected void EventHandler_MsgError(object sender, EventString e)
        {
            fireMsgError(sender, e);
        }

        protected void EventHandler_MsgInfo(object sender, EventString e)
        {
            fireMsgInfo(sender, e);
        }

        protected void EventHandler_MsgDebug(object sender, EventString e)
        {
            fireMsgDebug(sender, e);
        }
    }
}
