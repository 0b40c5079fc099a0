using System;


using ZALNOVIO.ALBEZO.Core.Helper;


namespace ZALNOVIO.ALBEZO.Core.Logging
{
    /// <summary>
    /// Order matters: IsWriteable compares levels numerically, so a message is written only when
    /// its level is at or below the current level (Off &lt; Error &lt; Info &lt; Debug).
    /// </summary>
    public enum ETTLogLevel
    {
        Off,
        Error,
        Info,
        Debug
    }

    /// <summary>
    /// Process-wide singleton logger; the constructor sets a 1 MByte limit, two rotating files and
    /// opens the log, but the level starts at Off so nothing is written until LogLevel is raised.
    /// </summary>
    public class ETTLog : ETTLogBase
    {
        // lock object for creating the instance
        private static object syncRoot = new Object();

        /// <summary>
        /// Instance
        /// </summary>
        public static ETTLog Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    // Double-checked locking; the second null test inside the lock stops two
                    // threads that both saw null from creating two instances.
                    lock (syncRoot)
                    {
                        if (m_Instance == null)
                            m_Instance = new ETTLog();
                    }
                }
                return m_Instance;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        private ETTLog()
            : base()
        {
            // set maximum file size to 1 MByte
            MaxFileSize = 1048576;

            // get the path of the log file
            GetLogPath();

            // setup the available log file in storage
            SetupLogFiles(2);

            // and finally open the file
            Open();
        }


        /// <summary>
        /// Write a single line of text
        /// </summary>
        /// <param name="_Level">Requested debug level</param>
        /// <param name="_Text">Text</param>
        /// <returns>true=Added to log file</returns>
        public bool WriteLine(ETTLogLevel _Level, string _Text)
        {
            // -- check if there is an output file and the debug level is small enough
            if (!IsWriteable(_Level))
                return false;

            // -- write info on level
            if (!WriteLevel(_Level))
                return false;

            // write the timestamp
            if (!WriteTimeStamp())
                return false;

            // and write the text
            if (!WriteText(_Text))
                return false;

            // and finally add a line feed
            if (!WriteText(System.Environment.NewLine))
                return false;

            // Each part is written separately, so a failure part-way leaves a partial line in the
            // file and returns false.
            return true;
        }

        /// <summary>
        /// Write a single line of text
        /// </summary>
        /// <param name="_Level">Requested debug level</param>
        /// <param name="_Name">Name</param>
        /// <param name="_Text">Text</param>
        /// <returns>true=Added to log file</returns>
        public bool WriteLine(ETTLogLevel _Level, string _Name, string _Text)
        {
            // -- check if there is an output file and the debug level is small enough
            if (!IsWriteable(_Level))
                return false;

            // -- write info on level
            if (!WriteLevel(_Level))
                return false;

            // write the timestamp
            if (!WriteTimeStamp())
                return false;

            // write the name
            if (!WriteText(_Name))
                return false;

            // write the name separator
            if (!WriteText(": "))
                return false;

            // and write the text
            if (!WriteText(_Text))
                return false;

            // and finally add a line feed
            if (!WriteText(System.Environment.NewLine))
                return false;

            // The output line reads as "level/current timestamp: name: text"; a rotation can occur
            // between any two parts, splitting one line across two files.
            return true;
        }
    }
}
