/*
 * A user control that carries the main menu strip and toolbar and turns each click into a
 * presenter call, a settings form or a file dialog. The constructor builds a ButtonViewPresenter
 * around this control and wires the print document to it. From then on the presenter drives the
 * view back through the public IButtonView methods. Translation, the profile and the online
 * updater are created lazily, on first use, by CheckTranslator, CheckProfile and
 * CheckOnlineUpdater. For project open and save, the chosen path is stored in m_FileLoadPath or
 * m_FileSavePath before the presenter is called, and the presenter reads it back through
 * GetFileLoadPath or GetFileSavePath.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ZALNOVIO.ALBEZO.Core.Logging;
using ZALNOVIO.ALBEZO.DMX.Gateway3.Project.Download;
using ZALNOVIO.ALBEZO.Gateway.Interfaces;
using ZALNOVIO.ALBEZO.Gateway.Manager;
using ZALNOVIO.ALBEZO.Gateway.WinForms;
using ZALNOVIO.ALBEZO.Language;
using ZALNOVIO.ALBEZO.Language.Events;
using ZALNOVIO.ALBEZO.OnlineUpdate;
using ZALNOVIO.ALBEZO.OnlineUpdate.Forms;
using ZALNOVIO.ALBEZO.Profile;
using ZALNOVIO.ALBEZO.XPort.WinForms;
using WelraTia.Ett.Gui.DmxWindows;
using WelraTia.Ett.Gui.KnxWindows;
using WelraTia.Ett.Gui.Properties;
using WelraTia.Ett.Gui.SettingsWindows;
using WelraTia.Ett.Logic;
using WelraTia.Ett.Logic.GuiInterfaces;
using WelraTia.Ett.Logic.Presenter;

namespace WelraTia.Ett.Gui
{
    public partial class ButtonView : UserControl, IButtonView
    {
        private ETTTranslator m_Translator;
        private ETTProfile m_Profile;
        private ButtonViewPresenter m_Presenter;
        /// <summary>
        /// Import/export mode last chosen from the File menu. The import and export forms are
        /// created without arguments, so this property is the only place the chosen ETS version is
        /// kept.
        /// </summary>
        public ImportExportMode IEMode { get; private set; }
        private ETTOnlineUpdate m_OnlineUpdate;

        /// <summary>
        /// English fallback for the no-update message box; DoTranslate replaces it with the
        /// translated text.
        /// </summary>
        string strNoOnlineUpdateAvaileble = "no update availeble";
        public string FilterProject { set; get; }

        public ButtonView()
        {
            // Must run first: EnableSaveButtons and the PrintPage wiring below use controls that
            // InitializeComponent creates.
            InitializeComponent();
            
            // Save starts disabled and stays so until SetDirtyFlag re-enables it; Save As is never
            // disabled here.
            EnableSaveButtons( false );

            // Hides the whole Debug menu, so its language, log, gateway-mode and generator items
            // cannot be reached through the menu unless something makes it visible again.
            menuDebug.Visible = false;

            m_Presenter = new ButtonViewPresenter( this );
            // Pages are drawn by the presenter's handler; doPrintEvent only prepares the data and
            // shows the dialog.
            printDocument1.PrintPage += new PrintPageEventHandler(m_Presenter.document_PrintPage ); 
        }



        private void menuExitToolStripMenuItem_Click( object sender, EventArgs e )
        {
            m_Presenter.ProgramExit();
        }


        private void ButtonView_Load( object sender, EventArgs e )
        {

        }

        #region Language Submenu

        private void menuLanguageNew_Click( object sender, EventArgs e )
        {
            CheckTranslator();

            // Each language tool gets the folder of the running executable, for example
            // C:\Apps\Ett for C:\Apps\Ett\Ett.exe.
            m_Translator.LanguageCreate( System.IO.Path.GetDirectoryName( Application.ExecutablePath ) );
        }

        private void menuLanguageExport_Click( object sender, EventArgs e )
        {
            CheckTranslator();

            m_Translator.LanguagesExportCvs( System.IO.Path.GetDirectoryName( Application.ExecutablePath ) );
        }

        private void menuLanguageEdit_Click( object sender, EventArgs e )
        {
            CheckTranslator();
            m_Translator.LanguagesEditCsv( System.IO.Path.GetDirectoryName( Application.ExecutablePath ) );
        }

        private void menuLanguageImport_Click( object sender, EventArgs e )
        {
            CheckTranslator();

            m_Translator.LanguagesImportCvs( System.IO.Path.GetDirectoryName( Application.ExecutablePath ) );
        }
        #endregion


        private void menuSetupEtsSyncToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A new non-modal form owned by this control is opened on each click, so repeated
            // clicks open several copies.
            EtsSyncForm form = new EtsSyncForm();
            form.Show(this);
        }


        private void CheckProfile()
        {
            // Lazily binds the profile singleton; later calls keep the cached reference.
            if( m_Profile == null )
                m_Profile = ETTProfile.Instance;
        }

        /// <summary>
        /// Lets other views have their texts translated in this control's namespace under the given
        /// region.
        /// </summary>
        public void RemoteTextTranslator( ETTTranslatedTextCollection _Texte, string _RegionName )
        {
            string strNameSpace = CheckTranslator();

            m_Translator.Translate( strNameSpace, _RegionName, _Texte );
        }
        private void DoTranslate()
        {
            string strNameSpace = CheckTranslator();
            // Refreshes the only cached text string; the menu texts themselves are retranslated
            // inside CheckTranslator.
            strNoOnlineUpdateAvaileble = m_Translator.Translate( strNameSpace, "Texte", "strNoOnlineUpdateAvaileble" );
        }


        /// <summary>
        /// On first call it creates the translator and subscribes to its events, so the handlers
        /// are attached only once. It then loads the language stored under Setup/Language, the same
        /// key m_Translator_LanguageChanged writes. On every call it retranslates the whole control
        /// and returns the namespace that callers use for their own lookups.
        /// </summary>
        private string CheckTranslator()
        {
            if( m_Translator == null )
            {
                // The profile must exist before the saved language can be read.
                CheckProfile();

                m_Translator = ETTTranslator.Instance;
                m_Translator.NoTranslationFound += new EventHandler<ZALNOVIO.ALBEZO.Language.Events.EventTranslation>( m_Translator_NoTranslationFound );
                m_Translator.LanguageChanged += new EventHandler<EventArgs>( m_Translator_LanguageChanged );

                string strLanguage = string.Empty;
                strLanguage = m_Profile.GetString( "Setup", "Language" );

                m_Translator.Load( strLanguage );
            }

            // im namespace steckt der name der methode
            string strNameSpace = ETTTranslator.NameSpace( MethodBase.GetCurrentMethod() );
            // Runs on every call, not only on first use, so each menu action that calls
            // CheckTranslator also refreshes all control texts.
            m_Translator.TranslateUserControl( strNameSpace, this );

            return strNameSpace;
        }

        void m_Translator_NoTranslationFound( object sender, ZALNOVIO.ALBEZO.Language.Events.EventTranslation e )
        {
            // Builds a log line such as "namespace|region|input" from the missing lookup, so
            // untranslated keys can be found in the error log.
            string strTraslation = "m_Translator_NoTranslationFound:" + Environment.NewLine +
                e.NameSpace + "|" +
                e.Region + "|" +
                e.Input;

            m_Presenter.WriteLog( ETTLogLevel.Error, strTraslation );
        }

        void m_Translator_LanguageChanged( object sender, EventArgs e )
        {
            CheckProfile();

            if( m_Profile != null )
            {
                // Persists the new language so the next first call of CheckTranslator loads it
                // again.
                m_Profile.SetString( "Setup", "Language", m_Translator.Language );
            }

            m_Presenter.LanguageChanged();
        }

        public void Translate()
        {
            // Invoke runs DoTranslate on the control's UI thread and blocks the caller until it
            // has finished.
            this.Invoke( new DelegateVoid( DoTranslate ) );
        }

        public void FillLastLoadedProjects( List<string> projectList )
        {
            // Rebuilds the recent-projects submenu from scratch. An empty list leaves it empty,
            // and duplicate paths give duplicate entries.
            menuProjectLast.DropDownItems.Clear();

            foreach ( string projectString in projectList )
            {
                ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem();

                toolStripMenuItem.Text = projectString;
                toolStripMenuItem.Click += new EventHandler( selectLastProject_Click );
                // The full path is kept in AccessibleDescription, and selectLastProject_Click
                // reads it back from there rather than from the display text.
                toolStripMenuItem.AccessibleDescription = projectString;
                this.menuProjectLast.DropDownItems.Add( toolStripMenuItem );
            }
        }

        void selectLastProject_Click( object sender, EventArgs e )
        {
            // The path is set before the presenter call, so GetFileLoadPath already returns the
            // clicked project while the presenter runs.
            m_FileLoadPath = (( ToolStripMenuItem )sender).AccessibleDescription;
            m_Presenter.LoadProjectDepDirtyFlag();
        }



        /// <summary>
        /// Sets the toolbar Save button and the File/Save menu item to the same state. Each control
        /// is checked separately, and is updated through Invoke on its own thread when the call
        /// comes from another thread.
        /// </summary>
        public void EnableSaveButtons( bool _DirtyFlag )
        {
            if ( toolStrip.InvokeRequired )
            {
                toolStrip.Invoke( new EventHandler( delegate( object e, EventArgs p )
                {
                    tsbSave.Enabled = _DirtyFlag;
                } ) );
            }
            else
            {
                tsbSave.Enabled = _DirtyFlag;
            }

            if ( menuStrip.InvokeRequired )
            {
                menuStrip.Invoke( new EventHandler( delegate( object e, EventArgs p )
                {
                    menuProjectSave.Enabled = _DirtyFlag;
                } ) );
            }
            else
            {
                menuProjectSave.Enabled = _DirtyFlag;
            }
        }

        private delegate void DelegateString( string _Text );
        private delegate void DelegateVoid();


        void doMsgDebug( string _Text )
        {
            m_Presenter.WriteLog( ETTLogLevel.Debug, _Text );
        }
        void doMsgError( string _Text )
        {
            m_Presenter.WriteLog( ETTLogLevel.Error, _Text );
        }

        void Event_MsgDebug( object sender, ZALNOVIO.ALBEZO.Core.Events.EventString e )
        {
            // Marshals the message onto the UI thread with a blocking Invoke before it is logged.
            this.Invoke( new DelegateString( doMsgDebug ), e.Text );
        }
        void Event_MsgException( object sender, ZALNOVIO.ALBEZO.Core.Events.EventException e )
        {
            // Only the exception message is logged; the stack trace is dropped.
            this.Invoke( new DelegateString( doMsgError ), e.Value.Message );
        }

        private void menuSetupLogLevelOff_Click( object sender, EventArgs e )
        {
            m_Presenter.SetLogLevel( ETTLogLevel.Off );
        }
        private void menuSetupLogLevelErr_Click( object sender, EventArgs e )
        {
            m_Presenter.SetLogLevel( ETTLogLevel.Error );
        }
        private void menuSetupLogLevelInfo_Click( object sender, EventArgs e )
        {
            m_Presenter.SetLogLevel( ETTLogLevel.Info );
        }
        private void menuSetupLogLevelDebug_Click( object sender, EventArgs e )
        {
            m_Presenter.SetLogLevel( ETTLogLevel.Debug );
        }

        private void menuSetupLogShow_Click( object sender, EventArgs e )
        {
            m_Presenter.LogShow();
        }

        public void LogLevelChanged( ETTLogLevel _LogLevel )
        {
            // At most one of the four items is checked; any level other than these four clears
            // them all.
            menuSetupLogLevelOff.Checked = _LogLevel == ETTLogLevel.Off;
            menuSetupLogLevelErr.Checked = _LogLevel == ETTLogLevel.Error;
            menuSetupLogLevelInfo.Checked = _LogLevel == ETTLogLevel.Info;
            menuSetupLogLevelDebug.Checked = _LogLevel == ETTLogLevel.Debug;
        }

        #region OnlineUpdate

        void CheckOnlineUpdater()
        {
            // The null check ensures the four handlers are attached only once, however often the
            // update check is clicked.
            if ( m_OnlineUpdate == null )
            {
                m_OnlineUpdate = ETTOnlineUpdate.Instance;

                m_OnlineUpdate.MsgException += new EventHandler<ZALNOVIO.ALBEZO.Core.Events.EventException>( Event_MsgException );
                m_OnlineUpdate.MsgDebug += new EventHandler<ZALNOVIO.ALBEZO.Core.Events.EventString>( Event_MsgDebug );

                m_OnlineUpdate.UpdateAvailable += new EventHandler<ZALNOVIO.ALBEZO.Core.Events.EventString>( m_OnlineUpdate_UpdateAvailable );
                m_OnlineUpdate.NoUpdateAvailable += new EventHandler<ZALNOVIO.ALBEZO.Core.Events.EventString>( m_OnlineUpdate_NoUpdateAvailable );
            }
        }

        void m_OnlineUpdate_NoUpdateAvailable( object sender, ZALNOVIO.ALBEZO.Core.Events.EventString e )
        {
            // Update results are marshalled to the UI thread because they open a message box or a
            // modal form.
            this.Invoke( new DelegateVoid( NoOnlineUpdateAvailable ) );
        }

        void m_OnlineUpdate_UpdateAvailable( object sender, ZALNOVIO.ALBEZO.Core.Events.EventString e )
        {
            this.Invoke( new DelegateVoid( OnlineUpdateAvailable ) );
        }

        private void menuCheckOnlineUpdate_Click( object sender, EventArgs e )
        {
            CheckOnlineUpdater();

            m_OnlineUpdate.Check();
        }

        public void OnlineUpdateAvailable()
        {
            // Modal update dialog; it receives the translator field and the updater singleton.
            FormETTOnlineUpdate formOnlineUpdate = new FormETTOnlineUpdate( m_Translator, ETTOnlineUpdate.Instance );
            formOnlineUpdate.ShowDialog();
        }

        public void NoOnlineUpdateAvailable()
        {
            // Shows the translated text when DoTranslate has run, otherwise the English default.
            MessageBox.Show( strNoOnlineUpdateAvaileble, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
        }


        #endregion


        #region GroupAddress Submenu

        private void doGADualEvent( object sender, EventArgs e )
        {
            m_Presenter.SetGroupAddressModeDoubleLayer();
        }

        private void doGATrippleEvent( object sender, EventArgs e )
        {
            m_Presenter.SetGroupAddressModeTrippleLayer();
        }

        private void doGAFreeEvent( object sender, EventArgs e )
        {
            m_Presenter.SetGroupAddressModeFreeLayer();
        }

        #endregion GroupAddress Submenu

        private void doEditXPortData()
        {
            // Modal editor for the PC Ethernet data; the presenter supplies the current data
            // before the dialog opens.
            FormXPortProSelect formXPortEditor = new FormXPortProSelect();
            formXPortEditor.MsgDebug += new EventHandler<ZALNOVIO.ALBEZO.Core.Events.EventString>( FormXPortProSelect_MsgDebug );

            formXPortEditor.Data = m_Presenter.GetXPortData();

            // The presenter gets the edited data only when the dialog is closed with OK; on Cancel
            // nothing changes.
            if ( formXPortEditor.ShowDialog() == DialogResult.OK )
            {
                m_Presenter.NewXPortData( formXPortEditor.Data );
            }
        }

        void FormXPortProSelect_MsgDebug( object sender, ZALNOVIO.ALBEZO.Core.Events.EventString e )
        {
            this.Invoke( new DelegateString( doMsgDebug ), e.Text );
        }

        /// <summary>
        /// Public entry for the presenter; it opens the same editor as the menu item and toolbar
        /// button.
        /// </summary>
        public void EditPCIPAddress()
        {
            doEditXPortData();
        }

        private void SetupPcEthernet_Click( object sender, EventArgs e )
        {
            doEditXPortData();
        }

        private void menuSetupGwIp_Click( object sender, EventArgs e )
        {
            // Each gateway settings form opens non-modal and owned by this control, with a new
            // instance on each click.
            GatewayEthernetSettingsForm gatewayEthernetSettings = new GatewayEthernetSettingsForm();
            gatewayEthernetSettings.Show( this );
        }

        private void menuSetupGwDmx_Click( object sender, EventArgs e )
        {
            DmxSettingsForm dmxSetupFrom = new DmxSettingsForm();
            dmxSetupFrom.Show( this );
        }

        private void menuSetupGwKnx_Click( object sender, EventArgs e )
        {
            EditKnxParameterForm editKnxParameterForm = new EditKnxParameterForm();
            editKnxParameterForm.Show( this );
        }
        
        private void menuSetupGwLimit1_Click( object sender, EventArgs e )
        {
            MessageBox.Show( "nicht implementiert",
                new StackFrame().GetMethod().Name,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning );
        }

        private void menuSetupGwLimit2_Click( object sender, EventArgs e )
        {
            MessageBox.Show( "nicht implementiert",
                new StackFrame().GetMethod().Name,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning );
        }

        private void menuSetupGwLimit3_Click( object sender, EventArgs e )
        {
            MessageBox.Show( "nicht implementiert",
                new StackFrame().GetMethod().Name,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning );
        }

        private void menuSetupGwLimit4_Click( object sender, EventArgs e )
        {
            MessageBox.Show( "nicht implementiert",
                new StackFrame().GetMethod().Name,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning );
        }

        private void menuImportGaEts3_Click( object sender, EventArgs e )
        {
            // The mode is recorded before the form opens and the presenter is initialised, so both
            // can read the chosen ETS version from IEMode.
            IEMode = ImportExportMode.Ets3;

            // ETS3 and ETS4 share the same import form; only IEMode tells them apart.
            Ets4ImportForm ets4ImportForm = new Ets4ImportForm();
            ets4ImportForm.Show( this );
            m_Presenter.InitImport();
        }

        private void menuImportGaEts4_Click( object sender, EventArgs e )
        {
            IEMode = ImportExportMode.Ets4;

            Ets4ImportForm ets4ImportForm = new Ets4ImportForm();
            ets4ImportForm.Show( this );
            m_Presenter.InitImport();
        }


        private void menuExportGaEts3_Click( object sender, EventArgs e )
        {
            IEMode = ImportExportMode.Ets3;

            Ets4ExportForm ets4ExportForm = new Ets4ExportForm();
            ets4ExportForm.Show( this );
            // The export handlers call the same presenter initialisation, InitImport, as the
            // import handlers.
            m_Presenter.InitImport();
        }

        private void menuExportGaEts4_Click( object sender, EventArgs e )
        {
            IEMode = ImportExportMode.Ets4;

            Ets4ExportForm ets4ExportForm = new Ets4ExportForm();
            ets4ExportForm.Show( this );
            m_Presenter.InitImport();
        }

        private void menuDownloadFirmware_Click( object sender, EventArgs e )
        {
            string strFileLoadPath = string.Empty;
            string strFileName = string.Empty;
            string strFileDirectory = string.Empty;

            // The returned namespace together with the region OpenFileDialog_Firmware selects the
            // dialog's translated title and filter.
            string strNameSpace = CheckTranslator();
            string strRegion = "OpenFileDialog_Firmware";

            CheckProfile();

            // Go!
            strFileName = string.Empty;
            // The firmware dialog always starts in the application base directory; the stored last
            // path is written but not read here.
            strFileDirectory = AppDomain.CurrentDomain.BaseDirectory;

            // on dialog ... 
            OpenFileDialog openFileDialog_LoadFirmware = new OpenFileDialog();
            openFileDialog_LoadFirmware.InitialDirectory = strFileDirectory;
            openFileDialog_LoadFirmware.FileName = strFileName;
            openFileDialog_LoadFirmware.Title = m_Translator.Translate( strNameSpace, strRegion, "Title" );
            openFileDialog_LoadFirmware.Filter = m_Translator.Translate( strNameSpace, strRegion, "Filter" );

            if ( openFileDialog_LoadFirmware.ShowDialog() == DialogResult.OK )
            {
                strFileLoadPath = openFileDialog_LoadFirmware.FileName;
                // The chosen file is saved in the profile before the download starts, so it is
                // recorded even if the download fails.
                m_Profile.SetString( strRegion, "Last", strFileLoadPath );
                m_Presenter.DownloadFirmware( strFileLoadPath );
            }

        }




        public bool doFirmwareDownload( ETTGwFirmwareDownload _GwFwDownload, DMXGw3ProjectDownload _GwProjDownload, ETTGwDownloadWebData _GwDownloadWebData )
        {
            // Modal dialog: the result is read only after the form has closed, and it is the
            // form's own success flag.
            FormDownloadFirmwareAndEraseProject formDwnloadFirmwareAndEraseProject = new FormDownloadFirmwareAndEraseProject( _GwFwDownload, _GwProjDownload, _GwDownloadWebData );
            formDwnloadFirmwareAndEraseProject.ShowDialog();

            return formDwnloadFirmwareAndEraseProject.IsDownloadOk;
        }


        private void doProjectDownloadEvent( object sender, EventArgs e )
        {
            m_Presenter.DownloadProject();
        }

        public bool doProjectDownload( DMXGw3ProjectDownload _DMX3ProjectDownload )
        {
            // Same pattern as doFirmwareDownload: a modal dialog, then its IsDownloadOk value
            // returned to the presenter.
            FormDownloadProject formDownloadProject = new FormDownloadProject( _DMX3ProjectDownload );
            formDownloadProject.ShowDialog();

            return formDownloadProject.IsDownloadOk;
        }


        private void doLanguageSelectEvent( object sender, EventArgs e )
        {
            CheckTranslator();

            // Language changes made in the selection dialog come back through
            // m_Translator_LanguageChanged.
            m_Translator.SelectLanguage();
        }

        private void doPrintEvent( object sender, EventArgs e )
        {
            try
            {
                // Lets the presenter gather print data before the dialog, since its PrintPage
                // handler draws the pages.
                m_Presenter.GetPrintData();

                printDialog_Print.AllowSomePages = true;
                printDialog_Print.ShowHelp = true;
                printDialog_Print.Document = printDocument1;

                // An empty project name falls back to the fixed document name used in the print
                // queue.
                if ( m_Presenter.ProjctName == string.Empty )
                {
                    printDocument1.DocumentName = "DMX-Gate4";
                }
                else
                {
                    printDocument1.DocumentName = m_Presenter.ProjctName;
                }

                DialogResult dialogResult = printDialog_Print.ShowDialog();
                if ( dialogResult == DialogResult.OK )
                {
                    // Printing happens only after OK; cancelling the dialog prints nothing.
                    printDocument1.Print();
                }
            }
            catch(Exception exp)
            {
                
                 // Any failure in preparing or printing is caught and written to the log as a
                 // stack trace, without a message to the user.
                 ETTLog.Instance.WriteLine(ETTLogLevel.Error, exp.StackTrace);
            }

        }

        private void doProjectCreateEvent( object sender, EventArgs e )
        {
            // A new project starts with a gateway mode choice in a non-modal form; nothing is
            // passed to the presenter here.
            GatewayModeSelectorForm gatewayModeSelector = new GatewayModeSelectorForm();
            gatewayModeSelector.Show(this);
        }

        /// <summary>
        /// Path of the project to load, read by the presenter through GetFileLoadPath. It is set by
        /// the Open dialog, the recent list, ShowLoadProject and LoadLastProject.
        /// </summary>
        private string m_FileLoadPath;
        private void doProjectOpenEvent( object sender, EventArgs e )
        {
            m_FileLoadPath = string.Empty;
            string strFileName = string.Empty;
            string strFileDirectory = string.Empty;

            string strNameSpace = CheckTranslator();
            string strRegion = "OpenFileDialog_Project";

            CheckProfile();

            // bevor´s los geht
            try
            {
                if( m_Profile == null )
                    m_Profile = ETTProfile.Instance;

                // Starts the dialog at the last opened project. For example, C:\Proj\a.dmx gives
                // the file name a.dmx and the folder C:\Proj.
                m_FileLoadPath = m_Profile.GetString( strRegion, "Last" );
                strFileName = System.IO.Path.GetFileName( m_FileLoadPath );
                strFileDirectory = System.IO.Path.GetDirectoryName( m_FileLoadPath );
            }
            catch
            {
                strFileName = string.Empty;
                strFileDirectory = System.IO.Path.GetDirectoryName( Environment.GetFolderPath( Environment.SpecialFolder.Personal ) );
            }


            // on dialog ... 
            OpenFileDialog openFileDialog_SelectProject = new OpenFileDialog();
            // A local dialog is built here, so the designer's dialog of the same name keeps none
            // of these settings.
            openFileDialog_SelectProject.InitialDirectory = strFileDirectory;
            openFileDialog_SelectProject.FileName = strFileName;
            openFileDialog_SelectProject.Title = m_Translator.Translate( strNameSpace, strRegion, "Title" );
            openFileDialog_SelectProject.Filter = m_Translator.Translate( strNameSpace, strRegion, "Filter" );


            if ( openFileDialog_SelectProject.ShowDialog() == DialogResult.OK )
            {
                m_FileLoadPath = openFileDialog_SelectProject.FileName;
                // Only after OK is the path stored and the load started. After Cancel,
                // m_FileLoadPath keeps whatever it held before the dialog opened, but the
                // presenter is not called.
                m_Profile.SetString( strRegion, "Last", m_FileLoadPath );
                m_Presenter.LoadProjectDepDirtyFlag();
            }



        }

        private void doProjectSaveEvent( object sender, EventArgs e )
        {
            m_Presenter.SaveProject();
        }

        private void doProjectSaveAsEvent( object sender, EventArgs e )
        {
            // Save As from the menu and toolbar goes through the same dialog path the presenter
            // can open via IButtonView.
            ShowSaveAsDialog( false );
        }

        private void doSetupGeEmailEvent( object sender, EventArgs e )
        {
            EmailSetup emailSetup = new EmailSetup();
            emailSetup.Show( this );
        }

        private void menuAbout_Click( object sender, EventArgs e )
        {
            FormAbout formAbout = new FormAbout();

            // The About box is shown modally over this control.
            new FormAbout().ShowDialog( this );
        }

        private void menuAbout_MouseUp( object sender, MouseEventArgs e )
        {
            try
            {
                if ( e.Button == MouseButtons.Right )
                {
                }
            }
            catch
            {

            }
        }

        private void menuDocumentation_Click( object sender, EventArgs e )
        {
            m_Presenter.OpenDocumentationHelp();
        }

        private void menuHelpEts3GaImport_Click( object sender, EventArgs e )
        {
            m_Presenter.OpenEts3Ets4ImportHelp();
        }
        private void menuHelpEts4GaImport_Click( object sender, EventArgs e )
        {
            // Wired to the Help export item, so it opens the export help despite its name.
            m_Presenter.OpenEts3Ets4ExportHelp();
        }

        private void menuHelpSyncEts4_Click( object sender, EventArgs e )
        {
            m_Presenter.OpenEts4SyncHelp();
        }

        private void menuDiagnosticStart_Click( object sender, EventArgs e )
        {
            MessageBox.Show( "nicht implementiert",
                new StackFrame().GetMethod().Name,
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning );
        }

        private void menuLogShow_Click( object sender, EventArgs e )
        {
            m_Presenter.LogShow();
        }

        private void menuDebugDmxGatewayModeMaster_Click( object sender, EventArgs e )
        {
            m_Presenter.Debug_SetDmxGatewayModeMaster();
        }

        private void menuDebugDmxGatewayModeSlave_Click( object sender, EventArgs e )
        {
            m_Presenter.Debug_SetDmxGatewayModeSlave();
        }

        public string GetFileLoadPath()
        {
            return m_FileLoadPath;
        }

        /// <summary>
        /// Projekt geändert: Speichern freigeben.
        /// </summary>
        public void SetDirtyFlag()
        {
            EnableSaveButtons( true );
        }

        /// <summary>
        /// Lädt das Projekt p wie ein Eintrag der Liste der letzten Projekte.
        /// </summary>
        public void ShowLoadProject( string p )
        {
            // Loads a given path the same way as a recent-project click, without any dialog.
            m_FileLoadPath = p;
            m_Presenter.LoadProjectDepDirtyFlag();
        }

        public CustomDialogResult ShowYesNoCancel( string text, string caption )
        {
            // The cast keeps the numeric value, so CustomDialogResult must use the same values as
            // DialogResult for Yes, No and Cancel.
            return ( CustomDialogResult )MessageBox.Show( text,
                        caption,
                        MessageBoxButtons.YesNoCancel,
                        MessageBoxIcon.Information );
        }


        /// <summary>
        /// Target path of the last confirmed Save As, read by the presenter through
        /// GetFileSavePath.
        /// </summary>
        private string m_FileSavePath;
        public void ShowSaveAsDialog( bool canOverride )
        {
            m_FileSavePath = string.Empty;
            string strFileName = string.Empty;
            string strFileDirectory = string.Empty;

            string strNameSpace = CheckTranslator();
            string strRegionLoad = "OpenFileDialog_Project";
            string strRegionSave = "SaveFileDialog_Project";

            CheckProfile();

            // bevor´s los geht
            try
            {
                if( m_Profile == null )
                    m_Profile = ETTProfile.Instance;

                
                // Prefers the currently loaded project's path as the suggested name, and uses the
                // last opened path only when nothing is loaded.
                if ( m_Presenter.ActualLoadedPath != string.Empty )
                {
                    m_FileSavePath = m_Presenter.ActualLoadedPath;
                }
                else
                {
                    m_FileSavePath = m_Profile.GetString( strRegionLoad, "Last" );
                }

                strFileName = System.IO.Path.GetFileName( m_FileSavePath );
                strFileDirectory = System.IO.Path.GetDirectoryName( m_FileSavePath );
            }
            catch
            {
                strFileName = string.Empty;
                strFileDirectory = System.IO.Path.GetDirectoryName( Environment.GetFolderPath( Environment.SpecialFolder.Personal ) );
            }


            // on dialog ... 
            SaveFileDialog saveFileDialog_SaveProject = new SaveFileDialog();
            saveFileDialog_SaveProject.InitialDirectory = strFileDirectory;
            saveFileDialog_SaveProject.FileName = strFileName;
            saveFileDialog_SaveProject.Title = m_Translator.Translate( strNameSpace, strRegionSave, "Title" );
            // The title comes from the save region, while the filter is shared with the Open
            // dialog's region.
            saveFileDialog_SaveProject.Filter = m_Translator.Translate( strNameSpace, strRegionLoad, "Filter" );

            if ( saveFileDialog_SaveProject.ShowDialog() == DialogResult.OK )
            {
                m_FileSavePath = saveFileDialog_SaveProject.FileName;
                // The new path is stored under the Open dialog's key, so the next Open dialog
                // starts at the file just saved.
                m_Profile.SetString( strRegionLoad, "Last", m_FileSavePath );


                // The presenter is called only after OK; on Cancel m_FileSavePath stays at the
                // suggested path.
                m_Presenter.SaveProjectAs();
            }


        }

        public void LoadLastProject()
        {
            m_FileLoadPath = string.Empty;

            string strRegion = "OpenFileDialog_Project";

            CheckProfile();

            // bevor´s los geht
            try
            {
                if( m_Profile == null )
                    m_Profile = ETTProfile.Instance;
                
                // No dialog is shown: the stored last path is loaded directly. If reading it
                // fails, the path stays empty and the presenter is still called with it.
                m_FileLoadPath = m_Profile.GetString( strRegion, "Last" );
            }
            catch
            { }

            m_Presenter.LoadProjectDepDirtyFlag();
        }

        public void ShowNotification( string text )
        {
            MessageBoxButtons buttons = MessageBoxButtons.OK;
            MessageBoxIcon icon = MessageBoxIcon.Warning;
            // The one-argument version uses the text as the caption as well.
            MessageBox.Show( text, text, buttons, icon );
        }

        public void ShowNotification( string text, string caption )
        {
            MessageBoxButtons buttons = MessageBoxButtons.OK;
            MessageBoxIcon icon = MessageBoxIcon.Warning;
            MessageBox.Show( text, caption, buttons, icon );
        }

        public string GetFileSavePath()
        {
            return m_FileSavePath;
        }

        public void menuDebugDmxGatewayModeMasterChecked( bool _Checked )
        {
            // Each of these setters changes only its own item; the presenter has to clear the
            // other items of the group itself.
            menuDebugDmxGatewayModeMaster.Checked = _Checked;
        }

        public void menuDebugDmxGatewayModeSlaveChecked( bool _Checked )
        {
            menuDebugDmxGatewayModeSlave.Checked = _Checked;
        }


        public void EnableMenuSetupGwDmxControl( bool enable )
        {
            // Lets the presenter enable or disable the DMX gateway settings item.
            menuSetupGwDmx.Enabled = enable;
        }


        public void menuGroupAddrDualChecked( bool _Checked )
        {
            menuGroupAddrDual.Checked = _Checked;
        }
        public void menuGroupAddrTrippleChecked( bool _Checked )
        {
            menuGroupAddrTripple.Checked = _Checked;
        }
        public void menuGroupAddrFreeChecked( bool _Checked )
        {
            menuGroupAddrFree.Checked = _Checked;
        }

        private void menuDebugProjectGeneratorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ProjectGenerator projectGenerator = new ProjectGenerator();
            projectGenerator.Show();
        }

        private void menuReconstructProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Project reconstruction is left entirely to the presenter, like loading, under the
            // dirty-flag handling its name refers to.
            m_Presenter.ReconstructProjectDepDirtyFlag();
        }

        private void menuDiagnosticsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormDiagnostics diagnostics = new FormDiagnostics();
            diagnostics.Show( this );
        }



        private void menuGwInfoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormDiagnostics diagnostics = new FormDiagnostics();
            // The diagnostics form opens non-modal and owned by this control, with a new instance
            // on each click.
            diagnostics.Show( this );
        }
    }
}
