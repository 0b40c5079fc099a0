/*
 * Runs three gateway jobs as a chain (firmware download, then project download, then web data
 * download) and shows progress, status text and elapsed time for each. Start calls the firmware
 * download. A successful firmware exit enables a one-second timer that moves the firmware bar from
 * 93 to 100 and then starts the project download. A successful project exit starts the web data
 * download. Each job reports through its own events, and every handler passes its work to the UI
 * thread with Invoke before touching controls. Three exit flags record the job results, and
 * m_CloseAllowed blocks closing from Start until a job fails or the web download ends.
 */
using ZALNOVIO.ALBEZO.Core.Events;
using ZALNOVIO.ALBEZO.Gateway.Events;
using ZALNOVIO.ALBEZO.Gateway.Interfaces;
using ZALNOVIO.ALBEZO.Language;
using System;
using System.IO;
using System.Timers;
using System.Windows.Forms;

namespace ZALNOVIO.ALBEZO.Gateway.WinForms
{
    public class FormDownloadFirmwareAndEraseProject : Form
    {
        #region Public Methods

        /// <summary>
        /// Subscribes to all three downloaders' events before InitializeComponent. The handlers
        /// call Invoke, which needs the window handle, so the jobs must not raise events before the
        /// form is shown; they are only started from Start and from the chain that follows it.
        /// </summary>
        public FormDownloadFirmwareAndEraseProject(
            IETTGwFirmwareDownload _GwFwDownload,
            IETTGwDownloadProject _ProjectDownload,
            IETTGwDownloadWebData _WebDataDownload
            )
        {
            m_ExitResultFw = false;
            m_GwFwDownload = _GwFwDownload;
            // The timer is created disabled and is only enabled by a successful firmware exit.
            // Because AutoReset is true, it fires every m_Wait milliseconds until OnFirmwareDlDone
            // stops it.
            m_Timer = new System.Timers.Timer(m_Wait);
            m_Timer.AutoReset = true;


            m_GwFwDownload.MsgExit += event_GwFwDownload_MsgExit;
            m_GwFwDownload.MsgProgress += event_GwFwDownload_MsgProgress;

            m_ExitResultPd = false;
            m_ProjectDownload = _ProjectDownload;
            m_ProjectDownload.MsgExit += event_GwDownload_MsgExit;
            m_ProjectDownload.MsgProgress += event_GwDownload_MsgProgress;

            m_ExitResultWeb = false;
            String s = System.IO.Path.GetDirectoryName(Application.ExecutablePath);
            // The web data root is the executable's folder joined with ROOT_DIR_NAME, using the
            // platform's directory separator.
            String RootDir = s + System.IO.Path.DirectorySeparatorChar + ROOT_DIR_NAME;
            m_WebDataDownload = _WebDataDownload;
            m_WebDataDownload.RootDir(RootDir);

            m_WebDataDownload.MsgExit += eventz_WebDownload_MsgExit;
            m_WebDataDownload.MsgProgress += event_WebDownload_MsgProgress;
            m_WebDataDownload.MsgException += event_WebDataDownload_MsgException;

            m_Timer.Elapsed += OnFirmwareDlDone;
            // Closing is allowed until Start is pressed.
            m_CloseAllowed = true;

            InitializeComponent();

            // These keys are translated in Load and later read with m_Texte.Value, so any key used
            // by a handler must be added here.
            m_Texte = new ETTTranslatedTextCollection();
            m_Texte.Add("EndeOk");
            m_Texte.Add("EndeErr");
            m_Texte.Add("LoadFirmwareFromFile");
            m_Texte.Add("FirmwareDownloadDone");


            m_Translator = ETTTranslator.Instance;
            // The namespace is taken from this constructor's method info and serves as the
            // translation scope in Load.
            m_NameSpace = ETTTranslator.NameSpace(System.Reflection.MethodBase.GetCurrentMethod());
        }



        #endregion Public Methods

        #region Public Properties

        public bool IsDownloadOk
        {
            get
            {
                // True only when all three jobs reported success. After a firmware or project
                // failure the later jobs never start, so their flags stay false.
                return m_ExitResultFw && m_ExitResultPd && m_ExitResultWeb;
            }
        }
        #endregion Public Properties

        #region Private Methods

        /// <summary>
        /// The write-only properties below each set the text of one label and are only called on
        /// the UI thread.
        /// </summary>
        private string Info
        {
            set
            {
                labelInfo.Text = value;

            }
        }

        private string Prozent
        {
            set
            {
                labelProzent.Text = value;
            }
        }

        private string MajorInfo
        {
            set
            {
                labelMajorInfo.Text = value;
            }
        }
        private string MinorInfo
        {
            set
            {
                labelMinorInfo.Text = value;
            }
        }
        private string MinorProzent
        {
            set
            {
                labelMinorProzent.Text = value;
            }
        }

        private string Runtime
        {
            set
            {
                labelRuntime.Text = value;
            }
        }
        private string RuntimeFW
        {
            set
            {
                labelRuntimeFW.Text = value;
            }
        }
        private string InfoWeb
        {
            set
            {
                labelInfoWeb.Text = value;
            }
        }

        private string PercentWeb
        {
            set
            {
                labelPercentWeb.Text = value;
            }
        }
        private string RuntimeWeb
        {
            set
            {
                labelRuntimeWeb.Text = value;
            }
        }


        /// <summary>
        /// Translates the form, this form's texts and the project downloader's text collection,
        /// then shows the firmware file name and clears the status labels, leaving both buttons
        /// enabled.
        /// </summary>
        private void FormDownloadFirmware_Load(object sender, EventArgs e)
        {
            m_Translator.Translate(m_NameSpace, (Form)this);
            m_Translator.Translate(m_NameSpace, "Texte", m_Texte);
            m_Translator.Translate(m_NameSpace, "TexteProjectDownload", m_ProjectDownload.Texte);
            labelFileName.Text = m_GwFwDownload.GetFileName();
            this.Info = string.Empty;
            this.Prozent = string.Empty;
            this.Runtime = string.Empty;
            this.MajorInfo = string.Empty;
            this.MinorInfo = string.Empty;
            this.MinorProzent = string.Empty;
            this.Runtime = string.Empty;
            buttonStart.Enabled = true;
            buttonExit.Enabled = true;
        }

        private void FormDownloadFirmware_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancels every close request, including the window's close box, while a run is in
            // progress.
            e.Cancel = !m_CloseAllowed;
        }

        private void FormDownloadFirmware_FormClosed(object sender, FormClosedEventArgs e)
        {

        }

        /// <summary>
        /// On success the timer takes over the hand-off to the project download, and closing stays
        /// blocked. On failure the chain stops here: closing is allowed again and only Exit stays
        /// enabled, so the run cannot be restarted from this dialog.
        /// </summary>
        private void handle_GwFwDownload_Exit(Boolean _Ok)
        {
             m_ExitResultFw = _Ok;
            if (m_ExitResultFw)
            {
                this.Info = m_Texte.Value("EndeOk");
                m_Timer.Enabled = true;
                
            }
            else
            {
                this.Info = m_Texte.Value("EndeErr");
                m_CloseAllowed = true;
                buttonStart.Enabled = false;
                buttonExit.Enabled = true;
            }
        }

        private void handle_GwFwDownload_Progress(int _Progress)
        {
            // Firmware progress fills only the first three quarters of the bar: 100 becomes 75,
            // and 41 becomes 30 because the cast truncates 30.75. OnFirmwareDlDone fills the rest.
            _Progress = (int)((float)_Progress * 0.75);
           
            handle_GwFwDownload_RestartProgress(_Progress);
        }
        /// <summary>
        /// The label shows the unclamped number; the bar value is clamped first because
        /// ProgressBar.Value throws outside Minimum..Maximum.
        /// </summary>
        private void handle_GwFwDownload_RestartProgress(int _Progress)
        {
            this.Prozent = string.Format(@"{0}%", _Progress);
            // Progressbar
            if (_Progress < progressBar.Minimum)
            {
                _Progress = progressBar.Minimum;
            }
            if (_Progress > progressBar.Maximum)
            {
                _Progress = progressBar.Maximum;
            }

            progressBar.Value = _Progress;
        }
        private void handle_GwFwDownload_Info(string _Info)
        {
            this.Info = _Info;
        }

        private void handle_GwFwDownload_Runtime(TimeSpan _Runtime)
        {
            // Minutes and Seconds are TimeSpan components, so hours are dropped: 1 h 05 min 10 s
            // displays as 05:10.
            string s = string.Format("{0:00}:{1:00}", _Runtime.Minutes, _Runtime.Seconds);
            int prozent = this.progressBar.Value;
            if (prozent > 0)
            {
                // Holds the estimated remaining ticks, extrapolated linearly from the firmware
                // bar. For example, 90 s elapsed at bar 30 gives 90 * 70 / 30 = 210 s, shown as
                // 01:30 / 03:30. A bar value of 0 skips the estimate so there is no division by
                // zero.
                long ticksPerProzent = (_Runtime.Ticks * (100 - prozent)) / prozent;
                TimeSpan t = new TimeSpan(ticksPerProzent);
                string s2 = string.Format("{0:00}:{1:00}", t.Minutes, t.Seconds);
                this.RuntimeFW = s + " / " + s2;
            }
            else
            {
                this.RuntimeFW = s;
            }
        }

        /// <summary>
        /// Runs on the UI thread through Invoke, so the web download's Execute is also called from
        /// the UI thread. On success both project bars are forced to 100. On failure the web
        /// download is never started, closing is allowed and only Exit is enabled.
        /// </summary>
        private void handle_GwDownload_Exit(Boolean _Ok)
        {
            m_ExitResultPd = _Ok;
            if (m_ExitResultPd)
            {
                this.MinorInfo = m_Texte.Value("EndeOk");
                m_WebDataDownload.Execute(false); 
                handle_GwDownload_MajorProgress(100);
                handle_GwDownload_MinorProgress(100);
                MinorProzent = "100%";
            }
            else
            {
                this.MinorInfo = m_Texte.Value("EndeErr");
                m_CloseAllowed = true;
                buttonStart.Enabled = false;
                buttonExit.Enabled = true;
            }
        }

        /// <summary>
        /// The major bar has no percent label; the value is only clamped to the bar's range.
        /// </summary>
        private void handle_GwDownload_MajorProgress(int _Progress)
        {
            if (_Progress < progressBarMajor.Minimum)
            {
                _Progress = progressBarMajor.Minimum;
            }
            if (_Progress > progressBarMajor.Maximum)
            {
                _Progress = progressBarMajor.Maximum;
            }
            progressBarMajor.Value = _Progress;
        }
        private void handle_GwDownload_MinorProgress(int _Progress)
        {
            this.MinorProzent = string.Format(@"{0}%", _Progress);
            if (_Progress < progressBarMinor.Minimum)
            {
                _Progress = progressBarMinor.Minimum;
            }
            if (_Progress > progressBarMinor.Maximum)
            {
                _Progress = progressBarMinor.Maximum;
            }
            progressBarMinor.Value = _Progress;
        }

        private void handle_GwDownload_MajorInfo(string _MajorInfo)
        {
            this.MajorInfo = _MajorInfo;
        }
        private void handle_GwDownload_MinorInfo(string _MinorInfo)
        {
            this.MinorInfo = _MinorInfo;
        }
        private void handle_GwDownload_Runtime(TimeSpan _Runtime)
        {
            string s = string.Format("{0:00}:{1:00}", _Runtime.Minutes, _Runtime.Seconds);
            // The estimate uses the major bar, with the same formula as the firmware runtime.
            int prozent = this.progressBarMajor.Value;
            if (prozent > 0)
            {
                long ticksPerProzent = (_Runtime.Ticks * (100 - prozent)) / prozent;
                TimeSpan t = new TimeSpan(ticksPerProzent);
                string s2 = string.Format("{0:00}:{1:00}", t.Minutes, t.Seconds);
                this.Runtime = s + " / " + s2;
            }
            else
            {
                this.Runtime = s;
            }
        }

        /// <summary>
        /// Ends the chain whatever the outcome: closing is allowed again, Start stays disabled and
        /// Exit is enabled.
        /// </summary>
        private void handle_WebDownload_Ende(Boolean _Ok)
        {
            m_ExitResultWeb = _Ok;
            m_CloseAllowed= true;
            this.InfoWeb = m_ExitResultWeb ? m_Texte.Value("EndeOk") : m_Texte.Value("EndeErr");
            buttonStart.Enabled = false;
            buttonExit.Enabled = true;
        }

        /// <summary>
        /// Web progress is shown unscaled, clamped to the bar's range.
        /// </summary>
        private void handle_WebDownload_Progress(int _Progress)
        {
            this.PercentWeb = string.Format(@"{0}%", _Progress);


            if (_Progress < progressBarWeb.Minimum)
            {
                _Progress = progressBarWeb.Minimum;
            }
            if (_Progress > progressBarWeb.Maximum)
            {
                _Progress = progressBarWeb.Maximum;
            }
            progressBarWeb.Value = _Progress;


        }
        private void handle_WebDownload_Info(string _Info)
        {
            try
            {
                this.InfoWeb = _Info;
            }
            catch
            {

            }
        }
        /// <summary>
        /// Only elapsed time is shown for the web download; no remaining-time estimate is made.
        /// </summary>
        private void handle_WebDownload_Runtime(TimeSpan _Runtime)
        {
            string s = string.Format("{0:00}:{1:00}", _Runtime.Minutes, _Runtime.Seconds);

            this.RuntimeWeb = s;
        }

        /// <summary>
        /// Shows the message modally. Flags and buttons are left unchanged, so the dialog still
        /// waits for the web download's exit event.
        /// </summary>
        private void handle_WebDownload_Exception(Exception ex)
        {
            MessageBox.Show(ex.Message, "Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void event_GwFwDownload_MsgExit(object sender, EventBoolean e)
        {
            // Invoke blocks the raising thread until the handler has run on the UI thread.
            this.Invoke(new Core.Delegates.ETTDelegates.DelegateBoolean(handle_GwFwDownload_Exit), e.Flag);
        }

        private void event_GwFwDownload_MsgProgress(object sender, EventETTGatewayProgress e)
        {
            // UpdateRuntime is called only for firmware events, before TimeRun is read.
            e.UpdateRuntime();
            // Progress is applied before the runtime handler, so the estimate reads the bar value
            // from this same event.
            this.Invoke(new Core.Delegates.ETTDelegates.DelegateInt32(handle_GwFwDownload_Progress), e.MinorProgress);
            this.Invoke(new Core.Delegates.ETTDelegates.DelegateString(handle_GwFwDownload_Info), e.MinorInfo);
            this.Invoke(new Core.Delegates.ETTDelegates.DelegateTimeSpan(handle_GwFwDownload_Runtime), e.TimeRun);
        }

        private void event_GwDownload_MsgExit(object sender, EventBoolean e)
        {
            this.Invoke(new Core.Delegates.ETTDelegates.DelegateBoolean(handle_GwDownload_Exit), e.Flag);
        }

        private void event_GwDownload_MsgProgress(object sender, EventETTGatewayProgress e)
        {
            // Major progress is applied first, so handle_GwDownload_Runtime estimates from the
            // current major bar value.
            this.Invoke(new Core.Delegates.ETTDelegates.DelegateInt32(handle_GwDownload_MajorProgress), e.MajorProgress);
            this.Invoke(new Core.Delegates.ETTDelegates.DelegateString(handle_GwDownload_MajorInfo), e.MajorInfo);
            this.Invoke(new Core.Delegates.ETTDelegates.DelegateInt32(handle_GwDownload_MinorProgress), e.MinorProgress);
            this.Invoke(new Core.Delegates.ETTDelegates.DelegateString(handle_GwDownload_MinorInfo), e.MinorInfo);
            this.Invoke(new Core.Delegates.ETTDelegates.DelegateTimeSpan(handle_GwDownload_Runtime), e.TimeRun);
        }

        private void eventz_WebDownload_MsgExit(object sender, EventBoolean e)
        {
            this.Invoke(new Core.Delegates.ETTDelegates.DelegateBoolean(handle_WebDownload_Ende), e.Flag);
        }

        private void event_WebDownload_MsgProgress(object sender, EventETTGatewayProgress e)
        {
            this.Invoke(new Core.Delegates.ETTDelegates.DelegateInt32(handle_WebDownload_Progress), e.MinorProgress);
            this.Invoke(new Core.Delegates.ETTDelegates.DelegateString(handle_WebDownload_Info), e.MinorInfo);
            this.Invoke(new Core.Delegates.ETTDelegates.DelegateTimeSpan(handle_WebDownload_Runtime), e.TimeRun);
        }

        private void event_WebDataDownload_MsgException(object sender, EventException e)
        {
            this.Invoke(new Core.Delegates.ETTDelegates.DelegateException(handle_WebDownload_Exception), e.Value);
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, hence the Invoke. With
        /// m_counter starting at 7, successive ticks set the bar to 93, 94, and so on up to 100. On
        /// the tick that sets 100 (counter 0), it starts the project download and stops the timer,
        /// so the hand-off takes about eight ticks of m_Wait. The counter finishes at -1.
        /// </summary>
        private void OnFirmwareDlDone(object sender, ElapsedEventArgs e)
        {
            int Progress = 100 - m_counter;
            this.Invoke(new Core.Delegates.ETTDelegates.DelegateInt32(handle_GwFwDownload_RestartProgress), Progress);

            if (m_counter <=0 )
            {
                m_ProjectDownload.Execute(true);
                m_Timer.Stop();
                m_Timer.Close();
            }            
            m_counter--;
        }


        #endregion Private Methods

        #region Private Others

        /// <summary>
        /// Folder name appended to the executable's directory to form the web data root.
        /// </summary>
        private const string ROOT_DIR_NAME = @"filesystem";

        private ETTTranslatedTextCollection m_Texte;
        private string m_NameSpace;
        private ETTTranslator m_Translator;
        /// <summary>
        /// False from Start until a failure or the web download's end; FormClosing reads it to
        /// cancel closing.
        /// </summary>
        private Boolean m_CloseAllowed;
        /// <summary>
        /// Set from each job's exit event; all three start false.
        /// </summary>
        private Boolean m_ExitResultFw;
        private Boolean m_ExitResultPd;
        private Boolean m_ExitResultWeb;
        private IETTGwFirmwareDownload m_GwFwDownload;
        private IETTGwDownloadProject m_ProjectDownload;
        private IETTGwDownloadWebData m_WebDataDownload;

        private System.Timers.Timer m_Timer;
        /// <summary>
        /// Timer interval in milliseconds, read once by the constructor.
        /// </summary>
        private int m_Wait = 1000;
        /// <summary>
        /// Number of ticks before the project download starts; the bar shows 100 minus this value.
        /// </summary>
        private int m_counter = 7;
        

        /// <summary>
        /// Disables both buttons and blocks closing before starting, so the dialog cannot be closed
        /// or restarted while the firmware job runs.
        /// </summary>
        private void buttonStart_Click(object sender, EventArgs e)
        {
            buttonStart.Enabled = false;
            buttonExit.Enabled = false;
            m_CloseAllowed = false;
            m_GwFwDownload.Execute();
        }

        private void buttonExit_Click(object sender, EventArgs e)
        {            
            // Yes only when the firmware and project downloads both succeeded. The web result is
            // read only by IsDownloadOk.
            DialogResult = m_ExitResultFw && m_ExitResultPd ? DialogResult.Yes : DialogResult.No;
            Close();
        }


        /// <summary>
        /// Disposes the designer container when called with disposing true, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region "from Designer"
        /// <summary>
        /// Lays out three group boxes for the firmware, project and web jobs, plus the buttons and
        /// runtime labels, and wires the Start, Exit, Load, FormClosing and FormClosed handlers.
        /// Control texts set here are placeholders that translation in Load or the progress
        /// handlers overwrite.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDownloadFirmwareAndEraseProject));
            this.groupBoxParameter = new System.Windows.Forms.GroupBox();
            this.labelFileName = new System.Windows.Forms.Label();
            this.groupBoxInfo = new System.Windows.Forms.GroupBox();
            this.labelProzent = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.labelInfo = new System.Windows.Forms.Label();
            this.buttonStart = new System.Windows.Forms.Button();
            this.buttonExit = new System.Windows.Forms.Button();
            this.labelRuntime = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.progressBarMajor = new System.Windows.Forms.ProgressBar();
            this.labelMajorInfo = new System.Windows.Forms.Label();
            this.labelMinorProzent = new System.Windows.Forms.Label();
            this.progressBarMinor = new System.Windows.Forms.ProgressBar();
            this.labelMinorInfo = new System.Windows.Forms.Label();
            this.labelRuntimeFW = new System.Windows.Forms.Label();
            this.groupBoxWeb = new System.Windows.Forms.GroupBox();
            this.labelPercentWeb = new System.Windows.Forms.Label();
            this.progressBarWeb = new System.Windows.Forms.ProgressBar();
            this.labelInfoWeb = new System.Windows.Forms.Label();
            this.labelRuntimeWeb = new System.Windows.Forms.Label();
            this.groupBoxParameter.SuspendLayout();
            this.groupBoxInfo.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBoxWeb.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxParameter
            // 
            this.groupBoxParameter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxParameter.Controls.Add(this.labelFileName);
            this.groupBoxParameter.Location = new System.Drawing.Point(12, 12);
            this.groupBoxParameter.Name = "groupBoxParameter";
            this.groupBoxParameter.Size = new System.Drawing.Size(423, 52);
            this.groupBoxParameter.TabIndex = 2;
            this.groupBoxParameter.TabStop = false;
            this.groupBoxParameter.Text = "groupBoxParameter";
            // 
            // labelFileName
            // 
            this.labelFileName.AutoSize = true;
            this.labelFileName.Location = new System.Drawing.Point(6, 19);
            this.labelFileName.Name = "labelFileName";
            this.labelFileName.Size = new System.Drawing.Size(73, 13);
            this.labelFileName.TabIndex = 0;
            this.labelFileName.Text = "labelFileName";
            // 
            // groupBoxInfo
            // 
            this.groupBoxInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxInfo.Controls.Add(this.labelProzent);
            this.groupBoxInfo.Controls.Add(this.progressBar);
            this.groupBoxInfo.Controls.Add(this.labelInfo);
            this.groupBoxInfo.Location = new System.Drawing.Point(12, 70);
            this.groupBoxInfo.Name = "groupBoxInfo";
            this.groupBoxInfo.Size = new System.Drawing.Size(423, 82);
            this.groupBoxInfo.TabIndex = 3;
            this.groupBoxInfo.TabStop = false;
            this.groupBoxInfo.Text = "groupBoxInfo";
            // 
            // labelProzent
            // 
            this.labelProzent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelProzent.Location = new System.Drawing.Point(371, 23);
            this.labelProzent.Name = "labelProzent";
            this.labelProzent.Size = new System.Drawing.Size(41, 13);
            this.labelProzent.TabIndex = 1;
            this.labelProzent.Text = "labelProzent";
            this.labelProzent.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.Location = new System.Drawing.Point(6, 49);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(408, 23);
            this.progressBar.TabIndex = 2;
            // 
            // labelInfo
            // 
            this.labelInfo.AutoSize = true;
            this.labelInfo.Location = new System.Drawing.Point(6, 23);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(47, 13);
            this.labelInfo.TabIndex = 0;
            this.labelInfo.Text = "labelInfo";
            // 
            // buttonStart
            // 
            this.buttonStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonStart.Location = new System.Drawing.Point(279, 481);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(75, 23);
            this.buttonStart.TabIndex = 0;
            this.buttonStart.Text = "buttonStart";
            this.buttonStart.UseVisualStyleBackColor = true;
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            // 
            // buttonExit
            // 
            this.buttonExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonExit.Location = new System.Drawing.Point(360, 481);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(75, 23);
            this.buttonExit.TabIndex = 1;
            this.buttonExit.Text = "buttonExit";
            this.buttonExit.UseVisualStyleBackColor = true;
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // labelRuntime
            // 
            this.labelRuntime.AutoSize = true;
            this.labelRuntime.Location = new System.Drawing.Point(12, 336);
            this.labelRuntime.Name = "labelRuntime";
            this.labelRuntime.Size = new System.Drawing.Size(68, 13);
            this.labelRuntime.TabIndex = 4;
            this.labelRuntime.Text = "labelRuntime";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.progressBarMajor);
            this.groupBox1.Controls.Add(this.labelMajorInfo);
            this.groupBox1.Controls.Add(this.labelMinorProzent);
            this.groupBox1.Controls.Add(this.progressBarMinor);
            this.groupBox1.Controls.Add(this.labelMinorInfo);
            this.groupBox1.Location = new System.Drawing.Point(12, 180);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(423, 153);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "groupBox1";
            // 
            // progressBarMajor
            // 
            this.progressBarMajor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarMajor.Location = new System.Drawing.Point(7, 51);
            this.progressBarMajor.Name = "progressBarMajor";
            this.progressBarMajor.Size = new System.Drawing.Size(408, 23);
            this.progressBarMajor.TabIndex = 4;
            // 
            // labelMajorInfo
            // 
            this.labelMajorInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelMajorInfo.AutoSize = true;
            this.labelMajorInfo.Location = new System.Drawing.Point(7, 25);
            this.labelMajorInfo.Name = "labelMajorInfo";
            this.labelMajorInfo.Size = new System.Drawing.Size(73, 13);
            this.labelMajorInfo.TabIndex = 3;
            this.labelMajorInfo.Text = "labelMajorInfo";
            // 
            // labelMinorProzent
            // 
            this.labelMinorProzent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelMinorProzent.Location = new System.Drawing.Point(371, 94);
            this.labelMinorProzent.Name = "labelMinorProzent";
            this.labelMinorProzent.Size = new System.Drawing.Size(41, 13);
            this.labelMinorProzent.TabIndex = 2;
            this.labelMinorProzent.Text = "labelMinorProzent";
            this.labelMinorProzent.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // progressBarMinor
            // 
            this.progressBarMinor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarMinor.Location = new System.Drawing.Point(6, 120);
            this.progressBarMinor.Name = "progressBarMinor";
            this.progressBarMinor.Size = new System.Drawing.Size(408, 23);
            this.progressBarMinor.TabIndex = 1;
            // 
            // labelMinorInfo
            // 
            this.labelMinorInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelMinorInfo.AutoSize = true;
            this.labelMinorInfo.Location = new System.Drawing.Point(6, 94);
            this.labelMinorInfo.Name = "labelMinorInfo";
            this.labelMinorInfo.Size = new System.Drawing.Size(73, 13);
            this.labelMinorInfo.TabIndex = 0;
            this.labelMinorInfo.Text = "labelMinorInfo";
            // 
            // labelRuntimeFW
            // 
            this.labelRuntimeFW.AutoSize = true;
            this.labelRuntimeFW.Location = new System.Drawing.Point(12, 155);
            this.labelRuntimeFW.Name = "labelRuntimeFW";
            this.labelRuntimeFW.Size = new System.Drawing.Size(85, 13);
            this.labelRuntimeFW.TabIndex = 6;
            this.labelRuntimeFW.Text = "labelRuntimeFW";
            // 
            // groupBoxWeb
            // 
            this.groupBoxWeb.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxWeb.Controls.Add(this.labelPercentWeb);
            this.groupBoxWeb.Controls.Add(this.progressBarWeb);
            this.groupBoxWeb.Controls.Add(this.labelInfoWeb);
            this.groupBoxWeb.Location = new System.Drawing.Point(12, 364);
            this.groupBoxWeb.Name = "groupBoxWeb";
            this.groupBoxWeb.Size = new System.Drawing.Size(423, 86);
            this.groupBoxWeb.TabIndex = 7;
            this.groupBoxWeb.TabStop = false;
            this.groupBoxWeb.Text = "groupBoxWeb";
            // 
            // labelPercentWeb
            // 
            this.labelPercentWeb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPercentWeb.Location = new System.Drawing.Point(371, 29);
            this.labelPercentWeb.Name = "labelPercentWeb";
            this.labelPercentWeb.Size = new System.Drawing.Size(45, 13);
            this.labelPercentWeb.TabIndex = 4;
            this.labelPercentWeb.Text = "labelPercentWeb";
            this.labelPercentWeb.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // progressBarWeb
            // 
            this.progressBarWeb.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarWeb.Location = new System.Drawing.Point(7, 55);
            this.progressBarWeb.Name = "progressBarWeb";
            this.progressBarWeb.Size = new System.Drawing.Size(408, 23);
            this.progressBarWeb.TabIndex = 5;
            // 
            // labelInfoWeb
            // 
            this.labelInfoWeb.AutoSize = true;
            this.labelInfoWeb.Location = new System.Drawing.Point(7, 29);
            this.labelInfoWeb.Name = "labelInfoWeb";
            this.labelInfoWeb.Size = new System.Drawing.Size(70, 13);
            this.labelInfoWeb.TabIndex = 3;
            this.labelInfoWeb.Text = "labelInfoWeb";
            // 
            // labelRuntimeWeb
            // 
            this.labelRuntimeWeb.AutoSize = true;
            this.labelRuntimeWeb.Location = new System.Drawing.Point(18, 453);
            this.labelRuntimeWeb.Name = "labelRuntimeWeb";
            this.labelRuntimeWeb.Size = new System.Drawing.Size(91, 13);
            this.labelRuntimeWeb.TabIndex = 3;
            this.labelRuntimeWeb.Text = "labelRuntimeWeb";
            // 
            // FormDownloadFirmwareAndEraseProject
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(447, 516);
            this.Controls.Add(this.groupBoxWeb);
            this.Controls.Add(this.labelRuntimeFW);
            this.Controls.Add(this.labelRuntimeWeb);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.labelRuntime);
            this.Controls.Add(this.buttonExit);
            this.Controls.Add(this.buttonStart);
            this.Controls.Add(this.groupBoxInfo);
            this.Controls.Add(this.groupBoxParameter);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDownloadFirmwareAndEraseProject";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormDownloadFirmware";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormDownloadFirmware_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormDownloadFirmware_FormClosed);
            this.Load += new System.EventHandler(this.FormDownloadFirmware_Load);
            this.groupBoxParameter.ResumeLayout(false);
            this.groupBoxParameter.PerformLayout();
            this.groupBoxInfo.ResumeLayout(false);
            this.groupBoxInfo.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBoxWeb.ResumeLayout(false);
            this.groupBoxWeb.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion


        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBoxParameter;
        private System.Windows.Forms.Label labelFileName;
        private System.Windows.Forms.GroupBox groupBoxInfo;
        /// <summary>
        /// Firmware bar. Its value also feeds the firmware remaining-time estimate, and during the
        /// firmware job it stays at or below 75.
        /// </summary>
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.Button buttonStart;
        private System.Windows.Forms.Button buttonExit;
        private System.Windows.Forms.Label labelProzent;
        private System.Windows.Forms.Label labelRuntime;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Project bar whose value feeds the remaining-time estimate shown in labelRuntime.
        /// </summary>
        private System.Windows.Forms.ProgressBar progressBarMajor;
        private System.Windows.Forms.Label labelMajorInfo;
        private System.Windows.Forms.Label labelMinorProzent;
        private System.Windows.Forms.ProgressBar progressBarMinor;
        private System.Windows.Forms.Label labelMinorInfo;
        private System.Windows.Forms.Label labelRuntimeFW;
        private System.Windows.Forms.GroupBox groupBoxWeb;
        private System.Windows.Forms.Label labelPercentWeb;
        /// <summary>
        /// Web data bar, driven only by web progress events.
        /// </summary>
        private System.Windows.Forms.ProgressBar progressBarWeb;
        private System.Windows.Forms.Label labelInfoWeb;
        private System.Windows.Forms.Label labelRuntimeWeb;


        #endregion Private Others
    }
}
