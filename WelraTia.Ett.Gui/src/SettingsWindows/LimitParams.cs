/*
 * A user control that edits limit settings and is the ILimitParams view of a LimitParamsPresenter
 * it creates itself. Each interface property reads or writes one control directly, so the
 * presenter always works with the values on screen. OK, by button or Return key, calls the
 * presenter's Confirm and then closes the hosting form; Cancel, by button or Escape, only closes
 * it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ZALNOVIO.ALBEZO.Language;
using WelraTia.Ett.Logic.GuiInterfaces;
using WelraTia.Ett.Logic.Presenter;

namespace WelraTia.Ett.Gui.SettingsWindows
{
    public partial class LimitParams : UserControl, ILimitParams
    {
        LimitParamsPresenter m_Presenter;

        public LimitParams()
        {
            InitializeComponent();

            // Created after InitializeComponent so every control already exists when the presenter
            // receives this view.
            m_Presenter = new LimitParamsPresenter(this);

            Translate();
        }
        #region ILimitParams Member

        public int ExtLimitsSelected
        {
            get { return comboBoxExtLimitGuidlineOrTeachIn.SelectedIndex; }
            set { comboBoxExtLimitGuidlineOrTeachIn.SelectedIndex = value; }
        }

        public int LimitFunctionsSelected
        {
            get { return comboBoxLimitFunction.SelectedIndex; }
            set { comboBoxLimitFunction.SelectedIndex = value; }
        }

        /// <summary>
        /// Accepts 1 to 512, set in the designer; the limit box takes 0 to 255 and the hysteresis,
        /// cyclic sending and delay boxes 0 to 512, and each setter throws
        /// ArgumentOutOfRangeException outside its range.
        /// </summary>
        public int DmxChannel
        {
            get { return (int)numericUpDown_DmxChannel.Value; }
            set { numericUpDown_DmxChannel.Value = value; }
        }

        public int LimitValue
        {
            get { return (int)numericUpDownLimitValue.Value; }
            set { numericUpDownLimitValue.Value = value; }
        }

        public int Hysteresis
        {
            get { return (int)numericUpDownHysteresisValue.Value; }
            set { numericUpDownHysteresisValue.Value = value; }
        }

        public int CyclicSending
        {
            get { return (int)numericUpDownCyclicSending.Value; }
            set { numericUpDownCyclicSending.Value = value; }
        }

        public bool SendOnChange
        {
            get { return checkBox_SendLimitOnChange.Checked; }
            set { checkBox_SendLimitOnChange.Checked = value; }
        }

        public int PowerUpDelay
        {
            get { return (int)numericUpDownPowerUpDelay.Value; }
            set { numericUpDownPowerUpDelay.Value = value; }
        }

        public int PowerDownDelay
        {
            get { return (int)numericUpDownPowerDownDelay.Value; }
            set { numericUpDownPowerDownDelay.Value = value; }
        }

        public string[] ExtLimitsArray
        {
            get { return this.comboBoxExtLimitGuidlineOrTeachIn.Items.Cast<object>().Select(item => item.ToString()).ToArray(); }
            // AddRange appends to any items already present, then selects the first; an empty
            // array leaves nothing at index 0, so that selection throws
            // ArgumentOutOfRangeException.
            set
            {
                this.comboBoxExtLimitGuidlineOrTeachIn.Items.AddRange(value);
                this.comboBoxExtLimitGuidlineOrTeachIn.SelectedIndex = 0;
            }
        }

        public string[] LimitFunctions
        {
            get { return this.comboBoxLimitFunction.Items.Cast<object>().Select(item => item.ToString()).ToArray(); }
            // Same rule as ExtLimitsArray: items are appended and the first one is selected.
            set
            {
                this.comboBoxLimitFunction.Items.AddRange(value);
                this.comboBoxLimitFunction.SelectedIndex = 0;
            }
        }
        #endregion

        /// <summary>
        /// Closes whichever Form hosts this control, such as LimitParamsForm, by casting its
        /// top-level control.
        /// </summary>
        public void CloseWindow()
        {
            ((Form)this.TopLevelControl).Close();
        }

        /// <summary>
        /// Return and Escape act like the OK and Cancel buttons and return true to mark the key as
        /// handled; every other key returns false.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Return)
            {
                ok_button_Click(new Object(), new System.EventArgs());
            }
            else if (keyData == Keys.Escape)
            {
                Cancle_button_Click(new Object(), new System.EventArgs());
            }
            else
            {
                return false;
            }
            return true;
        }

        private void Translate()
        {
            // The key comes from this method's reflection info, and the whole control is handed to
            // the translator.
            ETTTranslator.Instance.TranslateUserControl(ETTTranslator.NameSpace(System.Reflection.MethodInfo.GetCurrentMethod()), this);
        }

        private void Cancle_button_Click(object sender, EventArgs e)
        {
            CloseWindow();
        }

        private void ok_button_Click(object sender, EventArgs e)
        {
            m_Presenter.Confirm();
            CloseWindow();
        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        private void numericUpDown_DmxChannel_ValueChanged(object sender, EventArgs e)
        {

        }
    }
}
