/*
 * Carries an upload outcome: Ok starts false, and Result starts as an empty string list.
 */
using System;
using System.Collections.Generic;

namespace ZALNOVIO.ALBEZO.Net.Events
{
    public class EventXcrResult : EventArgs
    {
        public bool Ok { get; set; }

        public List<string> Result { get; private set; }

        public EventXcrResult()
        {
            this.Ok = false;
            this.Result = new List<string>();
        }
    }
}
