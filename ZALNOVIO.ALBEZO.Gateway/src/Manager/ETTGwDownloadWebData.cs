/*
 * Copies a local directory tree to the FTP communicator on a background thread, one file at a
 * time. Execute starts Worker with the root path set earlier through RootDir. Worker flattens the
 * tree with ReadFiles into entries whose target paths use forward slashes, loads each file into
 * memory and passes it to WriteFile, trying up to MAX_RETRY times. Progress goes out through
 * MsgProgress on one shared progress object. The outcome goes out through MsgExit, which also
 * stores it in m_Result for Execute to return. Any failure stops the remaining copy and is
 * reported as an exception, followed by MsgExit(false).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ZALNOVIO.ALBEZO.Core.Helper;
using ZALNOVIO.ALBEZO.Core.Events;
using ZALNOVIO.ALBEZO.Gateway.Events;
using ZALNOVIO.ALBEZO.Gateway.Interfaces;
using ZALNOVIO.ALBEZO.Net.Communicators;
using System.IO;

namespace ZALNOVIO.ALBEZO.Gateway.Manager
{
    //#############################################################################################################
    public class ETTGwDownloadWebData : ALBEZOLogEvents, IETTGwDownloadWebData
    {
        /// <summary>
        /// Created once per Execute run and refilled by every progress event, so handlers receive
        /// the same instance each time.
        /// </summary>
        private EventETTGatewayProgress m_ProgressData;
        /// <summary>
        /// Outcome of the last finished run; written by fireMsgExit on the worker thread and read
        /// back by Execute.
        /// </summary>
        private Boolean m_Result;
        /// <summary>
        /// Stays null until RootDir is called, and a null root makes Worker fail with "no RootDir".
        /// </summary>
        private string m_RootDir;
        /// <summary>
        /// Total WriteFile attempts per file, the first attempt included.
        /// </summary>
        private int MAX_RETRY = 5;
        ALBEZOFtpCommunicator m_FtpCommunicator;

        #region Public
        //#############################################################################################################
        // EVENT ExitEvent
        public event EventHandler<EventBoolean> MsgExit;
        //---------------------------------------------------------------------------------------------------------------
        private Boolean fireMsgExit(Boolean _Ok)
        {
            // Stored before the subscriber check, so Execute(true) still gets the result when
            // nobody listens to MsgExit.
            m_Result = _Ok;
            if (MsgExit == null)
            {
                return false;
            }

            MsgExit(this, new EventBoolean(_Ok));
            return true;
        }


        //#############################################################################################################
        // EVENT ProgressEvent
        public event EventHandler<EventETTGatewayProgress> MsgProgress;
        //------------------------------------------------------------------------------------------------------------
        private bool fireMsgProgress(string _Info, int _Progress)
        {
            if (MsgProgress == null)
            {
                return false;
            }

            // Only the minor fields are overwritten; the other fields of the shared object keep
            // whatever they held.
            m_ProgressData.MinorInfo = _Info;
            m_ProgressData.MinorProgress = _Progress;

            MsgProgress(this, m_ProgressData);

            return true;
        }


        //---------------------------------------------------------------------
        public ETTGwDownloadWebData(ALBEZOFtpCommunicator _FtpCommunicator)
        {
            m_FtpCommunicator = _FtpCommunicator;
            // Stays null until Execute creates it, which happens before the worker that raises
            // progress is started.
            m_ProgressData = null;
            m_Result = false;
            m_RootDir = null;
        }

       //---------------------------------------------------------------------
        private void Event_MsgDebug(object sender, EventString e)
        {
            fireMsgDebug(e.Text);
        }
        //---------------------------------------------------------------------
        private void Event_MsgInfo(object sender, EventString e)
        {
            fireMsgInfo(e.Text);
        }
        //---------------------------------------------------------------------
        private void Event_MsgError(object sender, EventString e)
        {
            fireMsgError(e.Text);
        }
        //-------------------------------------------------------------------------    
        private void Event_MsgException(object sender, EventException e)
        {
            throw e.Value;
        }



        //-------------------------------------------------------------------------        
        private void SendProgressInformation(int _Count,int _Size,string _Path)
        {
            // Integer percentage of files started, rounded down: index 3 of 8 gives 300 / 8 = 37.
            // Size is at least 1 here because Worker calls this only inside its loop, so the last
            // file reports under 100 and Worker sends 100 itself after the loop.
            int progress = ((100 * _Count) / _Size);

            fireMsgProgress(_Path, progress);
        }


        #endregion

        #region private

        //-------------------------------------------------------------------------
        private void ReadFiles(ref List<EETTFTPFile> _lstFiles, string _SrcDir, String _DesDir)
        {
            // Files of this folder are listed before its subfolders, each tagged with the folder
            // it is read from and the target folder it goes to.
            foreach (String name in Directory.GetFiles(_SrcDir, "*.*"))
            {
                EETTFTPFile MyDatei = new EETTFTPFile();

                MyDatei.File = Path.GetFileName(name);
                MyDatei.SrcDir = _SrcDir;
                MyDatei.DesDir = _DesDir;
                _lstFiles.Add(MyDatei);
            }



            // Subfolders are walked depth-first, with each name appended to the target path after
            // a forward slash: from an empty target, root/a/x.txt gets target "/a" and is written
            // as "/a/x.txt".
            foreach (String name in Directory.GetDirectories(_SrcDir))
            {
                String SubDesDir = Path.GetFileName(name);
                if (SubDesDir == @"\")
                {
                    SubDesDir = @"/";
                }

                String NewDesDir = _DesDir + @"/" + SubDesDir;

                ReadFiles(ref _lstFiles, name, NewDesDir);

            }
        }


        //-------------------------------------------------------------------------
        private void Worker(object _RootDir)
        {
            string rootPath =null;
            int RetryCount= 0;

            try
            {
                // A non-string argument also becomes null here and takes the same error path.
                rootPath = _RootDir as String;
                if (rootPath == null)
                {
                    throw new Exception("no RootDir");
                }

                List<EETTFTPFile> lsFiles = new List<EETTFTPFile>();
                // Root files get an empty target folder, so their FTP path is "/" plus the file
                // name.
                ReadFiles(ref lsFiles, rootPath, String.Empty);

                for (int i = 0; i < lsFiles.Count; i++)
                {
                    String lFileName = lsFiles[i].DesDir + "/" + lsFiles[i].File;

                    SendProgressInformation(i, lsFiles.Count, lFileName);

                    // The local path is rebuilt with the platform separator, while the FTP path in
                    // lFileName uses forward slashes.
                    using (FileStream fs = System.IO.File.OpenRead((lsFiles[i].SrcDir + Path.DirectorySeparatorChar + lsFiles[i].File)))
                    {
                        MemoryStream ms = new MemoryStream();
                        // The memory stream is sized to the whole file and filled through its
                        // buffer, so each file sits fully in memory while it is sent.
                        ms.SetLength(fs.Length);
                        fs.Read(ms.GetBuffer(), 0, (int)fs.Length);

                        // Only a false return is retried; an exception from WriteFile goes
                        // straight to the catch and ends the run.
                        for (RetryCount = 0; RetryCount < MAX_RETRY; RetryCount++)
                        {
                            if (m_FtpCommunicator.WriteFile(lFileName, ms))
                            {
                                break;
                            }
                        }

                        // RetryCount reaches MAX_RETRY only if no attempt succeeded: five false
                        // returns leave it at 5, while success on the first try breaks out at 0.
                        if (RetryCount >= MAX_RETRY)
                        {
                            throw new Exception("Web-Download: " + lFileName);
                        }

                        // Half-second pause after each written file, so N files take at least N/2
                        // seconds.
                        Thread.Sleep(500);
                    }
                }

                fireMsgProgress("WebDownloadDone",100);
                fireMsgExit(true);
            }
            catch (Exception ex)
            {
                // A missing root, file access errors and exhausted retries all land here: the
                // exception is reported first and then the run closes with a false result.
                fireMsgException(ex);
                fireMsgExit(false);
            }

        }
        #endregion

        //#############################################################################################################
        #region IETTProjectDownloadWeb Members
        public void RootDir(string _Path)
        {
            // The value is handed to the worker when Execute starts it, so changing it afterwards
            // does not affect a run already under way.
            m_RootDir = _Path;
        }

        public bool Execute(Boolean _Wait)
        {
            // Reset so that a true result from an earlier run is not returned again.
            m_Result = false;
            m_ProgressData = new EventETTGatewayProgress();

            Thread lWorker = new Thread(new ParameterizedThreadStart(Worker));
            lWorker.Start(m_RootDir);

            // Without waiting, the returned m_Result is whatever the worker has stored by now,
            // normally still false; the real outcome arrives through MsgExit.
            if (_Wait)
            {
                lWorker.Join();
            }

            return m_Result;
        }

        public bool Execute()
        {
            // Starts the copy and returns at once.
            return Execute(false);
        }
        #endregion

    }
}
