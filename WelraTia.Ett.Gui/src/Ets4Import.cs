/*
 * Holds the import settings in a user control and passes the import work to an Ets4ImportPresenter
 * that is built in the constructor with this view. Switching between the XML and CSV radio buttons
 * calls the presenter's EnableXmlMode or EnableCsvMode. The public DisableControls methods enable
 * or disable the CSV group boxes and set default choices. FilePath, Seperator and HeadLine are
 * filled from control events. Start asks the presenter to import and then closes the hosting form,
 * and the Return and Escape keys map to Start and Cancel.
 */
using ZALNOVIO.ALBEZO.Language;
using WelraTia.Ett.Logic;
using WelraTia.Ett.Logic.GuiInterfaces;
using WelraTia.Ett.Logic.Presenter;
using System;
using System.Windows.Forms;

namespace WelraTia.Ett.Gui
{
    public partial class Ets4Import : UserControl, IEts4Import
    {
        /// <summary>
        /// Created once in the constructor with this view, and every presenter call in this control
        /// goes through it.
        /// </summary>
        private Ets4ImportPresenter m_Presenter;
        public string FilePath { get; private set; }
        public string FileFilter { get; set; }
        /// <summary>
        /// Updated by radioButton_CheckedChanged. Ets4ImportForm's designer sets its first value to
        /// Comma.
        /// </summary>
        public Seperator Seperator
        {
            get;
            set;
        }
        /// <summary>
        /// Changes only through the checkbox handler or through CheckHeadline.
        /// </summary>
        public bool HeadLine { get; private set; }

        public Ets4Import()
        {
            // InitializeComponent runs first so the controls exist before the presenter is
            // constructed with this view and before Translate is handed the control.
            InitializeComponent();
            m_Presenter = new Ets4ImportPresenter(this);
            Translate();
        }

        public void DisableControlsXml()
        {
            // Setting Checked raises CheckedChanged only when the value actually changes, so this
            // can in turn call m_Presenter.EnableXmlMode through radioButton_XML_CheckedChanged.
            radioButton_XML.Checked = true;
            groupBox_CsvFormat.Enabled = false;
            groupBox_CsvSeperator.Enabled = false;
        }

        public void DisableControlsCsv()
        {
            // Checking CSV unchecks XML in the same group box, which fires
            // radioButton_XML_CheckedChanged and from there m_Presenter.EnableCsvMode.
            radioButton_CSV.Checked = true;
            groupBox_CsvFormat.Enabled = true;
            // Of the four layout options only 3x1 stays selectable, and the code below forces it
            // on.
            radioButton_3x1.Enabled = true;
            radioButton_1x2.Enabled = false;
            radioButton_1x3.Enabled = false;
            radioButton_2x1.Enabled = false;
            groupBox_CsvSeperator.Enabled = true;

            radioButton_3x1.Checked = true;
            // A separator that is already chosen is kept. Otherwise Tab is checked, which fires
            // radioButton_CheckedChanged and sets Seperator to Seperator.Tab.
            if (!radioButton_Semikolon.Checked && !radioButton_Komma.Checked)
                radioButton_Tabulator.Checked = true;
        }

        private void button_OpenFileDialog_Click(object sender, EventArgs e)
        {
            // The filter is applied on every open, so a FileFilter set after construction still
            // takes effect.
            openFileDialog_ImportFile.Filter = FileFilter;

            if (openFileDialog_ImportFile.ShowDialog() == DialogResult.OK)
            {
                // FilePath is set only here, so text typed into textBox1 is not copied back to it.
                // Cancelling the dialog keeps the previous path.
                FilePath = openFileDialog_ImportFile.FileName;
                textBox1.Text = FilePath;
            }
        }

        private void button_Start_Click(object sender, EventArgs e)
        {
            // The window closes after ImportFile returns, whatever the import did.
            m_Presenter.ImportFile();
            CloseWindow();
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            CloseWindow();
        }

        /// <summary>
        /// Precondition: the control must sit inside a Form, because TopLevelControl is cast to
        /// Form.
        /// </summary>
        public void CloseWindow()
        {
            ((Form)TopLevelControl).Close();
        }

        public void ShowNotification(string p)
        {
            // The same string is used as both the message and the caption.
            MessageBox.Show(p, p, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        public void ShowInfoNotification(string caption, string text)
        {
            MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        public void CheckHeadline(bool check)
        {
            checkBox_ExpMitKopf.Checked = check;
            // Assigned directly as well, because the checkbox event fires only when Checked
            // actually changes.
            HeadLine = check;
        }

        /// <summary>
        /// Returning true marks Return and Escape as handled. Any other key returns false.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Return)
            {
                button_Start_Click(new object(), new EventArgs());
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

        private void Translate()
        {
            // The reflected method info is passed to ETTTranslator.NameSpace to build the key for
            // the translation lookup.
            ETTTranslator.Instance.TranslateUserControl(ETTTranslator.NameSpace(System.Reflection.MethodBase.GetCurrentMethod()), this);
        }

        private void radioButton_XML_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_XML.Checked)
            {
                m_Presenter.EnableXmlMode();
            }
            else
            {
                // Runs both when CSV is checked by the user and when code unchecks XML, because
                // radio buttons in one group box uncheck each other.
                m_Presenter.EnableCsvMode();
            }
        }

        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Shared by the three separator buttons. It also fires for the button that loses its
            // check, so only the newly checked button sets Seperator.
            if (((RadioButton)sender).Checked)
            {
                RadioButton rbutton = (RadioButton)sender;

                if (rbutton == radioButton_Tabulator)
                {
                    Seperator = Seperator.Tab;
                }
                else if (rbutton == radioButton_Komma)
                {
                    Seperator = Seperator.Comma;
                }
                else
                {
                    // Any other sender falls through to Semi, and radioButton_Semikolon is the
                    // only other wired button.
                    Seperator = Seperator.Semi;
                }
            }
        }

        private void checkBox_ExpMitKopf_CheckedChanged(object sender, EventArgs e)
        {
            HeadLine = checkBox_ExpMitKopf.Checked;
        }

        private void button_Help_Click(object sender, EventArgs e)
        {
            m_Presenter.HelpfileFromProfile();
        }
    }
}
