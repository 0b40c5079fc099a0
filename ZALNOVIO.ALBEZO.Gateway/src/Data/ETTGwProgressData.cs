/*
 * Holds major and minor progress texts and percentages plus timing. StartTime is fixed when the
 * object is created, and Runtime changes only when UpdateRuntime is called.
 */
using System;

namespace ZALNOVIO.ALBEZO.Gateway.Data
    {
    public class ETTGwProgressData
        {
        public String MajorInfo { get; set; }
        public Int32 MajorProgress { get; set; }
        public String MinorInfo { get; set; }
        public Int32 MinorProgress { get; set; }

        public DateTime StartTime { get; set; }
        public TimeSpan Runtime { get; set; }
        /******************************/
        public ETTGwProgressData()
            {
            StartTime = DateTime.Now;
            }
        /******************************/
        public void UpdateRuntime()
            {
            // Elapsed time since construction. For example, 90 seconds after creation it gives
            // 00:01:30.
            Runtime = (DateTime.Now - StartTime);
            }
        /******************************/
        public void CopyTo(ETTGwProgressData _Des)
            {
            // Only the four info and progress fields are copied. The target's StartTime and
            // Runtime stay as they were.
            _Des.MajorInfo = MajorInfo;
            _Des.MajorProgress = MajorProgress;
            _Des.MinorInfo = MinorInfo;
            _Des.MinorProgress = MinorProgress;
            }
        }
    }
