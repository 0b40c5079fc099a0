/*
 * Downloads firmware read by ETTIntel into a gateway on a worker thread. Execute makes a new
 * progress object and starts Worker with Parameter. Worker reads the gateway's version, flash page
 * size and erased value, and checks the version range. It splits the file into flash pages and
 * each page into blocks. For every page it erases the page, sends the blocks and writes the page,
 * then ends the download, reports the checksum and restarts the gateway. The outcome arrives
 * through the message events, MsgProgress and finally MsgExit, and is also kept in m_Result.
 */
using ZALNOVIO.ALBEZO.Core.Events;
using ZALNOVIO.ALBEZO.Core.Helper;
using ZALNOVIO.ALBEZO.Core.Interfaces;
using ZALNOVIO.ALBEZO.Gateway.Data;
using ZALNOVIO.ALBEZO.Gateway.Enums;
using ZALNOVIO.ALBEZO.Gateway.Events;
using ZALNOVIO.ALBEZO.Gateway.Interfaces;
using ZALNOVIO.ALBEZO.Gateway.Protocols;
using ZALNOVIO.ALBEZO.Memory.Binaer;
using ZALNOVIO.ALBEZO.Memory.Flash;
using ZALNOVIO.ALBEZO.Memory.Intel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace ZALNOVIO.ALBEZO.Gateway.Manager
    {
    public class ETTGwFirmwareDownload : ALBEZOLogEvents, IETTGwFirmwareDownload
        {
        /// <summary>
        /// Parameter 
        /// </summary>
        private ETTGwFwDownloadParameter m_Parameter = null;
        /// <summary>
        /// Parameter must be set before Execute. The run writes the gateway's page size and erased
        /// value into this same object, replacing the values set here.
        /// </summary>
        public ETTGwFwDownloadParameter Parameter
            {
            get { return m_Parameter; }
            set { m_Parameter = value; }
            }
        public bool EnableDebug { get; set; }
        /// <summary>
        /// Write-only: an assignment is passed to fireMsgDebug only when EnableDebug is true, and
        /// is dropped otherwise.
        /// </summary>
        private string DebugInfo
            {
            set { if (EnableDebug) fireMsgDebug(value); }
            }
        /// <summary>
        /// One instance is created per Execute and reused for every progress event, so handlers
        /// receive the same object, updated in place.
        /// </summary>
        private EventETTGatewayProgress m_ProgressData;
        /// <summary>
        /// Written by fireMsgExit on the worker thread and returned by Execute.
        /// </summary>
        private bool m_Result;
        // Gateway-Events
        public event EventHandler<EventBoolean> MsgExit;
        public event EventHandler<EventETTGatewayProgress> MsgProgress;

        /********************************************************************/
        private bool fireMsgExit(bool _Ok)
        {
            // The result is stored before the subscriber check, so Execute sees it even when
            // nobody listens to MsgExit.
            m_Result = _Ok;
            if (MsgExit == null)
                return false;
            MsgExit(this, new EventBoolean(_Ok));
            return true;
        }
        /********************************************************************/
        private bool fireMsgProgress(string _Info, int _Progress)
            {
            // With no subscriber, m_ProgressData is left untouched as well.
            if (MsgProgress == null)
                return false;
            m_ProgressData.MinorInfo = _Info;
            m_ProgressData.MinorProgress = _Progress;
            MsgProgress(this, m_ProgressData);
            return true;
            }
        /********************************************************************/
        public ETTGwFirmwareDownload()
            {
            m_Parameter = null;
            m_ProgressData = null;
            m_Result = false;
            }

        /***************************************************************************/
        private void Event_MsgDebug(object sender, EventString e)
        {
            fireMsgDebug(e.Text);
        }
        /***************************************************************************/
        private void Event_MsgInfo(object sender, EventString e)
        {
            fireMsgInfo(e.Text);
        }
        /***************************************************************************/
        private void Event_MsgError(object sender, EventString e)
        {
            fireMsgError(e.Text);
        }
        /***************************************************************************/
        private void Event_MsgException(object sender, EventException e)
        {
            // Rethrows instead of forwarding. When a helper raises this during a call made from
            // Worker, the exception unwinds into Worker's catch and ends the download.
            throw e.Value;
        }
        /***************************************************************************/
        private void SendProgressInformation(ref int _cntByte, int _sumByte, BinMemory _Block)
            {
            // _cntByte is the running byte total shared across calls through ref. Worked example:
            // 16 more bytes out of 256 gives (100*16)/256 = 6 in integer division. A zero total
            // skips the division and reports 0.
            int prgr = 0;

            // Gesamte Byte-Anzahl
            _cntByte += _Block.Size;

            // Prozent-Fortschritt
            if (_sumByte != 0)
                prgr = (100 * _cntByte) / _sumByte;

            // Senden
            string info = string.Format("0x{0:X6}", _Block.Address);
            // The info text is the block address as six hex digits, for example 0x001F00.
            fireMsgProgress(info, prgr);
            }
        /***************************************************************************/
        private List<BinMemory> GetFlashPagesFromFile(ETTGwFwDownloadParameter Parameter)
            {
            // m_ProgressData is set by Execute, so this method relies on running inside a Worker
            // started from there.
            fireMsgProgress("LoadFirmwareFromFile", 0);

            ETTIntel ReadHex = new ETTIntel();
            ReadHex.Debug = false;
            ReadHex.MsgException += new EventHandler<EventException>(Event_MsgException);
            ReadHex.MsgError += new EventHandler<EventString>(Event_MsgError);
            ReadHex.MsgInfo += new EventHandler<EventString>(Event_MsgInfo);
            ReadHex.MsgDebug += new EventHandler<EventString>(Event_MsgDebug);

            //----------------------------------
            List<BinMemory> Sections = null;
            // If the file cannot be read, the method falls through and returns null.
            if (ReadHex.ReadFromFile(Parameter.FilePath, out Sections))
            {
                foreach (BinMemory Section in Sections)
                    DebugInfo = string.Format("Addr=0x{0:X4}, Size=0x{1:X4}", Section.Address, Section.Size);

                // Intelfile in einzelnen Pages darstellen
                ETTFlashPageCollection FlashCollection = new ETTFlashPageCollection();
                FlashCollection.Debug = false;
                FlashCollection.MsgException += new EventHandler<EventException>(Event_MsgException);
                FlashCollection.MsgError += new EventHandler<EventString>(Event_MsgError);
                FlashCollection.MsgInfo += new EventHandler<EventString>(Event_MsgInfo);
                FlashCollection.MsgDebug += new EventHandler<EventString>(Event_MsgDebug);

                List<BinMemory> Pages = null;
                // Pages are cut using the PageSize and ErasedValue read from the gateway, which is
                // why ReadInfosFromGateway runs before this.
                if (FlashCollection.FlashPageCollection(Sections, Parameter.PageSize, Parameter.ErasedValue, out Pages))
                {
                    foreach (BinMemory Section in Pages)
                        DebugInfo = string.Format("Page: Addr=0x{0:X4}, Size=0x{1:X4}", Section.Address, Section.Size);

                    return Pages;
                }
            }
            // Null means either reading or paging failed; Worker turns it into an exception.
            return null;
        }
        /***************************************************************************/
        private bool ReadInfosFromGateway(ETTGwProtocol _GwProtocol, ETTGwFwDownloadParameter _Parameter, ETTGwVersion _GwVersion)
            {
            // Gateway-Controller-Version auslesen
            if (!_GwProtocol.GetVersion(_GwVersion))
                throw new Exception("GetVersion()");
            // Every failed query throws instead of returning false, so this method returns only
            // true. The version printed is the object that was passed to GetVersion.
            fireMsgInfo(string.Format("GatewayVersion = {0}.{1:00}", _GwVersion.Major, _GwVersion.Minor));

            //-----------------------------
            // Page-Size auslesen
            if (!_GwProtocol.GetFlashPageSize(ref _Parameter.PageSize))
                throw new Exception("GetFlashPageSize()");
            // ref goes into the parameter object's public field, so the gateway's page size
            // replaces the caller's value on that object.
            fireMsgInfo(string.Format("FlashPageSize = 0x{0:X}", _Parameter.PageSize));

            //-----------------------------
            // Erased-Value auslesen
            if (!_GwProtocol.GetFlashErasedValue(ref _Parameter.ErasedValue))
                throw new Exception("GetFlashErasedValue()");
            // The erased value is stored the same way, and it later pads pages and blocks.
            fireMsgInfo(string.Format("FlashErasedValue = 0x{0:X}", _Parameter.ErasedValue));

            return true;
            }
        /***************************************************************************/
        private bool CheckGwVersion(ETTGwFwDownloadParameter _Parameter, ETTGwVersion _GwVersion)
            {
            // Firmware für alle Versionen gültig ?
            if (_Parameter.VersionMin.Value == 0
                && _Parameter.VersionMax.Value == 0)
                return true;

            //--------------------------------------
            // Version prüfen
            if (_Parameter.VersionMin.Value != 0 && _GwVersion.Value < _Parameter.VersionMin.Value)
                {
                // A bound of 0 means no limit, and with both bounds 0 the check returned true
                // above. Worked example: with VersionMin 1.00 (0x0100), a gateway at 0.255
                // (0x00FF) is rejected.
                fireMsgError(string.Format("_GwVersion.V{0} < _Parameter.VersionMin.V{1}", _GwVersion.ToString(), _Parameter.VersionMin.ToString()));
                return false;
                }
            if (_Parameter.VersionMax.Value != 0 && _GwVersion.Value > _Parameter.VersionMax.Value)
                {
                // Mirrors the minimum check. With MajorVersion = 2, which gives 0x0200 to 0x02FF,
                // a gateway at 3.00 (0x0300) is rejected.
                fireMsgError(string.Format("_GwVersion.V{0} < _Parameter.VersionMax.V{1}", _GwVersion.ToString(), _Parameter.VersionMax.ToString()));
                return false;
                }
            return true;
            }
        /********************************************************************/
        void Worker(object _Parameter)
            {
            // Runs on the worker thread. Every failure becomes an exception, caught at the end, so
            // a run always finishes with exactly one MsgExit.
            ETTGwFwDownloadParameter Parameter = null;
            ETTGwProtocol GwProtocol = null;
            ETTGwVersion GwVersion = null;
            ETTFlashDownloadBlocks Blocks = new ETTFlashDownloadBlocks();
            // The block splitter's events go to the same handlers, so its reported exceptions also
            // abort this run.
            Blocks.MsgException += new EventHandler<EventException>(Event_MsgException);
            Blocks.MsgError += new EventHandler<EventString>(Event_MsgError);
            Blocks.MsgInfo += new EventHandler<EventString>(Event_MsgInfo);
            Blocks.MsgDebug += new EventHandler<EventString>(Event_MsgDebug);
            //-------------------------
            try
            {
                //-----------------------------
                // Parameter aktuallisieren
                Parameter = _Parameter as ETTGwFwDownloadParameter;
                // The thread argument arrives as object; a Parameter that was never set stops the
                // run here.
                if (Parameter == null)
                    throw new Exception("no Parameter");

                //-----------------------------
                // Gateway-Parameter aktuallisieren
                GwVersion = new ETTGwVersion();
                // A new protocol object is made per run, over the communicator and checksum type
                // from the parameter.
                GwProtocol = new ETTGwProtocol(Parameter.ChecksumType, Parameter.Communicator);
                //-----------------------------
                // Gateway-Infos auslesen
                if (!ReadInfosFromGateway(GwProtocol, Parameter, GwVersion))
                    throw new Exception("Error: ReadInfosFromGateway()");

                //-----------------------------
                // Versionen vergleichen
                if (!CheckGwVersion(Parameter, GwVersion))
                    throw new Exception("Error: CheckGwVersion()");

                //-----------------------------
                // Firmware aus der Datei einlesen (welche Pages sind gültig ?)
                List<BinMemory> PageCollection = GetFlashPagesFromFile(Parameter);
                if (PageCollection == null)
                    throw new Exception("Error: GetBlocsFromFile()");

                //-----------------------
                int prgrByteNoch = 0;
                // The sum of all page sizes is the denominator for the percentages.
                int prgrByteAlle = 0;
                // Gesamte Byte-Anzahl ermitteln
                foreach (BinMemory Page in PageCollection)
                        prgrByteAlle += Page.Size;

                //-----------------------------
                // Download-Start
                // Alte Daten im RAM des Gateways verwerfen
                if (!GwProtocol.DownloadFwStart())
                    throw new Exception("Error: DownloadFwStart()");

                // Per page, the order is: split into blocks, erase, send the blocks, then write.
                // Because splitting comes first, a splitting failure stops the run before that
                // page is erased.
                foreach (BinMemory Page in PageCollection)
                    {
                    //-----------------------------
                    // Page in Blocks schneiden
                    List<BinMemory> BlockCollection = null;
                    // BlockSize comes from the parameter, 16 by default; ErasedValue comes from
                    // the gateway.
                    if (!Blocks.DownloadBlockCollection(Page, Parameter.BlockSize, Parameter.ErasedValue, out BlockCollection))
                        throw new Exception(string.Format("Error: DownloadBlockCollection(0x{0:X})", Page.Address));

                    //----------------------
                    // Page löschen
                    if (!GwProtocol.FlashPageErase(Page.Address))
                        throw new Exception(string.Format("Error: FlashPageErase(0x{0:X})", Page.Address));

                    //----------------------
                    // Blocks senden: aktuelle Page mit Blocks im RAM erzeugen
                    foreach (BinMemory Block in BlockCollection)
                        {
                        //----------------------------
                        // GatewayDaten für Block erzeugen
                        ETTGwData GwData = new ETTGwData(Block.Address, Block.Data);

                        //----------------------------
                        // Block in RAM des Gateways senden
                        if (!GwProtocol.DownloadFwData(GwData))
                            throw new Exception(string.Format("Error: DownloadFwData(0x{0:X})", Block.Address));

                        //----------------------
                        // Progress aktuallisieren
                        SendProgressInformation(ref prgrByteNoch, prgrByteAlle, Block);
                        }

                    //----------------------
                    // Page ins Flash schreiben
                    if (!GwProtocol.FlashPageWrite(Page.Address))
                        throw new Exception(string.Format("Error: FlashPageWrite(0x{0:X})", Page.Address));
                }

                //----------------------------
                // GatewayDaten für Checksumme erzeugen
                ETTGwChecksum GwChecksum = new ETTGwChecksum();

                //-----------------------------
                // Alle Blocks übertragen: Download-Ende
                // Jetzt darf der Gateway-Controller die Firmware einrechnen
                if (!GwProtocol.DownloadFwEnd(GwChecksum))
                    throw new Exception("Error: DownloadFwEnd()");

                // Gateway-Firmware-Checksumme anzeigen
                fireMsgInfo(string.Format("Gateway-Firmware-Checksumme = 0x{0:X4}", GwChecksum.Data));

                //-----------------------------
                // Gateway-Controller-Restart
                // alle eingerechneten Daten müssen jetzt im Flash liegen
                if (!GwProtocol.Restart())
                    throw new Exception("Error: Restart()");

                // 100 is sent explicitly on success, whatever the block-based percentage last
                // reached.
                fireMsgProgress("FirmwareDownloadDone", 100);
                fireMsgExit(true);
            }
            catch (Exception e)
            {
                // On any failure, the exception is reported first and MsgExit(false) follows.
                fireMsgException(e);
                fireMsgExit(false);
            }
        }
        /******************************************************************/
        public string GetFileName()
            {
            // This throws when Parameter is null. Example: "fw/gw.hex" gives "gw.hex".
            return Path.GetFileName(m_Parameter.FilePath);
            }
        /******************************************************************/
        public bool Execute(bool _Wait)
            {
            //-------------------------------------------
            // Paremeters setzen
            m_Result = false;
            // A fresh progress object per run makes TimeStart mark the start of this run.
            m_ProgressData = new EventETTGatewayProgress();

            //-------------------------------------------
            // Zusatzthread starten
            Thread WorkerThread = new Thread(Worker);
            // The same m_Parameter reference is passed, so the worker's page size and erased value
            // land on it.
            WorkerThread.Start(m_Parameter);
            // Only when waiting does the return reflect the outcome. Otherwise Execute returns at
            // once, usually with the reset false, and the result comes through MsgExit.
            if (_Wait)
                WorkerThread.Join();

            return m_Result;
            }
        /******************************************************************/
        public bool Execute()
            {
            // The default does not block; completion is signalled by MsgExit.
            return Execute(false);
            }
        //***************************************************************************
        #region Interface-Methoden
        /***************************************************************************/
        event EventHandler<EventString> IETTGwFirmwareDownload.MsgDebug
            {
            // These explicit interface events forward to the log events inherited from
            // ALBEZOLogEvents.
            add { MsgDebug += value; }
            remove { MsgDebug -= value; }
            }
        /***************************************************************************/
        event EventHandler<EventString> IETTGwFirmwareDownload.MsgInfo
            {
            add { MsgInfo += value; }
            remove { MsgInfo -= value; }
            }
        /***************************************************************************/
        event EventHandler<EventString> IETTGwFirmwareDownload.MsgError
            {
            add { MsgError += value; }
            remove { MsgError -= value; }
            }
        /***************************************************************************/
        event EventHandler<EventException> IETTGwFirmwareDownload.MsgException
            {
            add { MsgException += value; }
            remove { MsgException -= value; }
            }
        #endregion
        }
    }
