using System;
using System.IO;
using System.Text;
using System.Reflection;
using System.Collections.Generic;

using ZALNOVIO.ALBEZO.Core.Helper;

namespace ZALNOVIO.ALBEZO.Core.Logging
{
    /// <summary>
    /// Base of the rotating log: one open StreamWriter on the first file, rotated into numbered
    /// siblings once the counted size passes MaxFileSize.
    /// </summary>
    public class ETTLogBase
    {
        // variables
        private ETTLogLevel m_LogLevel = ETTLogLevel.Off;       // debug level
        private StreamWriter m_swLog = null;                    // stream for output file
        /// <summary>
        /// Counts characters written since open plus the byte length found at open, so with
        /// non-ASCII text it undercounts the real byte size.
        /// </summary>
        private long m_FileSize = 0x0;                          // size of the current log file
        /// <summary>
        /// Index 0 is the active file; higher indexes are older files, and the last one is deleted
        /// on rotation.
        /// </summary>
        private List<String> m_LogFiles = new List<String>();   // all log files
    
        // volatile: The volatile modifier is used to declare a field whose value can be modified by either
        //           the operating system, the hardware, or a concurrently executing thread
        // https://msdn.microsoft.com/library/x13ttww7
        protected static volatile ETTLog m_Instance;

        // save path to logfile
        protected String m_FilePath;


        // -----------------------------------------------------------------------------
        // -- Var - GET/SET
        // -----------------------------------------------------------------------------

        /// <summary>
        /// Log level
        /// </summary>
        public ETTLogLevel LogLevel
        {
            get { return m_LogLevel; }
            set 
            {
                if (m_LogLevel != value)
                {
                    // -- close stream, if unwriteable
                    if (value == ETTLogLevel.Off)
                    {
                        Close();
                    }
                    // -- reopen stream, if the level leaves Off
                    else if (m_LogLevel == ETTLogLevel.Off && m_swLog == null)
                    {
                        Open();
                    }

                    // -- Set the App Loge Level with out log file
                    m_LogLevel = value;

                    // Fired after the new level is stored, so handlers reading LogLevel see the
                    // new value.
                    fireLevelChanged();
                } 
            }
        }

        /// <summary>
        /// File path ob log file
        /// </summary>
        public String FilePath
        {
            get { return m_FilePath; }
            protected set { m_FilePath = value; }
        }

        /// <summary>
        /// List of all log files
        /// </summary>
        public List<String> LogFiles
        {
            // Returns the live list, not a copy; callers changing it alter the rotation targets.
            get { return m_LogFiles; }
        }

        /// <summary>
        /// Maximum size of a single log file in bytes
        /// </summary>
        public int MaxFileSize { get; set; }

        /// <summary>
        /// Maximum number of log files
        /// </summary>
        public int MaxFileCount
        {
            get
            {
                // The count is the list length, so it is zero when no file path was set, and
                // ChangeFiles would then index out of range.
                return m_LogFiles.Count;
            }
            set
            {
                // Rebuilds the name list from FilePath; it neither reopens the stream nor renames
                // existing files.
                SetupLogFiles(value);
            }
        }

        /// <summary>
        /// File size of log file
        /// </summary>
        public long FileSize { get { return m_FileSize; } }


        // -----------------------------------------------------------------------------
        // -- EVENTS
        // -----------------------------------------------------------------------------
        /// <summary>
        /// OnChange ETTLogLevel
        /// </summary>
        public event EventHandler<EventArgs> LevelChanged;

        /// <summary>
        /// OnChange Log File
        /// </summary>
        public event EventHandler<ETTLogEvent> LogChanged;

        /// <summary>
        /// Fire Event Change Level
        /// http://stackoverflow.com/questions/786383/c-sharp-events-and-thread-safety
        /// </summary>
        private void fireLevelChanged()
        {
            // getting a copy of the reference
            var eventCopy = LevelChanged;

            // now check copied reference
            if (eventCopy == null)
                return;

            // Handlers run on the thread that changed the level.
            eventCopy(this, new EventArgs());
        }

        /// <summary>
        /// Fire Event On Write
        /// http://stackoverflow.com/questions/786383/c-sharp-events-and-thread-safety
        /// </summary>
        private void fireLogChanged()
        {
            // getting a copy of the reference
            var eventCopy = LogChanged;

            // now check copied reference
            if (eventCopy == null)
                return;

            // The event carries the same list instance held by the logger, not a snapshot.
            eventCopy(this, new ETTLogEvent(m_FileSize, m_LogFiles));
        }


        // -----------------------------------------------------------------------------
        // -- CHANGE LOG FILES
        // -----------------------------------------------------------------------------
        /// <summary>
        /// Delete File
        /// </summary>
        /// <param name="_FilePath">Path of the file</param>
        private void DeleteFile(String _FilePath)
        {
            try
            {
                // Errors are swallowed so a locked or missing file never breaks rotation.
                if (File.Exists(_FilePath))
                {
                    File.Delete(_FilePath);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Move / Rename File
        /// </summary>
        /// <param name="_OldPath">Path of the source file</param>
        /// <param name="_NewPath">Path of the destinatiuon file</param>
        private void RenameFile(String _OldPath, String _NewPath)
        {
            // File.Move fails if the target exists; the failure is ignored, so a file that could
            // not be shifted stays in place.
            try
            {
                // http://msdn.microsoft.com/de-de/library/system.io.file.move(v=vs.110).aspx
                File.Move(_OldPath, _NewPath);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Shift the log files in the storage
        /// </summary>
        private void ChangeFiles()
        {
            // The stream must be closed first, otherwise the active file is still open and cannot
            // be renamed.
            Close();

            // delete last file
            String strFile = m_LogFiles[MaxFileCount - 1];
            // The oldest file is removed first so the rename into the last slot finds a free
            // target.
            DeleteFile(strFile);

            // shift the files
            for (int nIndex = (MaxFileCount - 2); nIndex >= 0; nIndex--)
            {
                // Shifting runs from the back so each target is already free; with 2 files: delete
                // app.1.log, then app.log becomes app.1.log.
                RenameFile(m_LogFiles[nIndex], m_LogFiles[nIndex + 1]);
            }

            // Reopening creates a fresh active file, and m_FileSize is reset from its length,
            // normally 0.
            Open();
        }

        /// <summary>
        /// Setup the Log File configuration
        /// </summary>
        /// <param name="_LogFileCount">Maximum log files</param>
        protected void SetupLogFiles(int _LogFileCount)
        {
            // first clear old List
            m_LogFiles.Clear();

            // now build new list
            if (String.IsNullOrEmpty(m_FilePath))
                return;

            // -- add file 0
            m_LogFiles.Add(m_FilePath);

            // -- get file path
            String strLogDirectory = System.IO.Path.GetDirectoryName(m_FilePath);
            // With "C:\x\app.exe.log", the name is "app.exe" and the extension ".log", giving
            // "C:\x\app.exe.1.log" for index 1.
            String strLogFileName = System.IO.Path.GetFileNameWithoutExtension(m_FilePath);
            String strLogFileExt = System.IO.Path.GetExtension(m_FilePath);

            // -- add all other            
            for (int nIndex = 1; nIndex < _LogFileCount; nIndex++)
            {
                // Indexes start at 1 because slot 0 is the path itself; a count of 0 or 1 still
                // yields that one entry.
                String strNewFile = strLogDirectory + System.IO.Path.DirectorySeparatorChar + strLogFileName + "." + nIndex + strLogFileExt;
                m_LogFiles.Add(strNewFile);
            }
        }


        // -----------------------------------------------------------------------------
        // -- OPEN CLOSE
        // -----------------------------------------------------------------------------
        /// <summary>
        /// Open the stream to file
        /// </summary>
        /// <returns>true=Success</returns>
        protected Boolean Open()
        {
            // Any failure leaves the logger unopened, so m_swLog stays null and IsWriteable
            // returns false.
            Boolean bReturn = false;

            try
            {
                // First create directory, if directory does not exist
                if (!File.Exists(m_FilePath))
                {
                    // -- create directory
                    try 
                    { 
                        // get the path
                        string strPath = System.IO.Path.GetDirectoryName(m_FilePath);

                        // create it
                        Directory.CreateDirectory(strPath); 
                    }
                    catch
                    { 
                        // The inner error is replaced, and the outer catch turns it into a false
                        // return anyway.
                        throw new Exception("Cannot create directory!");
                    }
                }
                // Appends to an existing file; UTF8Encoding(false) writes no byte order mark, so
                // appended parts do not gain marks in the middle.
                m_swLog = new StreamWriter(m_FilePath, true, new UTF8Encoding(false));

                // -- turn on autoflush
                m_swLog.AutoFlush = true;

                // -- get the file size
                m_FileSize = m_swLog.BaseStream.Length;

                // Reports the size read from the existing file so listeners start from the real
                // size.
                fireLogChanged();

                // -- report
                bReturn = true;
            }
            catch
            {
                // -- report
                bReturn = false;
            }

            return bReturn;
        }

        /// <summary>
        /// Close the stream to file
        /// </summary>
        /// <returns>true=success</returns>
        protected Boolean Close()
        {
            // Returns true also when nothing was open, so a second Close is harmless.
            Boolean bReturn = false;

            try
            {
                // -- can close only, if open is done
                if (m_swLog != null)
                {
                    // -- flush all strings
                    m_swLog.Flush();

                    // -- close the file
                    m_swLog.Close();

                    // -- Grab the garbage
                    m_swLog = null;

                }
                // -- report
                bReturn = true;
            }
            catch
            {
                // -- report
                bReturn = false;
            }

            return bReturn;
        }


        // -----------------------------------------------------------------------------
        // -- LOG PATH
        // -----------------------------------------------------------------------------
        /// <summary>
        /// Get the path of the log file
        /// </summary>
        protected void GetLogPath()
        {
            // first get the app data directory
            string strAppData =  System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

            // now get the executable file
            Assembly assembly = Assembly.GetEntryAssembly();

            // now get the settings
            String strCompany = AssemblyInfo.Company(assembly);
            // Company and Product fall back to "NoCompany"/"NoProduct", so the path always has
            // both folder levels.
            String strProduct = AssemblyInfo.Product(assembly);
            string strAssemblyPath =  AssemblyInfo.AssemblyPath(assembly);
            // With no entry assembly the path is empty and the file name becomes just ".log".
            String strFile = Path.GetFileName(strAssemblyPath);

            // now conbine all to a save filepath
            m_FilePath = strAppData + Path.DirectorySeparatorChar;
            m_FilePath = m_FilePath + strCompany + Path.DirectorySeparatorChar;
            m_FilePath = m_FilePath + strProduct + Path.DirectorySeparatorChar;
            // Example: LocalAppData\Company\Product\App.exe.log.
            m_FilePath = m_FilePath + strFile + ".log";
        }


        // -----------------------------------------------------------------------------
        // -- WRITE METHODS
        // -----------------------------------------------------------------------------
        /// <summary>
        /// Write a message to the log file
        /// </summary>
        /// <param name="_Text">Logging Message</param>
        /// <returns>true=success</returns>
        protected Boolean WriteText(String _Text)
        {
            // A null stream throws here and is reported as false rather than raised.
            try
            {
                // -- write the string
                m_swLog.Write(_Text);

                // -- flush it to the file
                m_swLog.Flush();

                // -- check how many characters we have written
                m_FileSize = m_FileSize + _Text.Length;

                // -- check if it is necessary to change the log files
                if (m_FileSize > MaxFileSize)
                {
                    // Rotation is checked after each part, so the line that crosses the limit is
                    // split across the old and the new file.
                    ChangeFiles();
                }

                // -- changed on log file
                fireLogChanged();

                return true;
            }
            catch
            {
                // A failure in ChangeFiles or in a LogChanged handler also lands here as false.
                return false;
            }
        }

        /// <summary>
        /// Write level inside log file
        /// </summary>
        /// <param name="_Level">Level of text</param>
        /// <returns>true=Success</returns>
        protected Boolean WriteLevel(ETTLogLevel _Level)
        {
            // Writes both the message level and the current level, e.g. "E/D " for an error logged
            // at Debug.
            if (!WriteText(String.Format("{0}/{1} ", ShortInfo(_Level), ShortInfo(m_LogLevel))))
                return false;

            return true;
        }

        /// <summary>
        /// Write time stamp to the log file
        /// </summary>
        /// <returns>true=success</returns>
        protected Boolean WriteTimeStamp()
        {
            DateTime dtNow = DateTime.Now;

            // Local time with four fractional digits, e.g. "2020-01-02 03:04:05.1234: ".
            if (!WriteText(dtNow.ToString("yyyy-MM-dd HH:mm:ss.ffff: ")))
                return false;

            return true;
        }

        // -----------------------------------------------------------------------------
        // -- FLUSH
        // -----------------------------------------------------------------------------
        /// <summary>
        /// Flush pending output to file
        /// </summary>
        public void Flush()
        {
            // Safe to call before Open or after Close.
            if (m_swLog == null)
                return;

            m_swLog.Flush();
        }


        // -----------------------------------------------------------------------------
        // -- WRITE CHECK
        // -----------------------------------------------------------------------------
        /// <summary>
        /// Can we write?
        /// </summary>
        /// <param name="_Level">Requested log level</param>
        /// <returns>true=writeable</returns>
        public bool IsWriteable (ETTLogLevel _Level)
        {
            // -- do we write to a file
            if (m_swLog == null)
                return false;

            // -- requested level is off
            if (_Level == ETTLogLevel.Off)
                return false;

            // -- current level is off
            if (m_LogLevel == ETTLogLevel.Off)
                return false;

            // -- current log level is too low to write
            if (m_LogLevel < _Level)
                return false;

            // okay we can write
            return true;
        }


        // -----------------------------------------------------------------------------
        // -- INFO HELPER
        // -----------------------------------------------------------------------------
        /// <summary>
        /// Get short info of log level
        /// </summary>
        /// <param name="_Level">Requested level</param>
        /// <returns>Short info string O/E/I/D</returns>
        public String ShortInfo (ETTLogLevel _Level)
        {
            // Values outside the enum, possible through a cast, give "?".
            switch (_Level)
	        {
                case ETTLogLevel.Off:   return "O";
                case ETTLogLevel.Error: return "E";
                case ETTLogLevel.Info:  return "I";
                case ETTLogLevel.Debug: return "D";
		        default: break;
            }
            return "?";
        }

        /// <summary>
        /// Get current short log info
        /// </summary>
        /// <returns>Short info string O/E/I/D</returns>
        public String ShortInfo()
        {
            return ShortInfo(m_LogLevel);
        }

        /// <summary>
        /// Get long info of log level
        /// </summary>
        /// <param name="_Level">Requested level</param>
        /// <returns>Long info string Off/Error/Info/Debug</returns>
        public String LongInfo(ETTLogLevel _Level)
        {
            // Values outside the enum give "???".
            switch (_Level)
            {
                case ETTLogLevel.Off:   return "Off";
                case ETTLogLevel.Error: return "Error";
                case ETTLogLevel.Info:  return "Info";
                case ETTLogLevel.Debug: return "Debug";
                default: break;
            }
            return "???";
        }

        /// <summary>
        /// Get current long log info
        /// </summary>
        /// <returns>Long info string Off/Error/Info/Debug</returns>
        public String LongInfo()
        {
            return LongInfo(m_LogLevel);
        }

    
    }
}
