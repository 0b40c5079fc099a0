/*
 * Downloads a project to a DMX gateway on a background thread, in a fixed sequence of stages, and
 * reports progress and a final success flag through events. Execute chooses the project data
 * source (empty or current), resets the result and the progress object, and starts Worker,
 * optionally blocking until it ends. Worker checks the gateway version, then compiles the project
 * and writes it over the gateway protocol in ascending address order. It then builds the remote
 * HTML page and uploads it by FTP, and finally writes mail settings, the serialized project and,
 * if enabled, Ethernet settings. The compile stage fills m_KnxObjDict and m_SendingTable, which
 * the remote stage reads, so the stage order matters. Any exception in a stage ends the run with
 * an exception message and an exit flag of false.
 */
using ZALNOVIO.ALBEZO.Core.Events;
using ZALNOVIO.ALBEZO.Core.Helper;
using ZALNOVIO.ALBEZO.Core.Logging;
using ZALNOVIO.ALBEZO.DMX.Gateway3.Project.Compiler;
using ZALNOVIO.ALBEZO.DMX.Gateway3.Project.Data;
using ZALNOVIO.ALBEZO.DMX.Gateway3.Project.jQuery;
using ZALNOVIO.ALBEZO.Gateway.Data;
using ZALNOVIO.ALBEZO.Gateway.Events;
using ZALNOVIO.ALBEZO.Gateway.Interfaces;
using ZALNOVIO.ALBEZO.Gateway.Protocols;
using ZALNOVIO.ALBEZO.Language;
using ZALNOVIO.ALBEZO.Net.Communicators;
using ZALNOVIO.ALBEZO.Net.Events;
using WelraTia.Ett.Common;
using WelraTia.Ett.Data;
using WelraTia.Ett.Data.Dmx;
using WelraTia.Ett.Data.General;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace ZALNOVIO.ALBEZO.DMX.Gateway3.Project.Download
{
    /// <summary>
    /// Downloads a project to the DMX gateway 3.
    /// </summary>
    public class DMXGw3ProjectDownload : ALBEZOLogEvents, IETTGwDownloadProject
    {
        #region Constants

        /// <summary>
        /// Milliseconds passed to Thread.Sleep after several progress updates; DELAY_FINISHED is
        /// slept once, just before the final 100% report.
        /// </summary>
        const int DELAY_ANZEIGE = 50;
        const int DELAY_FINISHED = 1000;
        const int FLASH_START = 0x00;
        /// <summary>
        /// Target path on the gateway's FTP server for the generated remote page written by
        /// GatewayRemote.
        /// </summary>
        const string FILEPATH_INDEX_HTML = "/http/remote/index.html";

        #endregion

        #region Member variables

        /// <summary>
        /// Run settings handed to the worker thread by Execute; it must be assigned before Execute,
        /// because the worker throws when it receives null.
        /// </summary>
        DMXGw3ProjectDownloadParameter m_Parameter;
        /// <summary>
        /// One progress object per run, created in Execute; every fire*Data call changes fields on
        /// this same instance and raises it again, so each event carries the latest major and minor
        /// values together.
        /// </summary>
        EventETTGatewayProgress m_ProgressData;
        /// <summary>
        /// Outcome of the last run, reset to false by Execute and set by fireMsgExit; Execute
        /// returns it.
        /// </summary>
        bool m_Result;

        ETTLog m_Log;

        /// <summary>
        /// Both dictionaries are recreated and filled by the compiler in WriteDownloadData, then
        /// passed to the remote XML builder in GatewayRemote, so GatewayProjekt has to run before
        /// GatewayRemote.
        /// </summary>
        EKnxObjectDictionary m_KnxObjDict;
        EDmxSendingTableDict m_SendingTable;

        EventException m_FtpEventException;

        /// <summary>
        /// Chosen in Execute: the empty instance for an empty-project run, otherwise the current
        /// instance. It supplies DMX groups, project settings, mail data and the data root that is
        /// serialized.
        /// </summary>
        DataConnector m_DataConnector;

        /// <summary>
        /// Passed on to the compiler and to the remote XML generation so both work from the same
        /// empty/non-empty choice.
        /// </summary>
        bool m_EmptyProj;

        #endregion

        #region new-Method

        /// <summary>
        /// Only picks up the log singleton; Parameter has to be set separately before Execute.
        /// </summary>
        public DMXGw3ProjectDownload()
        {
            m_Log = ETTLog.Instance;
        }
        #endregion

        #region Object properties

        public DMXGw3ProjectDownloadParameter Parameter
        {
            get { return m_Parameter; }
            set { m_Parameter = value; }
        }

        /// <summary>
        /// TextCollection as shortcut
        /// </summary>
        public ETTTranslatedTextCollection Texte
        {
            // Reads through Parameter, so it can only be used once Parameter has been assigned.
            get { return Parameter.Texte; }
        }

        /// <summary>
        /// Get/Set EnableDebug
        /// </summary>
        public bool EnableDebug
        {
            // Controls whether assignments to DebugInfo are forwarded as debug messages.
            set;
            get;
        }

        /// <summary>
        /// Shortcut to send Debug-Message
        /// </summary>
        string DebugInfo
        {
            // Write-only shortcut: an assigned text is raised as a debug message only when
            // EnableDebug is true, otherwise it is dropped.
            set { if (EnableDebug) { this.fireMsgDebug(value); } }
        }

        #endregion


        #region Events

        /// <summary>
        /// Raised once at the end of each Worker run, with true after all stages and false after
        /// any exception.
        /// </summary>
        public event EventHandler<EventBoolean> MsgExit;

        public event EventHandler<EventETTGatewayProgress> MsgProgress;

        /// <summary>
        /// Carries the generated remote page text, raised before it is uploaded to the gateway.
        /// </summary>
        public event EventHandler<EventString> IndexHtml;

        #endregion


        #region Event firing methods

        /// <summary>
        /// Returns false without doing anything when nothing is subscribed to IndexHtml.
        /// </summary>
        bool fireIndexHtml(string _IndexHtml)
        {
            if (this.IndexHtml == null) { return false; }
            this.IndexHtml(this, new EventString(_IndexHtml));
            return true;
        }

        /// <summary>
        /// The result is stored before the subscriber check, so Execute with waiting returns the
        /// true outcome even when nobody listens to MsgExit.
        /// </summary>
        bool fireMsgExit(bool _Ok)
        {
            m_Result = _Ok;
            if (this.MsgExit == null) { return false; }
            this.MsgExit(this, new EventBoolean(_Ok));
            return true;
        }


        /// <summary>
        /// These overloads look up the key in the translated text collection; this one changes only
        /// the major text and keeps the last major progress value.
        /// </summary>
        bool fireMajorData(ETTTranslatedTextCollection _Texte, string _Info)
        {
            if (this.MsgProgress == null) { return false; }
            m_ProgressData.UpdateRuntime();
            m_ProgressData.MajorInfo = _Texte.Value(_Info);
            this.MsgProgress(this, m_ProgressData);
            return true;
        }

        bool fireMinorData(ETTTranslatedTextCollection _Texte, string _Info)
        {
            if (this.MsgProgress == null) { return false; }
            m_ProgressData.UpdateRuntime();
            m_ProgressData.MinorInfo = _Texte.Value(_Info);
            this.MsgProgress(this, m_ProgressData);
            return true;
        }

        /// <summary>
        /// Sets both the translated major text and the major percentage, then raises the shared
        /// progress object.
        /// </summary>
        bool fireMajorData(ETTTranslatedTextCollection _Texte, string _MajorInfo, int _MajorProgress)
        {
            if (this.MsgProgress == null) { return false; }
            m_ProgressData.UpdateRuntime();
            m_ProgressData.MajorInfo = _Texte.Value(_MajorInfo);
            m_ProgressData.MajorProgress = _MajorProgress;
            this.MsgProgress(this, m_ProgressData);
            return true;
        }

        bool fireMinorData(ETTTranslatedTextCollection _Texte, string _MinorInfo, int _MinorProgress)
        {
            if (this.MsgProgress == null) { return false; }
            m_ProgressData.UpdateRuntime();
            m_ProgressData.MinorInfo = _Texte.Value(_MinorInfo);
            m_ProgressData.MinorProgress = _MinorProgress;
            this.MsgProgress(this, m_ProgressData);
            return true;
        }

        /// <summary>
        /// The string overloads use the text as given without translation, for example
        /// fireMinorData("", 0) to clear the minor line.
        /// </summary>
        internal bool fireMajorData(string _MajorInfo, int _MajorProgress)
        {
            if (this.MsgProgress == null) { return false; }
            m_ProgressData.UpdateRuntime();
            m_ProgressData.MajorInfo = _MajorInfo;
            m_ProgressData.MajorProgress = _MajorProgress;
            this.MsgProgress(this, m_ProgressData);
            return true;
        }

        internal bool fireMinorData(string _MinorInfo, int _MinorProgress)
        {
            if (this.MsgProgress == null) { return false; }
            m_ProgressData.UpdateRuntime();
            m_ProgressData.MinorInfo = _MinorInfo;
            m_ProgressData.MinorProgress = _MinorProgress;
            this.MsgProgress(this, m_ProgressData);
            return true;
        }

        #endregion

        #region Methodes

        /// <summary>
        /// Fills the caller's _GwVersion object in place; a failed query throws, and otherwise the
        /// result is always true.
        /// </summary>
        private bool ReadInfosFromGateway(ETTGwProtocol _GwProtocol, DMXGw3ProjectDownloadParameter _Parameter, ETTGwVersion _GwVersion)
        {

            if (!_GwProtocol.GetVersion(_GwVersion))
            {
                throw new Exception("ReadInfosFromGateway: Version konnte nicht abgefragt werden. Das native Gateway liefert wahrscheinlich keine Daten zurück.");
            }

            // Minor is padded to two digits, so major 3 and minor 5 are logged as "3.05".
            this.fireMsgInfo(string.Format("GatewayVersion = {0}.{1:00}", _GwVersion.Major, _GwVersion.Minor));

            return true;
        }

        private bool CheckGwVersion(DMXGw3ProjectDownloadParameter _Parameter, ETTGwVersion _GwVersion)
        {
            // A zero bound is not checked; with both zero every gateway passes.
            if (_Parameter.VersionMin.Value == 0 && _Parameter.VersionMax.Value == 0) { return true; }

            // Each bound is checked only when it is non-zero; with VersionMin 0 and a non-zero
            // VersionMax only the upper limit applies.
            if (_Parameter.VersionMin.Value != 0 && _GwVersion.Value < _Parameter.VersionMin.Value)
            {
                this.fireMsgError(String.Format("_GwVersion.V{0} < _Parameter.VersionMin.V{1}", _GwVersion.ToString(), _Parameter.VersionMin.ToString()));
                return false;
            }


            if (_Parameter.VersionMax.Value != 0 && _GwVersion.Value > _Parameter.VersionMax.Value)
            {
                this.fireMsgError(String.Format("_GwVersion.V{0} > _Parameter.VersionMax.V{1}", _GwVersion.ToString(), _Parameter.VersionMax.ToString()));
                return false;
            }

            return true;
        }


        private bool WriteDownloadStart(ETTGwProtocol _GwProtocol, DMXGw3ProjectDownloadParameter _Parameter)
        {
            if (!_GwProtocol.DownloadStart()) { return false; }

            return true;
        }

        private bool WriteDownloadEnd(ETTGwProtocol _GwProtocol)
        {
            // The end command is sent with a newly constructed default checksum object.
            if (!_GwProtocol.DownloadEnd(new ETTGwChecksum())) { return false; }

            return true;
        }

        /// <summary>
        /// Compiles the project into address/data blocks and sends them; a compile call fills the
        /// collection together with the two dictionaries that GatewayRemote later reads.
        /// </summary>
        private bool WriteDownloadData(ETTGwProtocol _GwProtocol, DMXGw3ProjectDownloadParameter _Parameter)
        {
            List<ETTGwData> _GwDataCollection = new List<ETTGwData>();
            m_KnxObjDict = new EKnxObjectDictionary();
            m_SendingTable = new EDmxSendingTableDict();

            DMXGw3CompilerGateway _GWCOMP = new DMXGw3CompilerGateway(m_KnxObjDict, m_SendingTable, m_EmptyProj);
            _GWCOMP.BuildDlData(_GwDataCollection, this);

            fireMajorData(_Parameter.Texte, "DownloadGatewayProject", 30);

            //Zum Senden der Daten sortieren:
            SortedList<int, ETTGwData> SortetDataList = new SortedList<int, ETTGwData>();
            foreach (ETTGwData GwData in _GwDataCollection)
            {
                // SortedList.Add throws on a duplicate address, which aborts the run through
                // Worker's catch; the sorted list makes blocks go out in ascending address order.
                SortetDataList.Add(GwData.Addr, GwData);
            }

            int Anzahl = SortetDataList.Count;
            int Posi = 0;
            foreach (KeyValuePair<int, ETTGwData> Item in SortetDataList)
            {
                Posi++;
                // Minor progress is the share of blocks sent so far; with 3 blocks it reports 33,
                // 66, then 100. An empty list skips the loop, so the division never runs.
                fireMinorData(Parameter.Texte, "DownloadGatewayProject", (int)(((double)Posi / ((double)Anzahl)) * 100));
                // The return value is not checked here; a failed write surfaces as an exception
                // thrown by WriteBytesToGateway.
                WriteBytesToGateway(Item.Value, _GwProtocol);
            }

            return true;
        }

        /// <summary>
        /// Sends one block in chunks of at most 32 bytes, moving the address forward by each chunk
        /// length. For example, 70 bytes at 0x0100 go out as 32 bytes at 0x0100, 32 at 0x0120 and 6
        /// at 0x0140. The loop consumes DataList from the front until it is empty; empty data sends
        /// nothing.
        /// </summary>
        private bool WriteBytesToGateway(ETTGwData _Data, ETTGwProtocol _GwProtocol)
        {
            int Addr = _Data.Addr;
            List<Byte> DataList = _Data.Data;

            int Laenge = 0;
            int DownloadZaehler = 0;

            int ByteCountDL = 32;

            DownloadZaehler = Addr;
            while (DataList.Count > 0)
            {
                if (DataList.Count <= ByteCountDL)
                {
                    Laenge = DataList.Count;
                }
                else
                {
                    Laenge = ByteCountDL;
                }

                if (!_GwProtocol.DownloadData(new ETTGwData(DownloadZaehler, DataList.GetRange(0, Laenge).ToArray())))
                {
                    // The address of the chunk that failed is put into the message as four hex
                    // digits.
                    throw new Exception(string.Format("Fehler: Upload-Data! Addr=0x{0:X4}", DownloadZaehler));
                }

                DataList.RemoveRange(0, Laenge);
                DownloadZaehler = DownloadZaehler + Laenge;
            }

            return true;
        }

        /// <summary>
        /// Appends one channel item per DMX channel, in group order and then channel order within
        /// each group, using the channel number as an int.
        /// </summary>
        private void BuildDmxData(ETTGwDmxChannelCollection ChannelCollection)
        {
            //alle Kanäle erstellen...
            foreach (DmxGroupData DmxGroup in m_DataConnector.GetDataRoot().DmxDataRoot.DmxGroupDataList)
            {
                foreach (DmxChannelData DmxChannelData in DmxGroup.DmxChannelList)
                {
                    ETTGwDmxChannelDataItem Item = new ETTGwDmxChannelDataItem((int)DmxChannelData.ChannelNumber);
                    ChannelCollection.ChannelItems.Add(Item);
                }
            }
        }

        /// <summary>
        /// Version stage: major progress goes from 0 to 15 on success, and either failure throws so
        /// that Worker stops before anything is written.
        /// </summary>
        private void GatewayPruefung(DMXGw3ProjectDownloadParameter _Parameter, ETTGwProtocol _GwProtocol, ETTGwVersion _GwVersion)
        {
            fireMajorData(_Parameter.Texte, "ReadGatewayInfos", 0);
            if (!ReadInfosFromGateway(_GwProtocol, _Parameter, _GwVersion))
            {
                throw new Exception("Error: ReadInfosFromGateway()");
            }

            if (!CheckGwVersion(_Parameter, _GwVersion))
            {
                throw new Exception("GatewayPruefung: Die Version des nativen Gateways kann mit diesem Projektierungstool nicht kommunizieren. Ein Firmwaredownload kann das Problem lösen.");
            }
            fireMajorData(_Parameter.Texte, "ValidGatewayFound", 15);
            Thread.Sleep(DELAY_ANZEIGE);
        }

        /// <summary>
        /// Write stage, in the order start, data, end, restart; any step that reports failure
        /// throws, and major progress moves from 15 to 45.
        /// </summary>
        private void GatewayProjekt(DMXGw3ProjectDownloadParameter _Parameter, ETTGwProtocol _GwProtocol)
        {
            fireMajorData(_Parameter.Texte, "CompileGatewayProject", 15);
            Thread.Sleep(DELAY_ANZEIGE);

            if (!WriteDownloadStart(_GwProtocol, _Parameter))
            {
                throw new Exception("Error: WriteDownloadStart()");
            }

            if (!WriteDownloadData(_GwProtocol, _Parameter))
            {
                throw new Exception("Error: WriteDownloadData()");
            }

            if (!WriteDownloadEnd(_GwProtocol))
            {
                throw new Exception("Error: WriteDownloadEnd()");
            }
            fireMajorData(_Parameter.Texte, "DownloadGatewayProject", 45);
            // Clears the minor text and progress left over from the block loop.
            fireMinorData("", 0);
            Thread.Sleep(DELAY_ANZEIGE);

            if (!_GwProtocol.Restart())
            {
                throw new Exception("Error: Restart()");
            }
        }

        /// <summary>
        /// Builds the remote page from XML produced with the dictionaries filled in GatewayProjekt,
        /// raises it through IndexHtml, then uploads it by FTP.
        /// </summary>
        private void GatewayRemote(DMXGw3ProjectDownloadParameter _Parameter)
        {
            string tName = this.GetType().Name;
            // A new StackFrame here names the current method, so log lines read "Type::Method
            // text".
            string mName = (new StackFrame()).GetMethod().Name;
            string m_Msg = string.Empty;

            m_Msg = string.Format("{0}::{1} {2}", tName, mName, "Informationen für index.html-Erstellung lesen");
            m_Log.WriteLine(ETTLogLevel.Debug, m_Msg);

            fireMajorData(_Parameter.Texte, "CompileGatewayRemote", 45);
            fireMinorData(_Parameter.Texte, "CompileGatewayRemote", 0);

            string _XML = _Parameter.RemoteData.GetXmlData(m_KnxObjDict, m_SendingTable, m_EmptyProj);

            m_Msg = string.Format("{0}::{1} {2}", tName, mName, "index.html erzeugen");
            m_Log.WriteLine(ETTLogLevel.Debug, m_Msg);

            DMXGate3RemoteBuilder _RemoteBuilder = new DMXGate3RemoteBuilder();
            // Messages from the builder are routed through this object's handlers, so the caller
            // receives them on the same events as its own.
            _RemoteBuilder.MsgDebug += EventHandler_MsgDebug;
            _RemoteBuilder.MsgInfo += EventHandler_MsgInfo;
            _RemoteBuilder.MsgError += EventHandler_MsgError;
            _RemoteBuilder.MsgException += EventHandler_MsgException;
            
            // The builder uses the run's translator while turning the XML into the page.
            _RemoteBuilder.Translator = _Parameter.Translator;
            string _IndexHTML = _RemoteBuilder.Execute(_XML);

            //write "index.html" and signal OK
            fireIndexHtml(_IndexHTML);
            Thread.Sleep(DELAY_ANZEIGE);

            m_Msg = string.Format("{0}::{1} {2}", tName, mName, "'index.html' in den XPortPro (herunter-) laden");
            m_Log.WriteLine(ETTLogLevel.Debug, m_Msg);

            //copy content of "index.html" to gateway
            fireMajorData(_Parameter.Texte, "DownloadGatewayRemote", 70);
            // Minor progress is set to 100 before the upload starts; a failed write then ends the
            // run through the exception below.
            fireMinorData(_Parameter.Texte, "DownloadGatewayRemote", 100);

            if (!_Parameter.FtpCommunicator.WriteFile(FILEPATH_INDEX_HTML, _IndexHTML))
            {
                m_Msg = string.Format("{0}::{1} ERROR FTP.WriteFile()", this.GetType().Name, (new StackFrame()).GetMethod().Name);
                m_Log.WriteLine(ETTLogLevel.Debug, m_Msg);

                throw new Exception(m_Msg);
            }
            Thread.Sleep(DELAY_ANZEIGE);

            m_Msg = string.Format("{0}::{1} {2}", tName, mName, "Beendet.");
            m_Log.WriteLine(ETTLogLevel.Debug, m_Msg);
        }

        /// <summary>
        /// FTP stage at major progress 80: mail settings, project file, then Ethernet settings,
        /// with minor progress 0, 33, 66 and 100.
        /// </summary>
        private void GatewayFtp(DMXGw3ProjectDownloadParameter Parameter)
        {
            fireMajorData(Parameter.Texte, "DownloadFtpData", 80);
            fireMinorData(Parameter.Texte, "TRANSFERING_MAIL_SETTINGS", 0);
            this.WriteMailFtp(Parameter);

            fireMinorData(Parameter.Texte, "TRANSFERING_PROJECT_FILE", 33);
            this.WriteProjectFileFtp(Parameter);

            fireMinorData(Parameter.Texte, "TRANSFERING_ETHERNET_SETTINGS", 66);
            this.WriteEthernetSettings(Parameter);

            fireMinorData(Parameter.Texte, "DownloadFtpData", 100);
        }

        /// <summary>
        /// Keeps the latest exception reported by the FTP communicator.
        /// </summary>
        protected void EventHandler_MsgErrorFtp(object sender, EventException e)
        {
            m_FtpEventException = e;
        }

        /// <summary>
        /// Fills an XML template read from the application's base directory and sends it through a
        /// separate communicator, but only when GatewaySettings_Transmit is set. If the template
        /// file is missing, File.ReadAllText throws and Worker ends the run.
        /// </summary>
        private void WriteEthernetSettings(DMXGw3ProjectDownloadParameter Parameter)
        {
            string assemblyPath = AppDomain.CurrentDomain.BaseDirectory;
            string eth_hostname = string.Empty;

            string tName = this.GetType().Name;
            string mName = (new StackFrame()).GetMethod().Name;

            string m_Msg = string.Format("{0}::{1} {2}{3}", new[] { tName, mName, assemblyPath, "xport_pro_interface.xcr" });
            m_Log.WriteLine(ETTLogLevel.Debug, m_Msg);

            string xml = File.ReadAllText(string.Format("{0}{1}", assemblyPath, "xport_pro_interface.xcr"));

            // Subscribes the FTP exception handler to the run's FTP communicator.
            Parameter.FtpCommunicator.MsgException += new EventHandler<EventException>(this.EventHandler_MsgErrorFtp);

            ProjectData projectData = m_DataConnector.GetDataRoot().ProjData;

            // The configured name is used as is when StringUtil.CheckName accepts it; otherwise
            // the result of CleanName is used and the change is logged.
            eth_hostname = projectData.GatewaySettings_Name;
            if (!StringUtil.CheckName(projectData.GatewaySettings_Name))
            {
                eth_hostname = StringUtil.CleanName(projectData.GatewaySettings_Name);
                m_Log.WriteLine(ETTLogLevel.Debug
                    , string.Format("DMXGw3ProjectDownload::WriteEthernetSettings Hostname angepasst: {0} -> {1}"
                        , projectData.GatewaySettings_Name
                        , eth_hostname)
                );
            }

            //ETH-Settings NUR DANN ÜBERTRAGEN, wenn im Project-File-Dialog "Daten senden" aktiviert ist!
            if (projectData.GatewaySettings_Transmit)
            {
                // Booleans become "enable"/"disable", and an empty address, mask or gateway string
                // falls back to a fixed default instead of leaving the placeholder empty.
                xml = xml.Replace("{bootp}", (projectData.GatewaySettings_BootP ? "enable" : "disable"))
                         .Replace("{dhcp}", (projectData.GatewaySettings_Dhcp ? "enable" : "disable"))
                         .Replace("{ip}", (projectData.GatewaySettings_IpAddress == string.Empty ? "192.168.200.123" : projectData.GatewaySettings_IpAddress))
                         .Replace("{mask}", (projectData.GatewaySettings_SubnetMask == string.Empty ? "255.255.255.0" : projectData.GatewaySettings_SubnetMask))
                         .Replace("{gateway}", (projectData.GatewaySettings_Gateway == string.Empty ? "192.168.200.1" : projectData.GatewaySettings_Gateway))
                         .Replace("{hostname}", eth_hostname);

                m_Log.WriteLine(ETTLogLevel.Debug, string.Format("DMXGw3ProjectDownload::WriteEthernetSettings XML-content: \r\n {0}", xml));

                // Reuses the address and credentials of the FTP communicator, so both connections
                // go to the same gateway.
                ALBEZOXcrCommunicator _Xcr = new ALBEZOXcrCommunicator()
                {
                    IPAddr = Parameter.FtpCommunicator.IPAddr,
                    User = Parameter.FtpCommunicator.User,
                    Password = Parameter.FtpCommunicator.Password,
                    UseAuthentication = Parameter.FtpCommunicator.UseAuthentication,
                };
                _Xcr.MsgException += new EventHandler<EventException>(xcr_MsgException);
                _Xcr.MsgDebug += new EventHandler<EventString>(xcr_MsgDebug);
                _Xcr.XcrResult += new EventHandler<EventXcrResult>(xcr_XcrResult);
                // A false result from Write throws and ends the run as failed.
                if (!_Xcr.Write(xml))
                {
                    m_Msg = string.Format("{0}::{1} ERROR FTP.WriteFile('xport_pro.xcr')", this.GetType().Name, (new StackFrame()).GetMethod().Name);
                    m_Log.WriteLine(ETTLogLevel.Debug, m_Msg);

                    throw new Exception("Error: write 'xport_pro.xcr'!");
                }
            }
        }

        /// <summary>
        /// Logs the overall outcome and then each result line as separate debug messages.
        /// </summary>
        private void xcr_XcrResult(object sender, EventXcrResult e)
        {
            this.fireMsgDebug("ALBEZOXcrCommunicator: " + (e.Ok ? "Ok" : "Fehler"));
            foreach (string str in e.Result)
            {
                this.fireMsgDebug(str);
            }
        }

        private void xcr_MsgDebug(object sender, EventString e)
        {
            this.fireMsgDebug(e.Text);
        }

        private void xcr_MsgException(object sender, EventException e)
        {
            this.fireMsgException(e.Value);
        }

        /// <summary>
        /// Serializes the whole data root into a memory stream and uploads it as /ProjectFile.proj;
        /// a failed write throws.
        /// </summary>
        private void WriteProjectFileFtp(DMXGw3ProjectDownloadParameter Parameter)
        {
            string m_Msg = string.Format("{0}::{1} {2}", this.GetType().Name, (new StackFrame()).GetMethod().Name, "Start...");
            m_Log.WriteLine(ETTLogLevel.Debug, m_Msg);

            DataRoot dataRoot = m_DataConnector.GetDataRoot();

            Serializer serializer = new Serializer();
            MemoryStream mscode = new MemoryStream();
            serializer.Serialize(dataRoot, out mscode);

            if (!Parameter.FtpCommunicator.WriteFile("/ProjectFile.proj", mscode))
            {
                m_Msg = string.Format("{0}::{1} ERROR FTP.WriteFile()", this.GetType().Name, (new StackFrame()).GetMethod().Name);
                m_Log.WriteLine(ETTLogLevel.Debug, m_Msg);

                throw new Exception(m_Msg);
            }
        }

        /// <summary>
        /// Fills numbered placeholders in a text template from the mail settings array and uploads
        /// the result by FTP.
        /// </summary>
        private void WriteMailFtp(DMXGw3ProjectDownloadParameter Parameter)
        {
            string assemblyPath = AppDomain.CurrentDomain.BaseDirectory;

            string tName = this.GetType().Name;
            string mName = (new StackFrame()).GetMethod().Name;

            string m_Msg = string.Format("{0}::{1} {2}{3}", new[] { tName, mName, assemblyPath, "XportEmailDataTemplate.txt" });
            m_Log.WriteLine(ETTLogLevel.Debug, m_Msg);

            string str = File.ReadAllText(string.Format("{0}{1}", assemblyPath, "XportEmailDataTemplate.txt"));

            EMailSettings[] array = m_DataConnector.GetDataRoot().EMailDatas.EMailSettingArray;

            for (int idx = 0; idx < array.Length; idx++)
            {
                // Placeholders are numbered from 1, so array index 0 fills {server1}, {user1} and
                // so on.
                int num = idx + 1;

                // Empty text fields are written as "<empty>", while port and delay are converted
                // to text; placeholders for numbers beyond the array length stay in the text
                // unchanged.
                str = str.Replace("{server" + num + "}", array[idx].Host == string.Empty ? "<empty>" : array[idx].Host)
                    .Replace("{user" + num + "}", array[idx].User == string.Empty ? "<empty>" : array[idx].User)
                    .Replace("{password" + num + "}", array[idx].Password == string.Empty ? "<empty>" : array[idx].Password)
                    .Replace("{port" + num + "}", Convert.ToString(array[idx].Port))
                    .Replace("{sender" + num + "}", array[idx].Sender == string.Empty ? "<empty>" : array[idx].Sender)
                    .Replace("{receiver" + num + "}", array[idx].Receiver == string.Empty ? "<empty>" : array[idx].Receiver)
                    .Replace("{subject" + num + "}", array[idx].Subject == string.Empty ? "<empty>" : array[idx].Subject)
                    .Replace("{delay" + num + "}", Convert.ToString(array[idx].MinDelay));
            }

            if (!Parameter.FtpCommunicator.WriteFile("/XPortProEMailData.txt", str))
            {
                m_Msg = string.Format("{0}::{1} ERROR: {2}{3}", new[] { tName, mName, assemblyPath, "XportEmailDataTemplate.txt" });
                m_Log.WriteLine(ETTLogLevel.Debug, m_Msg);

                m_Msg = string.Format("{0}::{1} ERROR FTP.WriteFile()", this.GetType().Name, (new StackFrame()).GetMethod().Name);
                throw new Exception(m_Msg);
            }
        }

        // Create thread to perform this work
        private void Worker(object _Parameter)
        {
            // Runs the four stages in order on the thread started by Execute; the first exception
            // skips all later stages.
            DMXGw3ProjectDownloadParameter _Para = null;
            ETTGwProtocol _Gw = null;
            ETTGwVersion _GwVersion = null;

            try
            {
                _Para = _Parameter as DMXGw3ProjectDownloadParameter;
                // The thread argument must be a DMXGw3ProjectDownloadParameter; anything else,
                // including null, fails here.
                if (_Para == null) { throw new Exception("no _Parameter"); }
                _GwVersion = new ETTGwVersion();
                // The protocol talks over the run's HTTP communicator with the configured checksum
                // type, and its messages are routed to this object's events.
                _Gw = new ETTGwProtocol(_Para.ChecksumType, _Para.HttpCommunicator);
                _Gw.MsgException += new EventHandler<EventException>(this.EventHandler_MsgException);
                _Gw.MsgError += new EventHandler<EventString>(this.EventHandler_MsgError);
                _Gw.MsgInfo += new EventHandler<EventString>(this.EventHandler_MsgInfo);
                _Gw.MsgDebug += new EventHandler<EventString>(this.EventHandler_MsgDebug);

                GatewayPruefung(_Para, _Gw, _GwVersion);

                String m_Msg = string.Format("{0}::{1} {2}", this.GetType().Name, (new StackFrame()).GetMethod().Name, "GatewayPrüfung abgeschlossen.");
                m_Log.WriteLine(ETTLogLevel.Debug, m_Msg);

                m_Msg = string.Format("{0}::{1} {2}", this.GetType().Name, (new StackFrame()).GetMethod().Name, "Projektdownload wird gestartet.");
                m_Log.WriteLine(ETTLogLevel.Debug, m_Msg);

                GatewayProjekt(_Para, _Gw);

                m_Msg = string.Format("{0}::{1} {2}", this.GetType().Name, (new StackFrame()).GetMethod().Name, "Projektdownload abgeschlossen.");
                m_Log.WriteLine(ETTLogLevel.Debug, m_Msg);

                m_Msg = string.Format("{0}::{1} {2}", this.GetType().Name, (new StackFrame()).GetMethod().Name, "Remotedownload wird gestartet.");
                m_Log.WriteLine(ETTLogLevel.Debug, m_Msg);

                GatewayRemote(_Para);

                m_Msg = string.Format("{0}::{1} {2}", this.GetType().Name, (new StackFrame()).GetMethod().Name, "Remotedownload abgeschlossen.");
                m_Log.WriteLine(ETTLogLevel.Debug, m_Msg);

                m_Msg = string.Format("{0}::{1} {2}", this.GetType().Name, (new StackFrame()).GetMethod().Name, "FtpDownload wird gestartet.");
                m_Log.WriteLine(ETTLogLevel.Debug, m_Msg);

                GatewayFtp(_Para);

                m_Msg = string.Format("{0}::{1} {2}", this.GetType().Name, (new StackFrame()).GetMethod().Name, "FtpDownload abgeschlossen.");
                m_Log.WriteLine(ETTLogLevel.Debug, m_Msg);

                // Waits DELAY_FINISHED milliseconds, then reports 100% on both lines before
                // signalling success.
                Thread.Sleep(DELAY_FINISHED);
                fireMajorData(_Para.Texte, "DownloadFinished", 100);
                fireMinorData(_Para.Texte, "DownloadFinished", 100);
                fireMsgExit(true);
            }
            catch (Exception e)
            {
                // Any stage failure is reported as an exception message and then as
                // MsgExit(false), which also sets m_Result.
                this.fireMsgException(e);
                fireMsgExit(false);
            }
        }

        /// <summary>
        /// Resets state and starts Worker on a new thread with the current Parameter. With _Wait it
        /// joins and returns the run's outcome; without it the returned value reflects only what
        /// the worker has set by then, starting from false.
        /// </summary>
        public bool Execute(bool _Wait, bool emptyProj)
        {
            m_EmptyProj = emptyProj;

            if (m_EmptyProj)
            {
                m_DataConnector = DataConnector.GetEmptyInstance();
            }
            else
            {
                m_DataConnector = DataConnector.GetInstance();
            }
            
            m_Result = false;
            // Creating a new progress object per run means runtime and progress values from an
            // earlier run are not carried over.
            m_ProgressData = new EventETTGatewayProgress();
            // Create the thread object running the Worker method.
            Thread DoIt = new Thread(new ParameterizedThreadStart(Worker));

            // Start the thread
            DoIt.Start(m_Parameter);

            // Optionally wait (block caller) until thread is finished.
            if (_Wait)
            {
                DoIt.Join();
            }

            return m_Result;
        }

        /// <summary>
        /// Non-blocking form; the outcome arrives through MsgExit.
        /// </summary>
        public bool Execute(bool emptyProj)
        {
            return this.Execute(false, emptyProj);
        }
        #endregion

        /// <summary>
        /// These explicit interface events forward to the base class events, so subscribers added
        /// through the interface receive the same messages that the base fire methods raise.
        /// </summary>
        event EventHandler<EventString> IETTGwDownloadProject.MsgDebug
        {
            add { base.MsgDebug += value; }
            remove { base.MsgDebug -= value; }
        }

        event EventHandler<EventString> IETTGwDownloadProject.MsgInfo
        {
            add { base.MsgInfo += value; }

            remove { base.MsgInfo -= value; }
        }
        event EventHandler<EventString> IETTGwDownloadProject.MsgError
        {
            add { base.MsgError += value; }

            remove { base.MsgError -= value; }
        }

        event EventHandler<EventException> IETTGwDownloadProject.MsgException
        {
            add { base.MsgException += value; }
            remove { base.MsgException -= value; }
        }
    }
}
