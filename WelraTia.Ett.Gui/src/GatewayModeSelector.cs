/*
 * User control that asks whether the gateway runs as DMX master or slave, acting as the view for a
 * GatewayModeSelectorPresenter. OK, by button or Return, calls the presenter's Confirm, and
 * Cancel, by button or Escape, closes the hosting form. The presenter can call back for
 * yes/no/cancel questions, notifications and a save-as dialog whose chosen path is kept for
 * GetFileSavePath.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using WelraTia.Ett.Logic;
using WelraTia.Ett.Logic.GuiInterfaces;
using WelraTia.Ett.Logic.Presenter;

namespace WelraTia.Ett.Gui
{
    public partial class GatewayModeSelector : UserControl, IGatewayModeSelector
    {
        GatewayModeSelectorPresenter m_Presenter;
        /// <summary>
        /// Null until a save-as dialog is confirmed; then holds the chosen file name.
        /// </summary>
        String m_FileSavePath;
        public GatewayModeSelector()
        {
            // The presenter is built before InitializeComponent, so the controls do not exist yet
            // while its constructor runs.
            m_Presenter = new GatewayModeSelectorPresenter(this);
            InitializeComponent();
            Translate();
        }

        public void CloseWindow()
        {
            ((Form)TopLevelControl).Close();
        }

        public void SetElements(string text)
        {
        }

        /// <summary>
        /// Neither radio button starts checked, so with no choice made this returns false, the same
        /// as slave.
        /// </summary>
        public bool GetMasterMode()
        {
            if (radioButton_DmxMaster.Checked)
            {
                return true;
            }
            else
                return false;
        }

        void Cancle_button_Click(object sender, EventArgs e)
        {
            CloseWindow();
        }

        void ok_button_Click(object sender, EventArgs e)
        {
            m_Presenter.Confirm();
        }

        /// <summary>
        /// The cast keeps DialogResult's numeric value, so CustomDialogResult must use the same
        /// numbers for Yes, No and Cancel.
        /// </summary>
        public CustomDialogResult ShowYesNoCancel(string text, string caption)
        {
            return ((CustomDialogResult)MessageBox.Show(text, caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk));
        }

        public string GetFileSavePath()
        {
            return m_FileSavePath;
        }

        public void ShowSaveAsDialog(bool canOverride)
        {
            saveFileDialog_SaveProject.Filter = "DMX-Gate4 Project|*.dmxgw3";
            saveFileDialog_SaveProject.Title = "title_SaveProject";
            // On cancel, the stored path is left unchanged and the presenter is not called.
            if (saveFileDialog_SaveProject.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // The path is stored before SaveProjectAs so the presenter can read it through
            // GetFileSavePath.
            m_FileSavePath = saveFileDialog_SaveProject.FileName;
            m_Presenter.SaveProjectAs();
        }

        public void ShowNotification(string p)
        {
            MessageBox.Show(p, p, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Same key handling as the OK and Cancel buttons; true marks Return or Escape as handled.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Return)
            {
                ok_button_Click(new object(), new EventArgs());
            }
            else if (keyData == Keys.Escape)
            {
                Cancle_button_Click(new object(), new EventArgs());
            }
            else
            {
                return false;
            }
            return true;
        }

        private void Translate()
        {
            ZALNOVIO.ALBEZO.Language.ETTTranslator tran = ZALNOVIO.ALBEZO.Language.ETTTranslator.Instance;
            String space = ZALNOVIO.ALBEZO.Language.ETTTranslator.NameSpace(MethodBase.GetCurrentMethod());
            tran.TranslateUserControl(space, this);
        }
    }
}
