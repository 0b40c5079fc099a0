/*
 * A user control that collects a group address as main, middle and sub numbers, a type picked from
 * a combo box and a name, and exchanges them with a presenter through the IAddKnxGroup view
 * methods. The constructor builds the controls, translates them, then creates the presenter with
 * itself as the view. Any change to the three spinners calls the presenter's OnValueChange, and
 * the presenter drives the control back through the setter, enable and visibility methods. Enter
 * saves through the presenter and Escape closes the hosting form.
 */
using System;
using System.Windows.Forms;
using ZALNOVIO.ALBEZO.Language;
using WelraTia.Ett.Logic.GuiInterfaces;
using WelraTia.Ett.Logic.Presenter;

namespace WelraTia.Ett.Gui
{
    public partial class AddKnxGroup : UserControl, IAddKnxGroup
    {
        private AddKnxGroupPresenter presenter;

        public AddKnxGroup()
        {
            InitializeComponent();
            Translate();
            // The presenter is created last, so value changes raised while building or translating
            // the controls find it null and are skipped by the null checks in the handlers.
            presenter = AddKnxGroupPresenter.Factory(this);
        }

        /// <summary>
        /// Shared by the main, middle and sub spinners, which are all wired to it in
        /// InitializeComponent.
        /// </summary>
        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            presenter?.OnValueChange();
        }

        #region IAddKnxGroup

        public void EnableUi(bool bol)
        {
            textBox_name.Enabled = bol;
            button_Ok.Enabled = bol;
            comboBox_Type.Enabled = bol;
        }

        public void SetDmxSelectedDpt(int p)
        {
            // ComboBox accepts only -1 or an index below the item count, so BuildComboBox must
            // have filled the list before a non-negative index is set.
            comboBox_Type.SelectedIndex = p;
        }

        public int GetDmxSelectedDpt()
        {
            return comboBox_Type.SelectedIndex;
        }

        public void SetName(string name)
        {
            textBox_name.Text = name;
        }

        public void SetSubAdress(ushort p)
        {
            // NumericUpDown throws if the value lies outside Minimum to Maximum, so the matching
            // Set...MaxValue call must come first; the designer starts sub at a maximum of 2048
            // and the other two at the default of 100.
            numericUpDown_SubGr.Value = p;
        }

        public void SetMidAdress(ushort p)
        {
            numericUpDown_MidGr.Value = p;
        }

        public void SetMainAdress(ushort p)
        {
            numericUpDown_MainGr.Value = p;
        }

        public void EnableMidGrUi(bool p)
        {
            numericUpDown_MidGr.Enabled = p;
        }

        private void numericUpDown1_KeyPress(object sender, KeyPressEventArgs e)
        {
            presenter?.OnValueChange();
        }
        public ushort GetActualMainGr()
        {
            // The spinners have no decimal places and a minimum of 0, so the decimal converts to a
            // whole non-negative ushort.
            return (ushort) numericUpDown_MainGr.Value;
        }

        public ushort GetActualSubGr()
        {
            return (ushort)numericUpDown_SubGr.Value;
        }

        public ushort GetActualMidGr()
        {
            return (ushort)numericUpDown_MidGr.Value;
        }

        public void SetDpt(string p)
        {
            comboBox_Type.SelectedItem = p;
        }

        public void SetMainMaxValue(ushort p)
        {
            // Lowering Maximum below the current value clamps the value, which raises ValueChanged
            // and calls back into the presenter.
            numericUpDown_MainGr.Maximum = p;
        }

        public void SetMidMaxValue(ushort p)
        {
            numericUpDown_MidGr.Maximum = p;
        }

        public void SetSubMaxValue(ushort p)
        {
            numericUpDown_SubGr.Maximum = p;
        }

        public void EnableSubGrUi(bool sub)
        {
            numericUpDown_SubGr.Enabled = sub;
        }

        public void EnableDptUi(bool typ)
        {
            comboBox_Type.Enabled = typ;
        }

        public void EnableOkBtnUi(bool ok)
        {
            button_Ok.Enabled = ok;
        }

        public void EnableNameUi(bool name)
        {
            textBox_name.Enabled = name;
        }

        public void SetVisibleMidGrUi(bool val)
        {
            numericUpDown_MidGr.Visible = val;
            label_MidGroup.Visible = val;
        }

        public void SetVisibleDptUi(bool val)
        {
            comboBox_Type.Visible = val;
            label_Type.Visible = val;
        }

        public void SetVisibleSubGrUi(bool val)
        {
            numericUpDown_SubGr.Visible = val;
            label_SubGr.Visible = val;
        }

        public void BuildComboBox(string[] typArray)
        {
            // Items are appended, so a second call adds the whole list again.
            comboBox_Type.Items.AddRange(typArray);
        }

        public string GetActualDpt()
        {
            // With the DropDownList style this is the selected item's text, or empty when nothing
            // is selected.
            return comboBox_Type.Text;
        }

        public string GetActualName()
        {
            return textBox_name.Text;
        }

        public void showNotification(string p)
        {
            // The same text is used as both the message and the caption.
            MessageBox.Show(p, p, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        #endregion

        private void Translate()
        {
            ETTTranslator.Instance.TranslateUserControl(ETTTranslator.NameSpace(System.Reflection.MethodBase.GetCurrentMethod()), this);
        }

        /// <summary>
        /// Runs before the focused child handles the key, so Enter and Escape act from any field;
        /// true consumes the key and false passes it on.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // enter
            if (keyData == Keys.Return)
            {
                ok_button_Click(new object(), new EventArgs());
            }
            else if (keyData == Keys.Escape) {
                Cancle_button_Click(new object(), new EventArgs());
            }
            else
            {
                return false;
            }

            return true;
        }

        private void Cancle_button_Click(object sender, EventArgs e)
        {
            ((Form)TopLevelControl).Close();
        }

        private void ok_button_Click(object sender, EventArgs e)
        {
            presenter.Save();
        }

        private void AddKnxGroup_KeyUp(object sender, KeyEventArgs e)
        {
            
        }
    }
}
