namespace WelraTia.Ett.Gui
{
    partial class ButtonView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.menuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuProjectOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.menuReconstructProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuProjectSave = new System.Windows.Forms.ToolStripMenuItem();
            this.menuProjectSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuProjectCreate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.menuImport = new System.Windows.Forms.ToolStripMenuItem();
            this.menuImportGaEts3 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuImportGaEts4 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuExport = new System.Windows.Forms.ToolStripMenuItem();
            this.menuExportGaEts3 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuExportGaEts4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.menuPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.menuProjectLast = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
            this.menuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCommision = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDownloadProject = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
            this.menuDownloadFirmware = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.menuGroupAddress = new System.Windows.Forms.ToolStripMenuItem();
            this.menuGroupAddrDual = new System.Windows.Forms.ToolStripMenuItem();
            this.menuGroupAddrTripple = new System.Windows.Forms.ToolStripMenuItem();
            this.menuGroupAddrFree = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSetupLanguage = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSetupEtsSyncToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuSetupPcEthernet = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.menuSetupDeviceParameter = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSetupGwEmail = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSetupGwIp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSetupGwDmx = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSetupGwKnx = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSetupLogLevel = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSetupLogLevelOff = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSetupLogLevelErr = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSetupLogLevelInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSetupLogLevelDebug = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuSetupLogShow = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDebug = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDebugLanguage = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLanguageNew = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLanguageExport = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLanguageImport = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLanguageEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDebugLog = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLogShow = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDebugDmxGatewayMode = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDebugDmxGatewayModeMaster = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDebugDmxGatewayModeSlave = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDebugProjectGeneratorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDiagnosticsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuGwInfoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCheckOnlineUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.menuDocumentation = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelpEts3Ets4GaImport = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelpEts3Ets4GaExport = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelpSyncEts4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.tsbNewItem = new System.Windows.Forms.ToolStripButton();
            this.tsbOpen = new System.Windows.Forms.ToolStripButton();
            this.tsbSave = new System.Windows.Forms.ToolStripButton();
            this.tsbSaveAs = new System.Windows.Forms.ToolStripButton();
            this.tsbPrint = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbDownload = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbLanguage = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbSetupPcIp = new System.Windows.Forms.ToolStripButton();
            this.tsbSetupEmail = new System.Windows.Forms.ToolStripButton();
            this.openFileDialog_SelectProject = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog_SaveProject = new System.Windows.Forms.SaveFileDialog();
            this.printDialog_Print = new System.Windows.Forms.PrintDialog();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.menuStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.menuFile,
            this.menuCommision,
            this.menuSetup,
            this.menuDebug,
            this.menuDiagnosticsToolStripMenuItem1,
            this.menuHelp} );
            this.menuStrip.Location = new System.Drawing.Point( 0, 0 );
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size( 857, 24 );
            this.menuStrip.TabIndex = 0;
            this.menuStrip.Text = "menuStrip";
            // 
            // menuFile
            // 
            this.menuFile.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.menuProjectOpen,
            this.menuReconstructProjectToolStripMenuItem,
            this.toolStripSeparator2,
            this.menuProjectSave,
            this.menuProjectSaveAs,
            this.toolStripMenuItem1,
            this.menuProjectCreate,
            this.toolStripMenuItem6,
            this.menuImport,
            this.menuExport,
            this.toolStripMenuItem7,
            this.menuPrint,
            this.menuProjectLast,
            this.toolStripMenuItem8,
            this.menuExit} );
            this.menuFile.Name = "menuFile";
            this.menuFile.Size = new System.Drawing.Size( 68, 20 );
            this.menuFile.Text = "menuFile";
            // 
            // menuProjectOpen
            // 
            this.menuProjectOpen.Image = global::WelraTia.Ett.Gui.Properties.Resources.Open16x16;
            this.menuProjectOpen.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.menuProjectOpen.Name = "menuProjectOpen";
            this.menuProjectOpen.Size = new System.Drawing.Size( 205, 22 );
            this.menuProjectOpen.Text = "menuProjectOpen";
            this.menuProjectOpen.Click += new System.EventHandler( this.doProjectOpenEvent );
            // 
            // menuReconstructProjectToolStripMenuItem
            // 
            this.menuReconstructProjectToolStripMenuItem.Name = "menuReconstructProjectToolStripMenuItem";
            this.menuReconstructProjectToolStripMenuItem.Size = new System.Drawing.Size( 205, 22 );
            this.menuReconstructProjectToolStripMenuItem.Text = "menuReconstructProject";
            this.menuReconstructProjectToolStripMenuItem.Click += new System.EventHandler( this.menuReconstructProjectToolStripMenuItem_Click );
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size( 202, 6 );
            // 
            // menuProjectSave
            // 
            this.menuProjectSave.Image = global::WelraTia.Ett.Gui.Properties.Resources.Save16x16;
            this.menuProjectSave.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.menuProjectSave.Name = "menuProjectSave";
            this.menuProjectSave.Size = new System.Drawing.Size( 205, 22 );
            this.menuProjectSave.Text = "menuProjectSave";
            this.menuProjectSave.Click += new System.EventHandler( this.doProjectSaveEvent );
            // 
            // menuProjectSaveAs
            // 
            this.menuProjectSaveAs.Image = global::WelraTia.Ett.Gui.Properties.Resources.SaveAs16x16;
            this.menuProjectSaveAs.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.menuProjectSaveAs.Name = "menuProjectSaveAs";
            this.menuProjectSaveAs.Size = new System.Drawing.Size( 205, 22 );
            this.menuProjectSaveAs.Text = "menuProjectSaveAs";
            this.menuProjectSaveAs.Click += new System.EventHandler( this.doProjectSaveAsEvent );
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size( 202, 6 );
            // 
            // menuProjectCreate
            // 
            this.menuProjectCreate.Image = global::WelraTia.Ett.Gui.Properties.Resources.New16x16;
            this.menuProjectCreate.Name = "menuProjectCreate";
            this.menuProjectCreate.Size = new System.Drawing.Size( 205, 22 );
            this.menuProjectCreate.Text = "menuProjectCreate";
            this.menuProjectCreate.Click += new System.EventHandler( this.doProjectCreateEvent );
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size( 202, 6 );
            // 
            // menuImport
            // 
            this.menuImport.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.menuImportGaEts3,
            this.menuImportGaEts4} );
            this.menuImport.Image = global::WelraTia.Ett.Gui.Properties.Resources.Import16x16;
            this.menuImport.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.menuImport.Name = "menuImport";
            this.menuImport.Size = new System.Drawing.Size( 205, 22 );
            this.menuImport.Text = "menuImport";
            // 
            // menuImportGaEts3
            // 
            this.menuImportGaEts3.Image = global::WelraTia.Ett.Gui.Properties.Resources.ETS3;
            this.menuImportGaEts3.Name = "menuImportGaEts3";
            this.menuImportGaEts3.Size = new System.Drawing.Size( 176, 22 );
            this.menuImportGaEts3.Text = "menuImportGaEts3";
            this.menuImportGaEts3.Click += new System.EventHandler( this.menuImportGaEts3_Click );
            // 
            // menuImportGaEts4
            // 
            this.menuImportGaEts4.Image = global::WelraTia.Ett.Gui.Properties.Resources.ETS4;
            this.menuImportGaEts4.Name = "menuImportGaEts4";
            this.menuImportGaEts4.Size = new System.Drawing.Size( 176, 22 );
            this.menuImportGaEts4.Text = "menuImportGaEts4";
            this.menuImportGaEts4.Click += new System.EventHandler( this.menuImportGaEts4_Click );
            // 
            // menuExport
            // 
            this.menuExport.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.menuExportGaEts3,
            this.menuExportGaEts4} );
            this.menuExport.Image = global::WelraTia.Ett.Gui.Properties.Resources.Export16x16;
            this.menuExport.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.menuExport.Name = "menuExport";
            this.menuExport.Size = new System.Drawing.Size( 205, 22 );
            this.menuExport.Text = "menuExport";
            // 
            // menuExportGaEts3
            // 
            this.menuExportGaEts3.Image = global::WelraTia.Ett.Gui.Properties.Resources.ETS3;
            this.menuExportGaEts3.Name = "menuExportGaEts3";
            this.menuExportGaEts3.Size = new System.Drawing.Size( 173, 22 );
            this.menuExportGaEts3.Text = "menuExportGaEts3";
            this.menuExportGaEts3.Click += new System.EventHandler( this.menuExportGaEts3_Click );
            // 
            // menuExportGaEts4
            // 
            this.menuExportGaEts4.Image = global::WelraTia.Ett.Gui.Properties.Resources.ETS4;
            this.menuExportGaEts4.Name = "menuExportGaEts4";
            this.menuExportGaEts4.Size = new System.Drawing.Size( 173, 22 );
            this.menuExportGaEts4.Text = "menuExportGaEts4";
            this.menuExportGaEts4.Click += new System.EventHandler( this.menuExportGaEts4_Click );
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size( 202, 6 );
            // 
            // menuPrint
            // 
            this.menuPrint.Image = global::WelraTia.Ett.Gui.Properties.Resources.DruckenSimpleGrey16x16;
            this.menuPrint.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.menuPrint.Name = "menuPrint";
            this.menuPrint.Size = new System.Drawing.Size( 205, 22 );
            this.menuPrint.Text = "menuPrint";
            this.menuPrint.Click += new System.EventHandler( this.doPrintEvent );
            // 
            // menuProjectLast
            // 
            this.menuProjectLast.Image = global::WelraTia.Ett.Gui.Properties.Resources.Open1;
            this.menuProjectLast.Name = "menuProjectLast";
            this.menuProjectLast.Size = new System.Drawing.Size( 205, 22 );
            this.menuProjectLast.Text = "menuProjectLast";
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size( 202, 6 );
            // 
            // menuExit
            // 
            this.menuExit.Image = global::WelraTia.Ett.Gui.Properties.Resources.Close16x16;
            this.menuExit.Name = "menuExit";
            this.menuExit.Size = new System.Drawing.Size( 205, 22 );
            this.menuExit.Text = "menuExit";
            this.menuExit.Click += new System.EventHandler( this.menuExitToolStripMenuItem_Click );
            // 
            // menuCommision
            // 
            this.menuCommision.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.menuDownloadProject,
            this.toolStripMenuItem9,
            this.menuDownloadFirmware} );
            this.menuCommision.Name = "menuCommision";
            this.menuCommision.Size = new System.Drawing.Size( 112, 20 );
            this.menuCommision.Text = "menuCommision";
            // 
            // menuDownloadProject
            // 
            this.menuDownloadProject.Image = global::WelraTia.Ett.Gui.Properties.Resources.ProjectDl16x16;
            this.menuDownloadProject.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.menuDownloadProject.Name = "menuDownloadProject";
            this.menuDownloadProject.Size = new System.Drawing.Size( 208, 22 );
            this.menuDownloadProject.Text = "menuDownloadProject";
            this.menuDownloadProject.Click += new System.EventHandler( this.doProjectDownloadEvent );
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size( 205, 6 );
            // 
            // menuDownloadFirmware
            // 
            this.menuDownloadFirmware.Image = global::WelraTia.Ett.Gui.Properties.Resources.FirmwareDl16x16;
            this.menuDownloadFirmware.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.menuDownloadFirmware.Name = "menuDownloadFirmware";
            this.menuDownloadFirmware.Size = new System.Drawing.Size( 208, 22 );
            this.menuDownloadFirmware.Text = "menuDownloadFirmware";
            this.menuDownloadFirmware.Click += new System.EventHandler( this.menuDownloadFirmware_Click );
            // 
            // menuSetup
            // 
            this.menuSetup.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.menuGroupAddress,
            this.menuSetupLanguage,
            this.menuSetupEtsSyncToolStripMenuItem,
            this.toolStripMenuItem3,
            this.menuSetupPcEthernet,
            this.toolStripMenuItem4,
            this.menuSetupDeviceParameter,
            this.menuSetupLogLevel} );
            this.menuSetup.Name = "menuSetup";
            this.menuSetup.Size = new System.Drawing.Size( 80, 20 );
            this.menuSetup.Text = "menuSetup";
            // 
            // menuGroupAddress
            // 
            this.menuGroupAddress.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.menuGroupAddrDual,
            this.menuGroupAddrTripple,
            this.menuGroupAddrFree} );
            this.menuGroupAddress.Image = global::WelraTia.Ett.Gui.Properties.Resources.GARootFree;
            this.menuGroupAddress.Name = "menuGroupAddress";
            this.menuGroupAddress.Size = new System.Drawing.Size( 224, 22 );
            this.menuGroupAddress.Text = "menuGroupAddress";
            // 
            // menuGroupAddrDual
            // 
            this.menuGroupAddrDual.Name = "menuGroupAddrDual";
            this.menuGroupAddrDual.Size = new System.Drawing.Size( 201, 22 );
            this.menuGroupAddrDual.Text = "menuGroupAddrDual";
            this.menuGroupAddrDual.Click += new System.EventHandler( this.doGADualEvent );
            // 
            // menuGroupAddrTripple
            // 
            this.menuGroupAddrTripple.Name = "menuGroupAddrTripple";
            this.menuGroupAddrTripple.Size = new System.Drawing.Size( 201, 22 );
            this.menuGroupAddrTripple.Text = "menuGroupAddrTripple";
            this.menuGroupAddrTripple.Click += new System.EventHandler( this.doGATrippleEvent );
            // 
            // menuGroupAddrFree
            // 
            this.menuGroupAddrFree.Name = "menuGroupAddrFree";
            this.menuGroupAddrFree.Size = new System.Drawing.Size( 201, 22 );
            this.menuGroupAddrFree.Text = "menuGroupAddrFree";
            this.menuGroupAddrFree.Click += new System.EventHandler( this.doGAFreeEvent );
            // 
            // menuSetupLanguage
            // 
            this.menuSetupLanguage.Image = global::WelraTia.Ett.Gui.Properties.Resources.Language;
            this.menuSetupLanguage.Name = "menuSetupLanguage";
            this.menuSetupLanguage.Size = new System.Drawing.Size( 224, 22 );
            this.menuSetupLanguage.Text = "menuSetupLanguage";
            this.menuSetupLanguage.Click += new System.EventHandler( this.doLanguageSelectEvent );
            // 
            // menuSetupEtsSyncToolStripMenuItem
            // 
            this.menuSetupEtsSyncToolStripMenuItem.Image = global::WelraTia.Ett.Gui.Properties.Resources.EtsSync16x16;
            this.menuSetupEtsSyncToolStripMenuItem.Name = "menuSetupEtsSyncToolStripMenuItem";
            this.menuSetupEtsSyncToolStripMenuItem.Size = new System.Drawing.Size( 224, 22 );
            this.menuSetupEtsSyncToolStripMenuItem.Text = "menuSetupEtsSync";
            this.menuSetupEtsSyncToolStripMenuItem.Click += new System.EventHandler( this.menuSetupEtsSyncToolStripMenuItem_Click );
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size( 221, 6 );
            // 
            // menuSetupPcEthernet
            // 
            this.menuSetupPcEthernet.Image = global::WelraTia.Ett.Gui.Properties.Resources.SetupEthernet16x16;
            this.menuSetupPcEthernet.Name = "menuSetupPcEthernet";
            this.menuSetupPcEthernet.Size = new System.Drawing.Size( 224, 22 );
            this.menuSetupPcEthernet.Text = "menuSetupPcEthernet";
            this.menuSetupPcEthernet.Click += new System.EventHandler( this.SetupPcEthernet_Click );
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size( 221, 6 );
            // 
            // menuSetupDeviceParameter
            // 
            this.menuSetupDeviceParameter.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.menuSetupGwEmail,
            this.menuSetupGwIp,
            this.menuSetupGwDmx,
            this.menuSetupGwKnx} );
            this.menuSetupDeviceParameter.Image = global::WelraTia.Ett.Gui.Properties.Resources.SetupGeneral16x16;
            this.menuSetupDeviceParameter.Name = "menuSetupDeviceParameter";
            this.menuSetupDeviceParameter.Size = new System.Drawing.Size( 224, 22 );
            this.menuSetupDeviceParameter.Text = "menuSetupDeviceParameter";
            // 
            // menuSetupGwEmail
            // 
            this.menuSetupGwEmail.Image = global::WelraTia.Ett.Gui.Properties.Resources.SetupEMail;
            this.menuSetupGwEmail.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.menuSetupGwEmail.Name = "menuSetupGwEmail";
            this.menuSetupGwEmail.Size = new System.Drawing.Size( 181, 22 );
            this.menuSetupGwEmail.Text = "menuSetupGwEmail";
            this.menuSetupGwEmail.Visible = false;
            this.menuSetupGwEmail.Click += new System.EventHandler( this.doSetupGeEmailEvent );
            // 
            // menuSetupGwIp
            // 
            this.menuSetupGwIp.Image = global::WelraTia.Ett.Gui.Properties.Resources.SetupIP;
            this.menuSetupGwIp.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.menuSetupGwIp.Name = "menuSetupGwIp";
            this.menuSetupGwIp.Size = new System.Drawing.Size( 181, 22 );
            this.menuSetupGwIp.Text = "menuSetupGwIp";
            this.menuSetupGwIp.Click += new System.EventHandler( this.menuSetupGwIp_Click );
            // 
            // menuSetupGwDmx
            // 
            this.menuSetupGwDmx.Image = global::WelraTia.Ett.Gui.Properties.Resources.SetupDMX;
            this.menuSetupGwDmx.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.menuSetupGwDmx.Name = "menuSetupGwDmx";
            this.menuSetupGwDmx.Size = new System.Drawing.Size( 181, 22 );
            this.menuSetupGwDmx.Text = "menuSetupGwDmx";
            this.menuSetupGwDmx.Click += new System.EventHandler( this.menuSetupGwDmx_Click );
            // 
            // menuSetupGwKnx
            // 
            this.menuSetupGwKnx.Image = global::WelraTia.Ett.Gui.Properties.Resources.SetupKNX;
            this.menuSetupGwKnx.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.menuSetupGwKnx.Name = "menuSetupGwKnx";
            this.menuSetupGwKnx.Size = new System.Drawing.Size( 181, 22 );
            this.menuSetupGwKnx.Text = "menuSetupGwKnx";
            this.menuSetupGwKnx.Click += new System.EventHandler( this.menuSetupGwKnx_Click );
            // 
            // menuSetupLogLevel
            // 
            this.menuSetupLogLevel.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.menuSetupLogLevelOff,
            this.menuSetupLogLevelErr,
            this.menuSetupLogLevelInfo,
            this.menuSetupLogLevelDebug,
            this.toolStripMenuItem2,
            this.menuSetupLogShow} );
            this.menuSetupLogLevel.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.menuSetupLogLevel.Name = "menuSetupLogLevel";
            this.menuSetupLogLevel.Size = new System.Drawing.Size( 224, 22 );
            this.menuSetupLogLevel.Text = "menuSetupLogLevel";
            // 
            // menuSetupLogLevelOff
            // 
            this.menuSetupLogLevelOff.Image = global::WelraTia.Ett.Gui.Properties.Resources.LogOff;
            this.menuSetupLogLevelOff.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.menuSetupLogLevelOff.Name = "menuSetupLogLevelOff";
            this.menuSetupLogLevelOff.Size = new System.Drawing.Size( 217, 22 );
            this.menuSetupLogLevelOff.Text = "menuSetupLogLevelOff";
            this.menuSetupLogLevelOff.Click += new System.EventHandler( this.menuSetupLogLevelOff_Click );
            // 
            // menuSetupLogLevelErr
            // 
            this.menuSetupLogLevelErr.Image = global::WelraTia.Ett.Gui.Properties.Resources.LogError;
            this.menuSetupLogLevelErr.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.menuSetupLogLevelErr.Name = "menuSetupLogLevelErr";
            this.menuSetupLogLevelErr.Size = new System.Drawing.Size( 217, 22 );
            this.menuSetupLogLevelErr.Text = "menuSetupLogLevelErr";
            this.menuSetupLogLevelErr.Click += new System.EventHandler( this.menuSetupLogLevelErr_Click );
            // 
            // menuSetupLogLevelInfo
            // 
            this.menuSetupLogLevelInfo.Image = global::WelraTia.Ett.Gui.Properties.Resources.LogInfo;
            this.menuSetupLogLevelInfo.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.menuSetupLogLevelInfo.Name = "menuSetupLogLevelInfo";
            this.menuSetupLogLevelInfo.Size = new System.Drawing.Size( 217, 22 );
            this.menuSetupLogLevelInfo.Text = "menuSetupLogLevelInfo";
            this.menuSetupLogLevelInfo.Click += new System.EventHandler( this.menuSetupLogLevelInfo_Click );
            // 
            // menuSetupLogLevelDebug
            // 
            this.menuSetupLogLevelDebug.Image = global::WelraTia.Ett.Gui.Properties.Resources.LogDebug;
            this.menuSetupLogLevelDebug.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.menuSetupLogLevelDebug.Name = "menuSetupLogLevelDebug";
            this.menuSetupLogLevelDebug.Size = new System.Drawing.Size( 217, 22 );
            this.menuSetupLogLevelDebug.Text = "menuSetupLogLevelDebug";
            this.menuSetupLogLevelDebug.Click += new System.EventHandler( this.menuSetupLogLevelDebug_Click );
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size( 214, 6 );
            // 
            // menuSetupLogShow
            // 
            this.menuSetupLogShow.Image = global::WelraTia.Ett.Gui.Properties.Resources.LogShow;
            this.menuSetupLogShow.Name = "menuSetupLogShow";
            this.menuSetupLogShow.Size = new System.Drawing.Size( 217, 22 );
            this.menuSetupLogShow.Text = "menuSetupLogShow";
            this.menuSetupLogShow.Click += new System.EventHandler( this.menuSetupLogShow_Click );
            // 
            // menuDebug
            // 
            this.menuDebug.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.menuDebug.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.menuDebugLanguage,
            this.menuDebugLog,
            this.menuDebugDmxGatewayMode,
            this.menuDebugProjectGeneratorToolStripMenuItem} );
            this.menuDebug.Name = "menuDebug";
            this.menuDebug.Size = new System.Drawing.Size( 85, 20 );
            this.menuDebug.Text = "menuDebug";
            // 
            // menuDebugLanguage
            // 
            this.menuDebugLanguage.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.menuLanguageNew,
            this.menuLanguageExport,
            this.menuLanguageImport,
            this.menuLanguageEdit} );
            this.menuDebugLanguage.Name = "menuDebugLanguage";
            this.menuDebugLanguage.Size = new System.Drawing.Size( 240, 22 );
            this.menuDebugLanguage.Text = "menuDebugLanguage";
            // 
            // menuLanguageNew
            // 
            this.menuLanguageNew.Name = "menuLanguageNew";
            this.menuLanguageNew.Size = new System.Drawing.Size( 193, 22 );
            this.menuLanguageNew.Text = "menuLanguageNew";
            this.menuLanguageNew.Click += new System.EventHandler( this.menuLanguageNew_Click );
            // 
            // menuLanguageExport
            // 
            this.menuLanguageExport.Name = "menuLanguageExport";
            this.menuLanguageExport.Size = new System.Drawing.Size( 193, 22 );
            this.menuLanguageExport.Text = "menuLanguageExport";
            this.menuLanguageExport.Click += new System.EventHandler( this.menuLanguageExport_Click );
            // 
            // menuLanguageImport
            // 
            this.menuLanguageImport.Name = "menuLanguageImport";
            this.menuLanguageImport.Size = new System.Drawing.Size( 193, 22 );
            this.menuLanguageImport.Text = "menuLanguageImport";
            this.menuLanguageImport.Click += new System.EventHandler( this.menuLanguageImport_Click );
            // 
            // menuLanguageEdit
            // 
            this.menuLanguageEdit.Name = "menuLanguageEdit";
            this.menuLanguageEdit.Size = new System.Drawing.Size( 193, 22 );
            this.menuLanguageEdit.Text = "menuLanguageEdit";
            this.menuLanguageEdit.Click += new System.EventHandler( this.menuLanguageEdit_Click );
            // 
            // menuDebugLog
            // 
            this.menuDebugLog.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.menuLogShow} );
            this.menuDebugLog.Name = "menuDebugLog";
            this.menuDebugLog.Size = new System.Drawing.Size( 240, 22 );
            this.menuDebugLog.Text = "menuDebugLog";
            // 
            // menuLogShow
            // 
            this.menuLogShow.Name = "menuLogShow";
            this.menuLogShow.Size = new System.Drawing.Size( 154, 22 );
            this.menuLogShow.Text = "menuLogShow";
            this.menuLogShow.Click += new System.EventHandler( this.menuLogShow_Click );
            // 
            // menuDebugDmxGatewayMode
            // 
            this.menuDebugDmxGatewayMode.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.menuDebugDmxGatewayModeMaster,
            this.menuDebugDmxGatewayModeSlave} );
            this.menuDebugDmxGatewayMode.Name = "menuDebugDmxGatewayMode";
            this.menuDebugDmxGatewayMode.Size = new System.Drawing.Size( 240, 22 );
            this.menuDebugDmxGatewayMode.Text = "menuDebugDmxGatewayMode";
            // 
            // menuDebugDmxGatewayModeMaster
            // 
            this.menuDebugDmxGatewayModeMaster.Name = "menuDebugDmxGatewayModeMaster";
            this.menuDebugDmxGatewayModeMaster.Size = new System.Drawing.Size( 276, 22 );
            this.menuDebugDmxGatewayModeMaster.Text = "menuDebugDmxGatewayModeMaster";
            this.menuDebugDmxGatewayModeMaster.Click += new System.EventHandler( this.menuDebugDmxGatewayModeMaster_Click );
            // 
            // menuDebugDmxGatewayModeSlave
            // 
            this.menuDebugDmxGatewayModeSlave.Name = "menuDebugDmxGatewayModeSlave";
            this.menuDebugDmxGatewayModeSlave.Size = new System.Drawing.Size( 276, 22 );
            this.menuDebugDmxGatewayModeSlave.Text = "menuDebugDmxGatewayModeSlave";
            this.menuDebugDmxGatewayModeSlave.Click += new System.EventHandler( this.menuDebugDmxGatewayModeSlave_Click );
            // 
            // menuDebugProjectGeneratorToolStripMenuItem
            // 
            this.menuDebugProjectGeneratorToolStripMenuItem.Name = "menuDebugProjectGeneratorToolStripMenuItem";
            this.menuDebugProjectGeneratorToolStripMenuItem.Size = new System.Drawing.Size( 240, 22 );
            this.menuDebugProjectGeneratorToolStripMenuItem.Text = "menuDebugProjectGenerator";
            this.menuDebugProjectGeneratorToolStripMenuItem.Click += new System.EventHandler( this.menuDebugProjectGeneratorToolStripMenuItem_Click );
            // 
            // menuDiagnosticsToolStripMenuItem1
            // 
            this.menuDiagnosticsToolStripMenuItem1.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.menuGwInfoToolStripMenuItem} );
            this.menuDiagnosticsToolStripMenuItem1.Name = "menuDiagnosticsToolStripMenuItem1";
            this.menuDiagnosticsToolStripMenuItem1.Size = new System.Drawing.Size( 111, 20 );
            this.menuDiagnosticsToolStripMenuItem1.Text = "menuDiagnostics";
            // 
            // menuGwInfoToolStripMenuItem
            // 
            this.menuGwInfoToolStripMenuItem.Name = "menuGwInfoToolStripMenuItem";
            this.menuGwInfoToolStripMenuItem.Size = new System.Drawing.Size( 152, 22 );
            this.menuGwInfoToolStripMenuItem.Text = "menuGwInfo";
            this.menuGwInfoToolStripMenuItem.Click += new System.EventHandler( this.menuGwInfoToolStripMenuItem_Click );
            // 
            // menuHelp
            // 
            this.menuHelp.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.menuCheckOnlineUpdate,
            this.menuAbout,
            this.toolStripMenuItem5,
            this.menuDocumentation,
            this.menuHelpEts3Ets4GaImport,
            this.menuHelpEts3Ets4GaExport,
            this.menuHelpSyncEts4} );
            this.menuHelp.Name = "menuHelp";
            this.menuHelp.Size = new System.Drawing.Size( 75, 20 );
            this.menuHelp.Text = "menuHelp";
            // 
            // menuCheckOnlineUpdate
            // 
            this.menuCheckOnlineUpdate.Image = global::WelraTia.Ett.Gui.Properties.Resources.Globus;
            this.menuCheckOnlineUpdate.Name = "menuCheckOnlineUpdate";
            this.menuCheckOnlineUpdate.Size = new System.Drawing.Size( 222, 22 );
            this.menuCheckOnlineUpdate.Text = "menuCheckOnlineUpdate";
            this.menuCheckOnlineUpdate.Click += new System.EventHandler( this.menuCheckOnlineUpdate_Click );
            this.menuCheckOnlineUpdate.Enabled = false;
            this.menuCheckOnlineUpdate.Visible = false;
            // 
            // menuAbout
            // 
            this.menuAbout.Image = global::WelraTia.Ett.Gui.Properties.Resources.DmxRoot;
            this.menuAbout.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.menuAbout.Name = "menuAbout";
            this.menuAbout.Size = new System.Drawing.Size( 222, 22 );
            this.menuAbout.Text = "menuAbout";
            this.menuAbout.Click += new System.EventHandler( this.menuAbout_Click );
            this.menuAbout.MouseUp += new System.Windows.Forms.MouseEventHandler( this.menuAbout_MouseUp );
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size( 219, 6 );
            // 
            // menuDocumentation
            // 
            this.menuDocumentation.Image = global::WelraTia.Ett.Gui.Properties.Resources.Hilfe;
            this.menuDocumentation.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.menuDocumentation.Name = "menuDocumentation";
            this.menuDocumentation.Size = new System.Drawing.Size( 222, 22 );
            this.menuDocumentation.Text = "menuDocumentation";
            this.menuDocumentation.Click += new System.EventHandler( this.menuDocumentation_Click );
            // 
            // menuHelpEts3Ets4GaImport
            // 
            this.menuHelpEts3Ets4GaImport.Image = global::WelraTia.Ett.Gui.Properties.Resources.ETS4;
            this.menuHelpEts3Ets4GaImport.Name = "menuHelpEts3Ets4GaImport";
            this.menuHelpEts3Ets4GaImport.Size = new System.Drawing.Size( 222, 22 );
            this.menuHelpEts3Ets4GaImport.Text = "menuHelpEts3Ets4GaImport";
            this.menuHelpEts3Ets4GaImport.Click += new System.EventHandler( this.menuHelpEts3GaImport_Click );
            // 
            // menuHelpEts3Ets4GaExport
            // 
            this.menuHelpEts3Ets4GaExport.Image = global::WelraTia.Ett.Gui.Properties.Resources.ETS4;
            this.menuHelpEts3Ets4GaExport.Name = "menuHelpEts3Ets4GaExport";
            this.menuHelpEts3Ets4GaExport.Size = new System.Drawing.Size( 222, 22 );
            this.menuHelpEts3Ets4GaExport.Text = "menuHelpEts3Ets4GaExport";
            this.menuHelpEts3Ets4GaExport.Click += new System.EventHandler( this.menuHelpEts4GaImport_Click );
            // 
            // menuHelpSyncEts4
            // 
            this.menuHelpSyncEts4.Image = global::WelraTia.Ett.Gui.Properties.Resources.ETS4;
            this.menuHelpSyncEts4.Name = "menuHelpSyncEts4";
            this.menuHelpSyncEts4.Size = new System.Drawing.Size( 222, 22 );
            this.menuHelpSyncEts4.Text = "menuHelpSyncEts4";
            this.menuHelpSyncEts4.Click += new System.EventHandler( this.menuHelpSyncEts4_Click );
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size( 6, 25 );
            // 
            // toolStrip
            // 
            this.toolStrip.AutoSize = false;
            this.toolStrip.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.tsbNewItem,
            this.tsbOpen,
            this.tsbSave,
            this.tsbSaveAs,
            this.toolStripSeparator1,
            this.tsbPrint,
            this.toolStripSeparator3,
            this.tsbDownload,
            this.toolStripSeparator4,
            this.tsbLanguage,
            this.toolStripSeparator5,
            this.tsbSetupPcIp,
            this.tsbSetupEmail} );
            this.toolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip.Location = new System.Drawing.Point( 0, 24 );
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size( 857, 25 );
            this.toolStrip.TabIndex = 1;
            this.toolStrip.Text = "toolStrip";
            // 
            // tsbNewItem
            // 
            this.tsbNewItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbNewItem.Image = global::WelraTia.Ett.Gui.Properties.Resources.New16x16;
            this.tsbNewItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbNewItem.Name = "tsbNewItem";
            this.tsbNewItem.Size = new System.Drawing.Size( 23, 22 );
            this.tsbNewItem.Text = "tsbNewItem";
            this.tsbNewItem.Click += new System.EventHandler( this.doProjectCreateEvent );
            // 
            // tsbOpen
            // 
            this.tsbOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbOpen.Image = global::WelraTia.Ett.Gui.Properties.Resources.Open16x16;
            this.tsbOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOpen.Name = "tsbOpen";
            this.tsbOpen.Size = new System.Drawing.Size( 23, 22 );
            this.tsbOpen.Text = "tsbOpen";
            this.tsbOpen.Click += new System.EventHandler( this.doProjectOpenEvent );
            // 
            // tsbSave
            // 
            this.tsbSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSave.Image = global::WelraTia.Ett.Gui.Properties.Resources.Save16x16;
            this.tsbSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSave.Name = "tsbSave";
            this.tsbSave.Size = new System.Drawing.Size( 23, 22 );
            this.tsbSave.Text = "tsbSave";
            this.tsbSave.Click += new System.EventHandler( this.doProjectSaveEvent );
            // 
            // tsbSaveAs
            // 
            this.tsbSaveAs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSaveAs.Image = global::WelraTia.Ett.Gui.Properties.Resources.SaveAs16x16;
            this.tsbSaveAs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSaveAs.Name = "tsbSaveAs";
            this.tsbSaveAs.Size = new System.Drawing.Size( 23, 22 );
            this.tsbSaveAs.Text = "tsbSaveAs";
            this.tsbSaveAs.Click += new System.EventHandler( this.doProjectSaveAsEvent );
            // 
            // tsbPrint
            // 
            this.tsbPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPrint.Image = global::WelraTia.Ett.Gui.Properties.Resources.DruckenSimpleGrey16x16;
            this.tsbPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPrint.Name = "tsbPrint";
            this.tsbPrint.Size = new System.Drawing.Size( 23, 22 );
            this.tsbPrint.Text = "tsbPrint";
            this.tsbPrint.Click += new System.EventHandler( this.doPrintEvent );
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size( 6, 25 );
            // 
            // tsbDownload
            // 
            this.tsbDownload.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDownload.Image = global::WelraTia.Ett.Gui.Properties.Resources.ProjectDl16x16;
            this.tsbDownload.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDownload.Name = "tsbDownload";
            this.tsbDownload.Size = new System.Drawing.Size( 23, 22 );
            this.tsbDownload.Text = "tsbDownload";
            this.tsbDownload.Click += new System.EventHandler( this.doProjectDownloadEvent );
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size( 6, 25 );
            // 
            // tsbLanguage
            // 
            this.tsbLanguage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbLanguage.Image = global::WelraTia.Ett.Gui.Properties.Resources.Language;
            this.tsbLanguage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbLanguage.Name = "tsbLanguage";
            this.tsbLanguage.Size = new System.Drawing.Size( 23, 22 );
            this.tsbLanguage.Text = "tsbLanguage";
            this.tsbLanguage.Click += new System.EventHandler( this.doLanguageSelectEvent );
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size( 6, 25 );
            // 
            // tsbSetupPcIp
            // 
            this.tsbSetupPcIp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSetupPcIp.Image = global::WelraTia.Ett.Gui.Properties.Resources.SetupEthernet16x16;
            this.tsbSetupPcIp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSetupPcIp.Name = "tsbSetupPcIp";
            this.tsbSetupPcIp.Size = new System.Drawing.Size( 23, 22 );
            this.tsbSetupPcIp.Text = "tsbSetupPcIp";
            this.tsbSetupPcIp.Click += new System.EventHandler( this.SetupPcEthernet_Click );
            // 
            // tsbSetupEmail
            // 
            this.tsbSetupEmail.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSetupEmail.Image = global::WelraTia.Ett.Gui.Properties.Resources.SetupEMail16x16;
            this.tsbSetupEmail.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSetupEmail.Name = "tsbSetupEmail";
            this.tsbSetupEmail.Size = new System.Drawing.Size( 23, 22 );
            this.tsbSetupEmail.Text = "tsbSetupEmail";
            this.tsbSetupEmail.Enabled = false;
            this.tsbSetupEmail.Visible = false;
            this.tsbSetupEmail.Click += new System.EventHandler( this.doSetupGeEmailEvent );
            // 
            // openFileDialog_SelectProject
            // 
            this.openFileDialog_SelectProject.FileName = "DMX-Gate4";
            // 
            // printDialog_Print
            // 
            this.printDialog_Print.UseEXDialog = true;
            // 
            // ButtonView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.Controls.Add( this.toolStrip );
            this.Controls.Add( this.menuStrip );
            this.Name = "ButtonView";
            this.Size = new System.Drawing.Size( 857, 49 );
            this.Load += new System.EventHandler( this.ButtonView_Load );
            this.menuStrip.ResumeLayout( false );
            this.menuStrip.PerformLayout();
            this.toolStrip.ResumeLayout( false );
            this.toolStrip.PerformLayout();
            this.ResumeLayout( false );
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem menuFile;
        private System.Windows.Forms.ToolStripMenuItem menuProjectOpen;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem menuProjectSave;
        private System.Windows.Forms.ToolStripMenuItem menuCommision;
        private System.Windows.Forms.ToolStripMenuItem menuSetup;
        private System.Windows.Forms.ToolStripButton tsbNewItem;
        private System.Windows.Forms.ToolStripButton tsbOpen;
        private System.Windows.Forms.ToolStripButton tsbSave;
        private System.Windows.Forms.ToolStripButton tsbSaveAs;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbPrint;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem menuSetupLanguage;
        private System.Windows.Forms.ToolStripMenuItem menuDebug;
        private System.Windows.Forms.ToolStripMenuItem menuDebugLanguage;
        private System.Windows.Forms.ToolStripMenuItem menuLanguageNew;
        private System.Windows.Forms.ToolStripMenuItem menuLanguageExport;
        private System.Windows.Forms.ToolStripMenuItem menuLanguageImport;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem menuExit;
        private System.Windows.Forms.ToolStripMenuItem menuHelp;
        private System.Windows.Forms.ToolStripMenuItem menuCheckOnlineUpdate;
        private System.Windows.Forms.ToolStripMenuItem menuDebugLog;
        private System.Windows.Forms.ToolStripMenuItem menuLogShow;
        private System.Windows.Forms.ToolStripMenuItem menuSetupLogLevel;
        private System.Windows.Forms.ToolStripMenuItem menuSetupLogLevelOff;
        private System.Windows.Forms.ToolStripMenuItem menuSetupLogLevelErr;
        private System.Windows.Forms.ToolStripMenuItem menuSetupLogLevelInfo;
        private System.Windows.Forms.ToolStripMenuItem menuSetupLogLevelDebug;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem menuSetupLogShow;
        private System.Windows.Forms.ToolStripMenuItem menuLanguageEdit;
        private System.Windows.Forms.ToolStripMenuItem menuGroupAddress;
        private System.Windows.Forms.ToolStripMenuItem menuGroupAddrDual;
        private System.Windows.Forms.ToolStripMenuItem menuGroupAddrTripple;
        private System.Windows.Forms.ToolStripMenuItem menuGroupAddrFree;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem menuSetupPcEthernet;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem menuSetupDeviceParameter;
        private System.Windows.Forms.ToolStripMenuItem menuSetupGwEmail;
        private System.Windows.Forms.ToolStripMenuItem menuSetupGwIp;
        private System.Windows.Forms.ToolStripMenuItem menuSetupGwDmx;
        private System.Windows.Forms.ToolStripMenuItem menuSetupGwKnx;
        private System.Windows.Forms.ToolStripMenuItem menuProjectSaveAs;
        private System.Windows.Forms.ToolStripMenuItem menuProjectCreate;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem menuImport;
        private System.Windows.Forms.ToolStripMenuItem menuExport;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem menuPrint;
        private System.Windows.Forms.ToolStripMenuItem menuProjectLast;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem menuAbout;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem menuDocumentation;
        private System.Windows.Forms.ToolStripMenuItem menuHelpEts3Ets4GaImport;
        private System.Windows.Forms.ToolStripMenuItem menuHelpEts3Ets4GaExport;
        private System.Windows.Forms.ToolStripMenuItem menuHelpSyncEts4;
        private System.Windows.Forms.ToolStripMenuItem menuImportGaEts3;
        private System.Windows.Forms.ToolStripMenuItem menuImportGaEts4;
        private System.Windows.Forms.ToolStripMenuItem menuExportGaEts3;
        private System.Windows.Forms.ToolStripMenuItem menuExportGaEts4;
        private System.Windows.Forms.ToolStripMenuItem menuDownloadProject;
        private System.Windows.Forms.ToolStripMenuItem menuDownloadFirmware;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem9;
        private System.Windows.Forms.ToolStripButton tsbDownload;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton tsbLanguage;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton tsbSetupPcIp;
        private System.Windows.Forms.ToolStripButton tsbSetupEmail;
        private System.Windows.Forms.ToolStripMenuItem menuDebugDmxGatewayMode;
        private System.Windows.Forms.ToolStripMenuItem menuDebugDmxGatewayModeMaster;
        private System.Windows.Forms.ToolStripMenuItem menuDebugDmxGatewayModeSlave;
        private System.Windows.Forms.OpenFileDialog openFileDialog_SelectProject;
        private System.Windows.Forms.SaveFileDialog saveFileDialog_SaveProject;
        private System.Windows.Forms.PrintDialog printDialog_Print;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.ToolStripMenuItem menuSetupEtsSyncToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuReconstructProjectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuDebugProjectGeneratorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuDiagnosticsToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem menuGwInfoToolStripMenuItem;
    }
}
