/*
 * A fixed-size window that runs one project download and shows its progress. The constructor lays
 * out the controls, translates the form, its own end texts and the download's Texte collection,
 * then subscribes to the download's progress and exit events. Start locks both buttons and
 * closing, then calls Execute. The event handlers marshal onto the UI thread to update the bars
 * and labels. The exit event stores the result for IsDownloadOk, shows the matching end text and
 * allows closing again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZALNOVIO.ALBEZO.Core.Events;
using ZALNOVIO.ALBEZO.DMX.Gateway3.Project.Download;
using ZALNOVIO.ALBEZO.Gateway.Events;
using ZALNOVIO.ALBEZO.Language;

namespace WelraTia.Ett.Gui
{
    /// <summary>
    /// Projekt ins Gateway laden: Start ruft <see cref="DMXGw3ProjectDownload.Execute(bool)"/>, zeigt den
    /// Fortschritt (wie FormDownloadFirmwareAndEraseProject) und das Ergebnis (<see cref="IsDownloadOk"/>).
    /// Schließen ist gesperrt, solange der Download läuft.
    /// </summary>
    public class FormDownloadProject : Form
    {
        private DMXGw3ProjectDownload m_ProjectDownload;
        private ETTTranslatedTextCollection m_Texte = new ETTTranslatedTextCollection();
        /// <summary>
        /// Starts as true so the window can be closed before Start is pressed. It is false only
        /// between Start and the exit event.
        /// </summary>
        private bool m_CloseAllowed = true;
        private bool m_ExitResult;
        private Label labelMajorInfo;
        private ProgressBar progressBarMajor;
        private Label labelMinorInfo;
        private ProgressBar progressBarMinor;
        private Label labelInfo;
        private Button buttonStart;
        private Button buttonExit;

        /// <summary>
        /// Stays false until an exit event arrives with Flag true.
        /// </summary>
        public bool IsDownloadOk { get { return m_ExitResult; } }

        public FormDownloadProject(DMXGw3ProjectDownload _ProjectDownload)
        {
            m_ProjectDownload = _ProjectDownload;
            labelMajorInfo = new Label { Name = "labelMajorInfo", Bounds = new Rectangle(12, 12, 400, 16) };
            progressBarMajor = new ProgressBar { Name = "progressBarMajor", Bounds = new Rectangle(12, 30, 400, 20) };
            labelMinorInfo = new Label { Name = "labelMinorInfo", Bounds = new Rectangle(12, 58, 400, 16) };
            progressBarMinor = new ProgressBar { Name = "progressBarMinor", Bounds = new Rectangle(12, 76, 400, 20) };
            labelInfo = new Label { Name = "labelInfo", Bounds = new Rectangle(12, 104, 400, 16) };
            buttonStart = new Button { Name = "buttonStart", Bounds = new Rectangle(256, 128, 75, 23) };
            buttonExit = new Button { Name = "buttonExit", Bounds = new Rectangle(337, 128, 75, 23) };
            buttonStart.Click += buttonStart_Click;
            buttonExit.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { labelMajorInfo, progressBarMajor, labelMinorInfo, progressBarMinor, labelInfo, buttonStart, buttonExit });
            Name = "FormDownloadProject";
            ClientSize = new Size(424, 163);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            // Cancelling here blocks every close request while a download runs: the title bar
            // button, Alt+F4 and buttonExit's Close call.
            FormClosing += (s, e) => e.Cancel = !m_CloseAllowed;

            // The keys must be added before Translate so that it can fill in their values. Value
            // looks them up again in event_MsgExit.
            m_Texte.Add("EndeOk");
            m_Texte.Add("EndeErr");
            string nameSpace = ETTTranslator.NameSpace(System.Reflection.MethodBase.GetCurrentMethod());
            ETTTranslator.Instance.Translate(nameSpace, (Form)this);
            ETTTranslator.Instance.Translate(nameSpace, "Texte", m_Texte);
            ETTTranslator.Instance.Translate(nameSpace, "TexteProjectDownload", m_ProjectDownload.Texte);
            // Runs after translation, so any translated texts for these three labels are replaced
            // with empty strings until progress arrives.
            labelMajorInfo.Text = labelMinorInfo.Text = labelInfo.Text = string.Empty;

            m_ProjectDownload.MsgProgress += event_MsgProgress;
            m_ProjectDownload.MsgExit += event_MsgExit;
        }

        private void buttonStart_Click(object sender, EventArgs e)
        {
            // Start is never re-enabled, so each window instance runs the download at most once.
            buttonStart.Enabled = false;
            buttonExit.Enabled = false;
            m_CloseAllowed = false;
            m_ProjectDownload.Execute(false);
        }

        private void event_MsgProgress(object sender, EventETTGatewayProgress e)
        {
            // Invoke runs the update synchronously on the UI thread and blocks the thread that
            // raised the event until it finishes.
            this.Invoke((MethodInvoker)delegate
            {
                // Clamps the value into the bar's range, because the Value setter throws outside
                // it. With the default range 0..100, a progress of 130 becomes 100 and -5 becomes
                // 0.
                progressBarMajor.Value = Math.Max(progressBarMajor.Minimum, Math.Min(progressBarMajor.Maximum, e.MajorProgress));
                progressBarMinor.Value = Math.Max(progressBarMinor.Minimum, Math.Min(progressBarMinor.Maximum, e.MinorProgress));
                labelMajorInfo.Text = e.MajorInfo;
                labelMinorInfo.Text = e.MinorInfo;
            });
        }

        private void event_MsgExit(object sender, EventBoolean e)
        {
            this.Invoke((MethodInvoker)delegate
            {
                m_ExitResult = e.Flag;
                // EndeOk or EndeErr, as translated in the constructor.
                labelInfo.Text = m_Texte.Value(e.Flag ? "EndeOk" : "EndeErr");
                m_CloseAllowed = true;
                buttonExit.Enabled = true;
            });
        }
    }
}
