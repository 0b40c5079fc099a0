/*
 * Shows the progress and messages of a sync run in a user control driven by an EtsSyncPresenter.
 * Updates can arrive from other threads, so each setter checks InvokeRequired and re-invokes
 * itself on the UI thread through a matching delegate before it touches a control. RefreshInfo and
 * RefreshRedInfo move the progress bar, append a line to the text box and enable OK at 100.
 * Closing sets CloseRequested first so that later updates are ignored, then closes the presenter's
 * connection and the hosting form.
 */
using ZALNOVIO.ALBEZO.Language;
using WelraTia.Ett.Logic;
using WelraTia.Ett.Logic.GuiInterfaces;
using WelraTia.Ett.Logic.Presenter;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WelraTia.Ett.Gui
{
    public partial class EtsSync : UserControl, IEtsSync
    {
        /// <summary>
        /// Created last in the constructor, after the controls are initialized and translated.
        /// </summary>
        private EtsSyncPresenter m_Presenter;

        #region Eigenschaften

        /// <summary>
        /// Gets and sets the Cancel button's enabled state. The setter goes through SetEnabled, so
        /// it can be called from any thread.
        /// </summary>
        public bool EnableCloseButton
        {
            get
            {
                return button_Cancel.Enabled;
            }
            set
            {
                SetEnabled(button_Cancel, value);
            }
        }

        public bool EnableOkButton
        {
            get
            {
                return button_Ok.Enabled;
            }
            set
            {
                SetEnabled(button_Ok, value);
            }
        }

        #endregion

        #region Member

        /// <summary>
        /// Set only in CloseWindow and never reset. Once it is true, RefreshInfo and RefreshRedInfo
        /// do nothing.
        /// </summary>
        bool CloseRequested = false;

        #endregion

        #region Konstruktor

        public EtsSync()
        {
            InitializeComponent();
            // Matches the clamp to 100 in RefreshInfo and RefreshRedInfo.
            progressBar_Sum.Maximum = 100;

            Translate();

            m_Presenter = new EtsSyncPresenter(this);
        }
        
        #endregion
        
        /// <summary>
        /// Methode dient zur Übersetzung der übergebenen ETTTranslatedTextCollection.
        /// </summary>
        public void TranslateInfoTexte(ETTTranslatedTextCollection eTTTranslatedTextCollection,string regionName ,string nameSpace)
        {
            ETTTranslator.Instance.Translate(nameSpace, regionName, eTTTranslatedTextCollection);
        }

        #region IEtsSync Members

        public delegate void ControlColorConsumer(Control control, Color value);

        /// <summary>
        /// Every setter here follows this pattern. Off the UI thread, Control.Invoke runs the same
        /// method again on the control's thread and blocks until it finishes. On the UI thread the
        /// property is set directly.
        /// </summary>
        public void SetColor(Control control, Color value)
        {
            if (control.InvokeRequired)
                control.Invoke(new ControlColorConsumer(SetColor), control, value);
            else
                control.ForeColor = value;
        }

        public delegate void ControlStringConsumer(Control control, string text);

        public void SetText(Control control, string text)
        {
            if (control.InvokeRequired)
                control.Invoke(new ControlStringConsumer(SetText), control, text);
            else
                control.Text = text;
        }

        public delegate void ControlIntConsumer(Control control, int value);

        public void SetNumber(Control control, int value)
        {
            // The control must be a ProgressBar, because the direct branch casts it.
            if (control.InvokeRequired)
                control.Invoke(new ControlIntConsumer(SetNumber), control, value);
            else
                ((ProgressBar)control).Value = value;
        }

        public void RefreshInfo(int value, String info)
        {
            if (!CloseRequested)
            {

                // Example: 130 becomes 100, so the bar ends up full and the OK branch below runs.
                if (value > 100)
                    value = 100;

                SetNumber(progressBar_Sum, value);
                // Appending "\n" turns each message into its own line.
                AppendText(textBox1, string.Format("{0}{1}", info, "\n"));
                // OK is enabled only when the value is exactly 100 after clamping. A value of 99
                // leaves it disabled, as the designer set it.
                if (value == 100)
                {
                    Invokes.ButtonInvoke(button_Ok, true, true);
                }
            }
        }

        public void RefreshRedInfo(int value, string info)
        {
            if (!CloseRequested)
            {
                if (value > 100)
                    value = 100;
                SetNumber(progressBar_Sum, value);
                // Turns the bar's foreground red. Nothing in this control sets it back to the
                // designer's CornflowerBlue.
                SetColor(progressBar_Sum, Color.Red);
                AppendText(textBox1, string.Format("{0}{1}", info, "\n"));
                if (value == 100)
                {
                    Invokes.ButtonInvoke(button_Ok, true, true);
                }
            }
        }
        #endregion

        public void CloseWindow()
        {
            // The flag is set before the connection and the form close, so updates that arrive in
            // the meantime are dropped.
            CloseRequested = true;
            // The presenter's connection closes before the hosting form does, and TopLevelControl
            // must be a Form for the cast.
            CloseConnection();
            ((Form)TopLevelControl).Close();
        }

        public void CloseConnection()
        {
            m_Presenter.CloseConnection();
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            CloseWindow();
        }

        public void ShowNotification(String text)
        {
            // The text is also used as the caption. The overload below takes a separate caption.
            MessageBox.Show(text, text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        public void ShowNotification(String text, String caption)
        {
            MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        private void Translate()
        {
            ETTTranslator.Instance.TranslateUserControl(ETTTranslator.NameSpace(System.Reflection.MethodBase.GetCurrentMethod()), this);
        }

        private void button_Ok_Click(object sender, EventArgs e)
        {
            CloseWindow();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Return)
            {
                // OK and Cancel both end in CloseWindow, so Return and Escape have the same
                // effect. Returning true marks the key as handled.
                button_Ok_Click(new object(), new EventArgs());
            }
            else if (keyData == Keys.Escape)
            {
                button_Cancel_Click(new object(), new EventArgs());
            }
            else
            {
                return false;
            }

            return true;
        }
        #region ControlHelper

        private void AppendText(Control control, string text)
        {
            // Reuses ControlStringConsumer because its signature matches. The control must be a
            // TextBox for the direct branch.
            if (control.InvokeRequired)
                control.Invoke(new ControlStringConsumer(AppendText), control, text);
            else
                ((TextBox)control).AppendText(text);
        }

        #endregion

        public delegate void ControlBoolConsumer(Control control, bool value);

        private void SetEnabled(Control control, bool value)
        {
            if (control.InvokeRequired)
                control.Invoke(new ControlBoolConsumer(SetEnabled), control, value);
            else
                control.Enabled = value;
        }

        /// <summary>
        /// Initialisiert die Kommunikationsschnittstelle für die Kommunikation nach außen.
        /// Stellt sicher, dass die Kommunikation funktioniert bevor der Transfert losgeht.
        /// </summary>
        internal void InitTransaction()
        {
            m_Presenter.Initialize();
        }
    }
}
