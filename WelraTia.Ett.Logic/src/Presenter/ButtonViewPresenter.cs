/*
 * Presents the main window's menu and button actions. These cover project load, reconstruct, save
 * and save-as, the group-address and DMX gateway mode menus, logging, help files, printing, and
 * firmware and project downloads to the gateway. Most actions are forwarded to the MainLogic
 * singleton, which also gets this presenter through RegisterObject; DataConnector supplies the
 * dirty flag, file path and XPort data. Load, reconstruct and window close share one pattern: a
 * dirty project triggers a Yes/No/Cancel prompt, and Yes continues only when SaveProject returns
 * true. The profile list LAST_OPEN_PROJECTS gives the save target and is refilled into the view
 * after each load or save-as.
 */
using System;
using System.Collections.Generic;
using WelraTia.Ett.Logic.GuiInterfaces;
using WelraTia.Ett.Data;
using WelraTia.Ett.Data.Dmx;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Printing;
using ZALNOVIO.ALBEZO.Core.Events;
using ZALNOVIO.ALBEZO.Core.Logging;
using ZALNOVIO.ALBEZO.Core.Helper;
using ZALNOVIO.ALBEZO.Language;
using ZALNOVIO.ALBEZO.Profile;
using ZALNOVIO.ALBEZO.Net.Communicators;
using ZALNOVIO.ALBEZO.Gateway.Manager;
using ZALNOVIO.ALBEZO.Gateway.Enums;
using ZALNOVIO.ALBEZO.DMX.Gateway3.Project.Download;
using ZALNOVIO.ALBEZO.DMX.Gateway3.Project.Compiler;
using ZALNOVIO.ALBEZO.Net;
using ZALNOVIO.ALBEZO.XPort;

namespace WelraTia.Ett.Logic.Presenter
{
    public class ButtonViewPresenter
    {
        private IButtonView m_View;
        private IMainLogic m_MainLogic;
        private DataConnector m_DCon;
        private DataConnectorDmx m_DConDmx;
        /// <summary>
        /// Created only by GetPrintData, and document_PrintPage calls into it. GetPrintData must
        /// therefore run before the first page event.
        /// </summary>
        private Printer m_Printer;
        ETTProfile m_Profile;
        private ETTLog m_Log;

        /// <summary>
        /// Has no storage of its own; it reads and writes straight through to MainLogic.
        /// </summary>
        public string ActualLoadedPath
        {
            get { return m_MainLogic.ActualLoadedPath; }
            set { m_MainLogic.ActualLoadedPath = value; }
        }

        /// <summary>
        /// Derived from DataConnector's file path each time it is read. For example, a path ending
        /// in house.dmxgw3 gives house.
        /// </summary>
        public string ProjctName
        {
            get { return Path.GetFileNameWithoutExtension(m_DCon.FilePath); }
        }

        /// <summary>
        /// Sets the open-dialog filter to the gateway project extension and fills the
        /// recent-projects menu from the profile as soon as the presenter exists.
        /// </summary>
        public ButtonViewPresenter(IButtonView buttonView)
        {
            m_View = buttonView;
            m_MainLogic = MainLogic.GetInstance;
            m_MainLogic.RegisterObject(this);
            m_DCon = DataConnector.GetInstance();
            m_DConDmx = DataConnectorDmx.GetInstance();
            m_View.FilterProject = "DMX-Gate4 (*.dmxgw3)|*.dmxgw3";
            m_Profile = ETTProfile.Instance;
            m_Log = ETTLog.Instance;

            m_View.FillLastLoadedProjects(m_Profile.GetStringList("LAST_OPEN_PROJECTS"));
        }

        /// <summary>
        /// This handler and the three below are subscribed to every communicator and download
        /// object built in this class. That routes all their exception, error, info and debug
        /// messages to MainLogic.
        /// </summary>
        private void EventHandler_MsgException(object sender, EventException e)
        {
            m_MainLogic.EventHandler_MsgException(sender, e);
        }

        private void EventHandler_MsgError(object sender, EventString e)
        {
            m_MainLogic.EventHandler_MsgError(sender, e);
        }

        private void EventHandler_MsgInfo(object sender, EventString e)
        {
            m_MainLogic.EventHandler_MsgInfo(sender, e);
        }

        private void EventHandler_MsgDebug(object sender, EventString e)
        {
            m_MainLogic.EventHandler_MsgDebug(sender, e);
        }

        /// <summary>
        /// The save buttons are enabled exactly when the flag is true.
        /// </summary>
        public void SetDirtyFlag(bool _DirtyFlag)
        {
            m_View.EnableSaveButtons(_DirtyFlag);
        }

        /// <summary>
        /// If there are unsaved changes, the user is asked first. Cancel does nothing. Yes saves
        /// and loads only when the save succeeded. No loads straight away.
        /// </summary>
        public void LoadProjectDepDirtyFlag()
        {
            if (m_DCon.IsDirty)
            {
                string msg = NotifyHelper.Translate(GetType().Namespace, "REGION_BUTTON_VIEW_PRESENTER", "SAVE_NOW_TEXT");
                string cap = NotifyHelper.Translate(GetType().Namespace, "REGION_BUTTON_VIEW_PRESENTER", "SAVE_NOW_CAPTION");
                switch (m_View.ShowYesNoCancel(msg, cap))
                {
                    case CustomDialogResult.Cancel:
                        {
                            break;
                        }
                    case CustomDialogResult.Yes:
                        {
                            // The load runs only when the save succeeded, so changes the user
                            // chose to keep are not replaced.
                            if (SaveProject())
                                LoadProject();
                            break;
                        }
                    case CustomDialogResult.No:
                        {
                            LoadProject();
                            break;
                        }
                    default:
                        break;
                }
            }
            else
            {
                LoadProject();
            }
        }

        /// <summary>
        /// Reconstruct a project to load a backwards-compatible version.
        /// </summary>
        public void ReconstructProjectDepDirtyFlag()
        {
            // Uses the same save prompt as LoadProjectDepDirtyFlag but ends in ReconstructProject.
            // Cancel leaves the current project in place, and a failed or cancelled save stops the
            // reconstruct.
            if (m_DCon.IsDirty)
            {
                string msg = NotifyHelper.Translate(GetType().Namespace, "REGION_BUTTON_VIEW_PRESENTER", "SAVE_NOW_TEXT");
                string cap = NotifyHelper.Translate(GetType().Namespace, "REGION_BUTTON_VIEW_PRESENTER", "SAVE_NOW_CAPTION");
                switch (m_View.ShowYesNoCancel(msg, cap))
                {
                    case CustomDialogResult.Cancel:
                        {
                            break;
                        }
                    case CustomDialogResult.Yes:
                        {
                            if (SaveProject())
                                ReconstructProject();
                            break;
                        }
                    case CustomDialogResult.No:
                        {
                            ReconstructProject();
                            break;
                        }
                    default:
                        break;
                }
            }
            else
            {
                ReconstructProject();
            }
        }

        /// <summary>
        /// This saves to the last entry of the recent-projects list, the project last loaded or saved
        /// as. It returns true when the file was written (by the save-as dialog for a project never
        /// saved), and false when that dialog was cancelled or the target file no longer exists.
        /// </summary>
        public bool SaveProject()
        {
            List<String> lastOpenProjecs = m_Profile.GetStringList("LAST_OPEN_PROJECTS");

            // The last list entry is taken as the target. An empty list gives an empty path, which
            // File.Exists reports as missing. A project that is already known but has no recent
            // entry therefore ends in the file-not-found notice and false.
            string path = (lastOpenProjecs.Count > 0) ? lastOpenProjecs[lastOpenProjecs.Count - 1] : string.Empty;

            if (m_MainLogic.UnsavedUnknown)
            {
                // A project that has never been saved goes to the save-as dialog instead; saved
                // only when the user chose a file there.
                m_View.ShowSaveAsDialog(true);
                // The result is read from UnsavedUnknown after the dialog returns. It is true only
                // if the flag was cleared meanwhile, so a cancelled dialog yields false.
                return !m_MainLogic.UnsavedUnknown;
            }
            else
            {
                if (File.Exists(path))
                {
                    m_MainLogic.SaveProject(path);
                    return true;
                }
                else
                {
                    m_View.ShowNotification(NotifyHelper.Translate("REGION_HELP_FILES", "REGION_HELP_FILES", "FILE_NOT_FOUND"));
                }
            }

            return false;

        }

        public void LoadProject()
        {
            // The path comes from the view's open dialog. If MainLogic fails to load it, the
            // recent list is left unchanged and a translated failure notice is shown.
            string path = m_View.GetFileLoadPath();

            if (!m_MainLogic.LoadProject(path))
            {
                m_View.ShowNotification(NotifyHelper.Translate(GetType().Namespace, "REGION_BUTTON_VIEW_PRESENTER", "PROJECT_LOAD_FAIL"));
                return;
            }

            // After a successful load the path is passed to MainLogic's recent-list handling, then
            // the view's menu is refilled from the profile list.
            m_MainLogic.FillLastLoadedProjects(path);
            m_View.FillLastLoadedProjects(m_Profile.GetStringList("LAST_OPEN_PROJECTS"));
        }

        /// <summary>
        /// Reconstruct a project to load a backwards-compatible version.
        /// </summary>
        public void ReconstructProject()
        {
            // No path is passed here. A false result from MainLogic only produces the same
            // load-failure notification as LoadProject.
            if (!m_MainLogic.ReconstructProject())
            {
                m_View.ShowNotification(NotifyHelper.Translate(GetType().Namespace, "REGION_BUTTON_VIEW_PRESENTER", "PROJECT_LOAD_FAIL"));
            }
        }

        /// <summary>
        /// Exactly one of the three menu entries ends up checked for the three named modes. Any
        /// other mode value clears all three.
        /// </summary>
        public void SetGroupAddressMode(GroupAddressMode _Mode)
        {
            m_View.menuGroupAddrDualChecked(_Mode == GroupAddressMode.DoubleLayer);
            m_View.menuGroupAddrTrippleChecked(_Mode == GroupAddressMode.TrippleLayer);
            m_View.menuGroupAddrFreeChecked(_Mode == GroupAddressMode.FreeLayer);            
        }

        /// <summary>
        /// Sets the mode in MainLogic first and then mirrors it in the menu. The cast requires the
        /// MainLogic singleton to be the concrete MainLogic type.
        /// </summary>
        public void SetGroupAddressModeDoubleLayer()
        {
            ((MainLogic)this.m_MainLogic).GrpAddrMode = GroupAddressMode.DoubleLayer;
            this.SetGroupAddressMode(GroupAddressMode.DoubleLayer);
        }

        public void SetGroupAddressModeTrippleLayer()
        {        
            ((MainLogic)this.m_MainLogic).GrpAddrMode = GroupAddressMode.TrippleLayer;
            this.SetGroupAddressMode(GroupAddressMode.TrippleLayer);
        }

        public void SetGroupAddressModeFreeLayer()
        {
            ((MainLogic)this.m_MainLogic).GrpAddrMode = GroupAddressMode.FreeLayer;
            this.SetGroupAddressMode(GroupAddressMode.FreeLayer);
        }

        public void ProgramExit()
        {
            m_MainLogic.ProgramExit();
        }

        public void Translate()
        {
            m_View.Translate();
        }

        public void LogShow()
        {
            m_MainLogic.LogShow();
        }

        public void SetLogLevel(ETTLogLevel _LogLevel)
        {
            m_MainLogic.SetLogLevel(_LogLevel);
        }

        public void LogLevelShow(ETTLogLevel _LogLevel)
        {
            m_View.LogLevelChanged(_LogLevel);
        }

        public XPortData GetXPortData()
        {
            return m_MainLogic.XPortData;
        }

        public void NewXPortData(XPortData _XPortData)
        {
            m_MainLogic.NewXPortData(_XPortData);
        }

        public DmxGatewayMode GetDmxGatewayMode()
        {
            return m_DCon.GetDmxGatewayMode();
        }

        public void WriteLog(ETTLogLevel _ETTLogLevel, string _Msg)
        {
            m_MainLogic.WriteLog(_ETTLogLevel, _Msg);
        }

        public void LanguageChanged()
        {
            m_MainLogic.Translate();
        }

        public void InitImport()
        {
            m_MainLogic.InitImport(m_View.IEMode);
        }

        /// <summary>
        /// These debug actions only ask MainLogic to change mode. The menu check marks change
        /// through SetDmxGatewayMode, not here.
        /// </summary>
        public void Debug_SetDmxGatewayModeMaster()
        {
            m_MainLogic.SetDmxGatewayMode(DmxGatewayMode.Master);
        }

        public void Debug_SetDmxGatewayModeSlave()
        {
            m_MainLogic.SetDmxGatewayMode(DmxGatewayMode.Slave);
        }

        /// <summary>
        /// Besides the two check marks, the gateway DMX control setup menu is enabled only in
        /// Master mode.
        /// </summary>
        public void SetDmxGatewayMode(DmxGatewayMode _Mode)
        {
            m_View.menuDebugDmxGatewayModeMasterChecked(_Mode == DmxGatewayMode.Master);
            m_View.menuDebugDmxGatewayModeSlaveChecked(_Mode == DmxGatewayMode.Slave);

            m_View.EnableMenuSetupGwDmxControl(_Mode == DmxGatewayMode.Master);
        }

        /// <summary>
        /// Builds three download jobs for the gateway at the XPort IP address but does not run
        /// them: firmware over HTTP, web data over FTP, and a project download from
        /// GetDMXGw3ProjectDownload with its own communicators. All three are handed together to
        /// the view's doFirmwareDownload.
        /// </summary>
        public void DownloadFirmware(string _FilePath)
        {
            XPortData xp = m_DCon.GetXPortData();

            // HTTP requests go to the gateway's remote processor path with authentication switched
            // off. The FTP communicator below has authentication switched on.
            ALBEZOHttpCommunicator httpCommunicator = new ALBEZOHttpCommunicator();
            httpCommunicator.IPAddr = xp.IPAddr;
            httpCommunicator.UseAuthentication = false;
            httpCommunicator.User = "HTTP_USER_PLACEHOLDER";
            httpCommunicator.Password = "HTTP_PASSWORD_PLACEHOLDER";
            httpCommunicator.Processor = "/remote/gateway.php?data=";
            httpCommunicator.MsgException += new EventHandler<EventException>(EventHandler_MsgException);
            httpCommunicator.MsgError += new EventHandler<EventString>(EventHandler_MsgError);
            httpCommunicator.MsgInfo += new EventHandler<EventString>(EventHandler_MsgInfo);
            httpCommunicator.MsgDebug += new EventHandler<EventString>(EventHandler_MsgDebug);

            ALBEZOFtpCommunicator ftpCommunicator = new ALBEZOFtpCommunicator();
            ftpCommunicator.IPAddr = xp.IPAddr;
            ftpCommunicator.MsgException += new EventHandler<EventException>(EventHandler_MsgException);
            ftpCommunicator.MsgError += new EventHandler<EventString>(EventHandler_MsgError);
            ftpCommunicator.MsgInfo += new EventHandler<EventString>(EventHandler_MsgInfo);
            ftpCommunicator.MsgDebug += new EventHandler<EventString>(EventHandler_MsgDebug);
            ftpCommunicator.UseAuthentication = true;
            ftpCommunicator.User = "ftp";
            ftpCommunicator.Password = "FTP_PASSWORD_PLACEHOLDER";

            // Firmware DownloadProject
            ETTGwFwDownloadParameter fwDlParam = new ETTGwFwDownloadParameter();
            fwDlParam.FilePath = _FilePath;
            fwDlParam.ChecksumType = ETTGwChecksumType.ZALNOVIO;
            fwDlParam.Communicator = httpCommunicator;
            fwDlParam.MajorVersion = 10;

            ETTGwFirmwareDownload fwDl = new ETTGwFirmwareDownload();
            fwDl.Parameter = fwDlParam;
            fwDl.MsgException += new EventHandler<EventException>(EventHandler_MsgException);
            fwDl.MsgError += new EventHandler<EventString>(EventHandler_MsgError);
            fwDl.MsgInfo += new EventHandler<EventString>(EventHandler_MsgInfo);
            fwDl.MsgDebug += new EventHandler<EventString>(EventHandler_MsgDebug);

            // WebData DownloadProject
            ETTGwDownloadWebData webDataDl = new ETTGwDownloadWebData(ftpCommunicator);
            webDataDl.MsgException += new EventHandler<EventException>(EventHandler_MsgException);
            webDataDl.MsgError += new EventHandler<EventString>(EventHandler_MsgError);
            webDataDl.MsgInfo += new EventHandler<EventString>(EventHandler_MsgInfo);
            webDataDl.MsgDebug += new EventHandler<EventString>(EventHandler_MsgDebug);

            // Start download
            m_View.doFirmwareDownload(fwDl, GetDMXGw3ProjectDownload(), webDataDl);
        }

        /// <summary>
        /// Serves as the translator delegate of each project download. It forwards the text
        /// collection to the view with the RemoteTexte text domain.
        /// </summary>
        private void RemoteTextTranslator(ETTTranslatedTextCollection _Texte)
        {
            string textdomain = "RemoteTexte";
            m_View.RemoteTextTranslator(_Texte, textdomain);
        }

        /// <summary>
        /// Builds a fresh project download on every call, with new HTTP and FTP communicators for
        /// the current XPort IP address. The firmware path and the project path therefore never
        /// share communicator instances.
        /// </summary>
        private DMXGw3ProjectDownload GetDMXGw3ProjectDownload()
        {
            XPortData xp = m_DCon.GetXPortData();

            ALBEZOHttpCommunicator httpCommunicator = new ALBEZOHttpCommunicator();
            httpCommunicator.IPAddr = xp.IPAddr;
            httpCommunicator.UseAuthentication = false;
            httpCommunicator.User = "HTTP_USER_PLACEHOLDER";
            httpCommunicator.Password = "HTTP_PASSWORD_PLACEHOLDER";
            httpCommunicator.Processor = "/remote/gateway.php?data=";
            httpCommunicator.MsgException += new EventHandler<EventException>(EventHandler_MsgException);
            httpCommunicator.MsgError += new EventHandler<EventString>(EventHandler_MsgError);
            httpCommunicator.MsgInfo +=(EventHandler<EventString>) EventHandler_MsgInfo;
            httpCommunicator.MsgDebug += new EventHandler<EventString>(EventHandler_MsgDebug);

            ALBEZOFtpCommunicator ftpCommunicator = new ALBEZOFtpCommunicator();
            ftpCommunicator.IPAddr = xp.IPAddr;
            ftpCommunicator.MsgException += new EventHandler<EventException>(EventHandler_MsgException);
            ftpCommunicator.MsgError += new EventHandler<EventString>(EventHandler_MsgError);
            ftpCommunicator.MsgInfo += new EventHandler<EventString>(EventHandler_MsgInfo);
            ftpCommunicator.MsgDebug += new EventHandler<EventString>(EventHandler_MsgDebug);
            ftpCommunicator.UseAuthentication = true;
            ftpCommunicator.User = "ftp";
            ftpCommunicator.Password = "FTP_PASSWORD_PLACEHOLDER";

            DMXGw3ProjectDownloadParameter projectDlPara = new DMXGw3ProjectDownloadParameter();
            projectDlPara.ChecksumType = ETTGwChecksumType.ZALNOVIO;
            projectDlPara.HttpCommunicator = httpCommunicator;
            projectDlPara.FtpCommunicator = ftpCommunicator;
            projectDlPara.MajorVersion = 10;
            projectDlPara.RemoteData = new DMXGw3CompilerRemote();
            // The download translates its remote texts by calling back into RemoteTextTranslator
            // on this presenter.
            projectDlPara.Translator = new ETTTranslatedTextCollection.TextTranslator(RemoteTextTranslator);

            DMXGw3ProjectDownload projectDl = new DMXGw3ProjectDownload();
            projectDl.Parameter = projectDlPara;
            projectDl.MsgException += new EventHandler<EventException>(EventHandler_MsgException);
            projectDl.MsgError += new EventHandler<EventString>(EventHandler_MsgError);
            projectDl.MsgInfo += new EventHandler<EventString>(EventHandler_MsgInfo);
            projectDl.MsgDebug += new EventHandler<EventString>(EventHandler_MsgDebug);

            return projectDl;
        }

        public void DownloadProject()
        {
            // Only projects that MainLogic reports as exportable are downloaded. Otherwise a
            // translated notification with a caption is shown and nothing is sent.
            if (this.m_MainLogic.Exportable)
            {
                DMXGw3ProjectDownload projectDl = GetDMXGw3ProjectDownload();

                m_View.doProjectDownload(projectDl);
            }
            else
            {

                m_View.ShowNotification(NotifyHelper.Translate("CHECK_YOUR_PROJECT_DL"),(NotifyHelper.Translate( "CHECK_YOUR_PROJECT_CAPTION_DL")));
                
            }
        }

        public void EventPCIPAddress()
        {
            m_View.EditPCIPAddress();
        }

        /// <summary>
        /// Takes the path from the view's save dialog and hands it to MainLogic's recent-list
        /// handling before saving, then refreshes the menu. The dirty flag is cleared only after
        /// MainLogic's save call returns.
        /// </summary>
        public void SaveProjectAs()
        {
            string path = m_View.GetFileSavePath();

            m_MainLogic.FillLastLoadedProjects(path);
            m_View.FillLastLoadedProjects(m_Profile.GetStringList("LAST_OPEN_PROJECTS"));

            m_MainLogic.SaveProject(path);
            this.m_DCon.IsDirty = false;
        }


        public void GetPrintData()
        {
            // A new Printer is made each time print data is requested, replacing any earlier one.
            m_Printer = new Printer();
        }

        /// <summary>
        /// PrintPage handler that passes each page event to the current printer.
        /// </summary>
        public void document_PrintPage(object sender, PrintPageEventArgs e)
        {
            m_Printer.PrintPage(e);
        }

        /// <summary>
        /// Sets the by-ref cancel flag when the window closes with a dirty project. Yes closes only
        /// if the save succeeded, No closes without saving, and Cancel keeps the window open. With
        /// a clean project, or any other dialog result, the flag is left as the caller set it.
        /// </summary>
        internal void GuiClosing(ref bool _cancel)
        {
            if (m_DCon.IsDirty)
            {
                string msg = NotifyHelper.Translate(GetType().Namespace, "REGION_BUTTON_VIEW_PRESENTER", "SAVE_NOW_TEXT");
                string cap = NotifyHelper.Translate(GetType().Namespace, "REGION_BUTTON_VIEW_PRESENTER", "SAVE_NOW_CAPTION");
                switch (m_View.ShowYesNoCancel(msg, cap))
                {
                    case CustomDialogResult.Yes:
                        {
                            if (SaveProject())
                            {
                                _cancel = false;
                            }
                            else
                            {
                                _cancel = true;
                            }
                            break;
                        }
                    case CustomDialogResult.No:
                        {
                            _cancel = false;
                            break;
                        }
                    case CustomDialogResult.Cancel:
                        {
                            _cancel = true;
                            break;
                        }
                }
            }
        }

        internal void LoadLastProject()
        {
            m_View.LoadLastProject();
        }

        /// <summary>
        /// Each help action passes a key rather than a path, and HelpfileFromProfile turns the key
        /// into a file path.
        /// </summary>
        public void OpenDocumentationHelp()
        {
            string documentationName = "DMX_GATE_4_DOCUMENTATION";
            HelpfileFromProfile(documentationName);
        }
        public void OpenEts4SyncHelp()
        {
            string ets4SyncName = "ETS4_SYNCRONISATION";
            HelpfileFromProfile(ets4SyncName);
        }
        public void OpenEts3Ets4ExportHelp()
        {
            string ets4ExportName = "ETS4_EXPORT";
            HelpfileFromProfile(ets4ExportName);
        }

        public void OpenEts3Ets4ImportHelp()
        {
            string ets4ImportName = "ETS4_IMPORT";
            HelpfileFromProfile(ets4ImportName);
        }

        // Help functions for GUI
        private void HelpfileFromProfile(string filename)
        {
            // The help file path is read from the translation table under REGION_HELP_FILES. A
            // missing file shows FILE_NOT_FOUND. Any exception while resolving or starting the
            // file is logged at Error level with its stack trace and shown as READ_FILE_FAIL.
            try
            {
                string path = NotifyHelper.Translate("REGION_HELP_FILES", "REGION_HELP_FILES", filename);
                if (File.Exists(path))
                {
                    // The file is handed to the system to open rather than read by this program.
                    System.Diagnostics.Process.Start(path);
                }
                else
                {
                    m_View.ShowNotification(NotifyHelper.Translate("REGION_HELP_FILES", "REGION_HELP_FILES", "FILE_NOT_FOUND"));
                }

            }
            catch (Exception _Ex)
            {
                m_Log.WriteLine(ETTLogLevel.Error, "Could not read Helpfile: " + _Ex.StackTrace);
                m_View.ShowNotification(NotifyHelper.Translate("REGION_HELP_FILES", "REGION_HELP_FILES", "READ_FILE_FAIL"));
            }

        }
    }
}
