/*
 * Event data for progress reports: major and minor texts and percentages, plus start, current and
 * elapsed times.
 */
using System;

namespace ZALNOVIO.ALBEZO.Gateway.Events
    {
    public class EventETTGatewayProgress : EventArgs
        {
        public string MajorInfo { get; set; }
        public int MajorProgress { get;  set; }
        public string MinorInfo { get;  set; }
        public int MinorProgress { get; set; }

        public DateTime TimeStart { get;  set; }
        public DateTime TimeNow { get; set; }
        public TimeSpan TimeRun { get; set; }

        /******************************/
        public EventETTGatewayProgress()
            {
            TimeNow = DateTime.Now;
            // TimeStart is copied from TimeNow, so TimeRun starts at exactly zero.
            TimeStart = TimeNow;
            UpdateRuntime();
            }
        /******************************/
        public void UpdateRuntime()
            {
            TimeNow = DateTime.Now;
            // Both TimeNow and TimeRun are refreshed together, so TimeRun always equals TimeNow
            // minus TimeStart.
            TimeRun = TimeNow - TimeStart;
            }
        }
    }
