using System;

namespace ZALNOVIO.ALBEZO.Net.Events
{
    /// <summary>
    /// Ereignis von HttpDungeon nach einer HTTP-Abfrage
    /// Event of HttpDungeon after HTTP Query
    /// </summary>
    public class EventHttpResult : EventArgs
    {
        /// <summary>
        /// True wenn die HTTP-Abfrage ok ist
        /// True wenn die HTTP-Abfrage ok ist
        /// </summary>
        public bool Ok { get; private set; }
        /// <summary>
        /// HTTP-Abfrageergebnis als Text
        /// HTTP-Abfrageergebnis als Text
        /// </summary>
        public string Result { get; private set; }

        /// <summary>
        /// Erstellt und initialisiert den EventHttpResult
        /// Erstellt und initialisiert den EventHttpResult
        /// </summary>
        /// <param name="_Ok">True wenn die HTTP-Abfrage ok ist</param>
        /// <param name="_Result">HTTP-Abfrageergebnis als Text</param>
        public EventHttpResult(bool _Ok, string _Result)
        {
            // Ok starts from the caller's value; only the NAK check below can lower it, never
            // raise it.
            Ok = _Ok;
            Result = _Result;
            // A reply starting with "NAK" overrides the caller's flag and is always reported as
            // failed, e.g. "NAK:busy" gives Ok false even after a completed request. Texts shorter
            // than three characters skip the check, so Substring cannot throw. A null result
            // throws here, and the check is case-sensitive.
            if(Result.Length >= 3 && Result.Substring(0, 3) == "NAK")
            {
                Ok = false;
            }
        }

        /// <summary>
        /// Erstellt und initialisiert den EventHttpResult
        /// Erstellt und initialisiert den EventHttpResult
        /// </summary>
        /// <param name="_Result">HTTP-Abfrageergebnis als Text</param>
        public EventHttpResult(string _Result) : this(true, _Result)
        {
        }
    }
}
