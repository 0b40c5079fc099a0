/*
 * A diagnostics dialog that shows a device's version, IP address and MAC address, and acts as the
 * IDiagnostics view for FormDiagnosticsPresenter. The constructor creates the presenter last,
 * passing this form. The presenter then drives the view through the properties and the busy and
 * restart toggles. Each of these checks InvokeRequired and re-runs itself on the UI thread. The
 * retry and restart buttons call back into the presenter. The translator and profile singletons
 * are cached in fields, and a language change in the translator is written to the profile.
 */
using WelraTia.Ett.Logic;
using WelraTia.Ett.Logic.GuiInterfaces;
using WelraTia.Ett.Logic.Presenter;
using ZALNOVIO.ALBEZO.Language;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace WelraTia.Ett.Gui
{
    public class FormDiagnostics : Form,IDiagnostics
    {
        // Language
        ETTTranslator m_Translator = null;
        /// <summary>
        /// CheckProfile fills this lazily, and it stays null until a language change or
        /// CheckTranslator needs it.
        /// </summary>
        ZALNOVIO.ALBEZO.Profile.ETTProfile m_Profile = null;

        /// <summary>
        /// The getter reads the label directly. The setter goes through SetText, so callers on
        /// other threads are marshalled to the UI thread.
        /// </summary>
        public string Version
        {
            get { return label_Version.Text; }
            set { SetText(label_Version, value); }
        }

        public string IpAddr
        {
            get { return label_IPAddr.Text; }
            set { SetText(label_IPAddr, value); }
        }

        public string MacAddr
        {
            get { return label_MacAddr.Text; }
            set { SetText(label_MacAddr, value); }
        }

        /// <summary>
        /// This is created at the end of the constructor, after InitializeComponent and Translate,
        /// so the presenter gets a fully built view. The click handlers and the logging handler all
        /// use it.
        /// </summary>
        FormDiagnosticsPresenter m_Presenter;

        private Button btn_Ok;
        private GroupBox groupBox_Version;
        private Label label_Version;
        private Button button_Restart;
        private Label label_MacCap;
        private Label label_IPCap;
        private Label label_VersCap;
        private Label label_MacAddr;
        private Label label_IPAddr;
        private Button button_Retry;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        public FormDiagnostics()
        {
            InitializeComponent();

            m_Translator = ETTTranslator.Instance;

            Translate();
            m_Presenter = new FormDiagnosticsPresenter(this);
        }

        /// <summary>
        /// Invoke is synchronous, so a caller on another thread waits until the UI thread has
        /// applied the change. While busy, the retry button is disabled, so a second query cannot
        /// be started from it.
        /// </summary>
        public void BusyMouse(bool isBusy)
        {
            if (InvokeRequired)
            {
                this.Invoke((EventHandler)delegate { BusyMouse(isBusy); });
                return;
            }

            if (isBusy)
                Cursor = Cursors.WaitCursor;
            else
                Cursor = Cursors.Default;

            // deactivate retry button
            button_Retry.Enabled = !isBusy;
        }

        /// <summary>
        /// Enables or disables the restart button
        /// </summary>
        public void EnableRestartControl(bool enabled)
        {
            // Uses the same re-invoke pattern as BusyMouse, so the presenter can toggle the button
            // from any thread.
            if (InvokeRequired)
            {
                Invoke((EventHandler)delegate { EnableRestartControl(enabled); });
                return;
            }
            button_Restart.Enabled = enabled;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape-Taste verarbeiten
            if (keyData == Keys.Escape)
                buttonExit_Click(new Object(), new EventArgs());
            else
                return false;
            // Returning true tells WinForms that Escape was handled here.
            return true;
        }

        private void SetText(Component comp, string text)
        {
            if (InvokeRequired)
            {
                this.Invoke((EventHandler)delegate { SetText(comp, text); });
                return;
            }

            // The check compares the exact runtime type, so subclasses and other component types
            // are left unchanged. For example, a LinkLabel derives from Label but fails this test.
            if (comp.GetType() == typeof(Label))
                ((Label)comp).Text = text;
            else if (comp.GetType() == typeof(TextBox))
                ((TextBox)comp).Text = text;                
        }

        private void Translate()
        {
            var Translator = ETTTranslator.Instance;
            var MethodName = ETTTranslator.NameSpace(System.Reflection.MethodInfo.GetCurrentMethod());
            Translator.Translate(MethodName, this);
        }

        public void RemoteTextTranslator(ZALNOVIO.ALBEZO.Language.ETTTranslatedTextCollection _Texte, string _RegionName)
        {
            // The key passed on is the one CheckTranslator computes from its own method, not from
            // RemoteTextTranslator.
            string MethodName = CheckTranslator();
            m_Translator.Translate(MethodName, _RegionName, _Texte);
        }

        private void m_Translator_NoTranslationFound(object sender, ZALNOVIO.ALBEZO.Language.Events.EventTranslation e)
        {
            // Logs each missing translation at debug level, with namespace, region and input
            // joined by '|'.
            string msg = "m_Translator_NoTranslationFound:" + Environment.NewLine + e.NameSpace + "|" + e.Region + "|" + e.Input;
            m_Presenter.WriteLog(ZALNOVIO.ALBEZO.Core.Logging.ETTLogLevel.Debug, msg);
        }
        private void m_Translator_LanguageChanged(object sender, EventArgs e)
        {
            // The new language is stored in section "Setup" under key "Language", the same entry
            // CheckTranslator reads before loading.
            CheckProfile();
            if (m_Profile != null)
                m_Profile.SetString("Setup", "Language", m_Translator.Language);
        }
        private void CheckProfile()
        {
            if (m_Profile == null)
            {
                m_Profile = ZALNOVIO.ALBEZO.Profile.ETTProfile.Instance;
            }
        }
        private string CheckTranslator()
        {
            // The setup branch runs only while m_Translator is null. It subscribes to both
            // translator events and loads the stored language. The constructor already assigns
            // m_Translator, so on a constructed form only the TranslateControl call below runs.
            if (m_Translator == null)
            {
                CheckProfile();

                m_Translator = ETTTranslator.Instance;
                m_Translator.NoTranslationFound += new EventHandler<ZALNOVIO.ALBEZO.Language.Events.EventTranslation>(m_Translator_NoTranslationFound);
                m_Translator.LanguageChanged += new EventHandler<EventArgs>(m_Translator_LanguageChanged);

                var Language = string.Empty;
                Language = m_Profile.GetString("Setup", "Language");
                m_Translator.Load(Language);
            }

            var MethodName = ETTTranslator.NameSpace(System.Reflection.MethodInfo.GetCurrentMethod());
            m_Translator.TranslateControl(MethodName, this);

            return MethodName;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // The designer sets StartPosition to Manual, so this depends only on Owner. The helper
            // gets the owner's bounds, this form's size and the owner's count of owned forms.
            if (Owner != null && StartPosition == FormStartPosition.Manual)
                Location = WindowPositionHelper.CalculatePos(Owner.Left, Owner.Width, Width,
                    Owner.Top, Owner.Height, Height, Owner.OwnedForms.Length);

            WindowManager.Instance.AddWindow(this);
        }

        protected override void OnClosed(EventArgs e)
        {
            // This unregisters the window that OnShown added to the window manager.
            WindowManager.Instance.RemoveWindow(this);
        }

        #region ####### Eventhandler / Events #######

        private void buttonExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void button_Restart_Click(object sender, EventArgs e)
        {
            m_Presenter.RestartGw();
        }

        private void label_MacAddr_Click(object sender, EventArgs e)
        {

        }

        private void label_IPAddr_Click(object sender, EventArgs e)
        {

        }

        private void label_Version_Click(object sender, EventArgs e)
        {

        }

        private void button_Retry_Click(object sender, EventArgs e)
        {
            // Hands the retry to the presenter and keeps no state of its own. BusyMouse disables
            // this button while the presenter reports busy.
            m_Presenter.SetVersionThreaded();
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion ####### Eventhandler / Events #######

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btn_Ok = new System.Windows.Forms.Button();
            this.groupBox_Version = new System.Windows.Forms.GroupBox();
            this.button_Retry = new System.Windows.Forms.Button();
            this.label_MacCap = new System.Windows.Forms.Label();
            this.label_IPCap = new System.Windows.Forms.Label();
            this.label_VersCap = new System.Windows.Forms.Label();
            this.label_MacAddr = new System.Windows.Forms.Label();
            this.label_IPAddr = new System.Windows.Forms.Label();
            this.button_Restart = new System.Windows.Forms.Button();
            this.label_Version = new System.Windows.Forms.Label();
            this.groupBox_Version.SuspendLayout();
            this.SuspendLayout();
            // 
            // btn_Ok
            // 
            this.btn_Ok.Location = new System.Drawing.Point(182, 156);
            this.btn_Ok.Name = "btn_Ok";
            this.btn_Ok.Size = new System.Drawing.Size(75, 23);
            this.btn_Ok.TabIndex = 0;
            this.btn_Ok.Text = "btn_Ok";
            this.btn_Ok.UseVisualStyleBackColor = true;
            this.btn_Ok.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // groupBox_Version
            // 
            this.groupBox_Version.Controls.Add(this.button_Retry);
            this.groupBox_Version.Controls.Add(this.label_MacCap);
            this.groupBox_Version.Controls.Add(this.label_IPCap);
            this.groupBox_Version.Controls.Add(this.label_VersCap);
            this.groupBox_Version.Controls.Add(this.label_MacAddr);
            this.groupBox_Version.Controls.Add(this.label_IPAddr);
            this.groupBox_Version.Controls.Add(this.button_Restart);
            this.groupBox_Version.Controls.Add(this.label_Version);
            this.groupBox_Version.Location = new System.Drawing.Point(12, 12);
            this.groupBox_Version.Name = "groupBox_Version";
            this.groupBox_Version.Size = new System.Drawing.Size(251, 138);
            this.groupBox_Version.TabIndex = 3;
            this.groupBox_Version.TabStop = false;
            this.groupBox_Version.Text = "groupBox_Version";
            // 
            // button_Retry
            // 
            this.button_Retry.Location = new System.Drawing.Point(6, 109);
            this.button_Retry.Name = "button_Retry";
            this.button_Retry.Size = new System.Drawing.Size(75, 23);
            this.button_Retry.TabIndex = 0;
            this.button_Retry.Text = "button_Retry";
            this.button_Retry.UseVisualStyleBackColor = true;
            this.button_Retry.Click += new System.EventHandler(this.button_Retry_Click);
            // 
            // label_MacCap
            // 
            this.label_MacCap.AutoSize = true;
            this.label_MacCap.Location = new System.Drawing.Point(16, 76);
            this.label_MacCap.Name = "label_MacCap";
            this.label_MacCap.Size = new System.Drawing.Size(75, 13);
            this.label_MacCap.TabIndex = 9;
            this.label_MacCap.Text = "label_MacCap";
            // 
            // label_IPCap
            // 
            this.label_IPCap.AutoSize = true;
            this.label_IPCap.Location = new System.Drawing.Point(16, 53);
            this.label_IPCap.Name = "label_IPCap";
            this.label_IPCap.Size = new System.Drawing.Size(64, 13);
            this.label_IPCap.TabIndex = 8;
            this.label_IPCap.Text = "label_IPCap";
            // 
            // label_VersCap
            // 
            this.label_VersCap.AutoSize = true;
            this.label_VersCap.Location = new System.Drawing.Point(16, 28);
            this.label_VersCap.Name = "label_VersCap";
            this.label_VersCap.Size = new System.Drawing.Size(75, 13);
            this.label_VersCap.TabIndex = 7;
            this.label_VersCap.Text = "label_VersCap";
            // 
            // label_MacAddr
            // 
            this.label_MacAddr.AutoSize = true;
            this.label_MacAddr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_MacAddr.Location = new System.Drawing.Point(125, 76);
            this.label_MacAddr.Name = "label_MacAddr";
            this.label_MacAddr.Size = new System.Drawing.Size(91, 13);
            this.label_MacAddr.TabIndex = 6;
            this.label_MacAddr.Text = "label_MacAddr";
            this.label_MacAddr.Click += new System.EventHandler(this.label_MacAddr_Click);
            // 
            // label_IPAddr
            // 
            this.label_IPAddr.AutoSize = true;
            this.label_IPAddr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_IPAddr.Location = new System.Drawing.Point(125, 53);
            this.label_IPAddr.Name = "label_IPAddr";
            this.label_IPAddr.Size = new System.Drawing.Size(79, 13);
            this.label_IPAddr.TabIndex = 5;
            this.label_IPAddr.Text = "label_IPAddr";
            this.label_IPAddr.Click += new System.EventHandler(this.label_IPAddr_Click);
            // 
            // button_Restart
            // 
            this.button_Restart.Location = new System.Drawing.Point(87, 109);
            this.button_Restart.Name = "button_Restart";
            this.button_Restart.Size = new System.Drawing.Size(158, 23);
            this.button_Restart.TabIndex = 1;
            this.button_Restart.Text = "button_Restart";
            this.button_Restart.UseVisualStyleBackColor = true;
            this.button_Restart.Click += new System.EventHandler(this.button_Restart_Click);
            // 
            // label_Version
            // 
            this.label_Version.AutoSize = true;
            this.label_Version.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Version.Location = new System.Drawing.Point(125, 28);
            this.label_Version.Name = "label_Version";
            this.label_Version.Size = new System.Drawing.Size(83, 13);
            this.label_Version.TabIndex = 0;
            this.label_Version.Text = "label_Version";
            this.label_Version.Click += new System.EventHandler(this.label_Version_Click);
            // 
            // FormDiagnostics
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(275, 191);
            this.Controls.Add(this.groupBox_Version);
            this.Controls.Add(this.btn_Ok);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDiagnostics";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FormDiagnostics";
            this.groupBox_Version.ResumeLayout(false);
            this.groupBox_Version.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
