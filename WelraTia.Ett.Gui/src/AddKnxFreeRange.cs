/*
 * User control for editing one free KNX group range (start address, size, type and name) that
 * serves as the view for an AddKnxGroupPresenterFree. It exposes Get/Set methods through which the
 * fields, numeric limits, type list and visibility are driven. OK, by button or Return, hands over
 * to the presenter's Save. Cancel, by button or Escape, closes the hosting form.
 */
using System;
using System.Collections.Generic;
using WelraTia.Ett.Logic;
using WelraTia.Ett.Logic.GuiInterfaces;
using WelraTia.Ett.Logic.Presenter;
using System.Reflection;
using System.Windows.Forms;
using ZALNOVIO.ALBEZO.Language;

namespace WelraTia.Ett.Gui
{
    /// <summary>
    /// Klasse des Dialogs zum Hinzufügen von freien KNX Gruppen.
    /// </summary>
    public partial class AddKnxFreeRange : UserControl, IAddKnxFreeRange
    {
        /// <summary>
        /// Presenter zum <see cref="AddKnxFreeRange"/>.
        /// </summary>
        AddKnxGroupPresenterFree m_Presenter = null;

        public AddKnxFreeRange()
        {
            // Controls must exist before Translate walks them and before the presenter is created
            // with this view, so the order of these three calls matters.
            InitializeComponent();
            Translate();
            m_Presenter = AddKnxGroupPresenterFree.Factory(this);
        }

        /// <summary>
        /// Returns the position in the type list, or -1 when nothing is selected.
        /// </summary>
        public int GetDmxSelectedDpt()
        {
            return comboBox_Typ.SelectedIndex;
        }

        public void SetName(string name)
        {
            textBox_Name.Text = name;
        }

        public void SetDmxSelectedDpt(int p)
        {
            comboBox_Typ.SelectedIndex = p;
        }

        /// <summary>
        /// NumericUpDown throws ArgumentOutOfRangeException for values outside Minimum..Maximum,
        /// and the designer leaves the default range 0..100. A start address above 100 therefore
        /// needs SetStartAdressMaxValue first.
        /// </summary>
        public void SetStartAddress(ushort p)
        {
            numericUpDown_StartAdress.Value = p;
        }

        /// <summary>
        /// Same range rule as the start address: a size above 100 needs SetSizeMaxValue first.
        /// </summary>
        public void SetSize(ushort p)
        {
            numericUpDown_Size.Value = p;
        }
        public void SetDpt(string p)
        {
            comboBox_Typ.SelectedItem = p;
        }

        /// <summary>
        /// Minimum stays at 0 and Maximum is either the default 100 or a ushort, so the value fits
        /// the cast; any fraction is dropped.
        /// </summary>
        public ushort GetActualStartAdress()
        {
            return (ushort)numericUpDown_StartAdress.Value;
        }

        public ushort GetActualSize()
        {
            return (ushort)numericUpDown_Size.Value;
        }
        /// <summary>
        /// The combo box is a DropDownList, so its text is the selected entry, or empty when none
        /// is selected.
        /// </summary>
        public string GetActualDpt()
        {
            return comboBox_Typ.Text;
        }
        public string GetActualName()
        {
            return textBox_Name.Text;
        }

        public bool StartAddressLabelVisible
        {
            set { label_StartAdress.Visible = value; }
            get { return label_StartAdress.Visible; }
        }

        public void SetStartAdressMaxValue(ushort p)
        {
            numericUpDown_StartAdress.Maximum = p;            
        }

        public void SetSizeMaxValue(ushort p)
        {
            numericUpDown_Size.Maximum = p;
        }

        public void EnableSizeUi(bool sub)
        {
        }

        public void EnableDptUi(bool typ)
        {
        }

        public void EnableOkBtnUi(bool ok)
        {
        }

        public void EnableNameUi(bool name)
        {
        }

        public void EnableUi(bool p)
        {
        }

        public void SetVisibleSizeUi(bool size)
        {
            numericUpDown_Size.Visible = size;
            label_Size.Visible = size;            
        }

        public void SetVisibleDptUi(bool dpt)
        {
            comboBox_Typ.Visible = dpt;
            label_Type.Visible = dpt;
        }
        
        /// <summary>
        /// Items are appended, not replaced, so a second call adds duplicates. Selecting index 0
        /// throws ArgumentOutOfRangeException if the list is still empty.
        /// </summary>
        public void BuildComboBox(string[] typArray)
        {
            comboBox_Typ.Items.AddRange(typArray);
            comboBox_Typ.SelectedIndex = 0;
        }
        /// <summary>
        /// The message doubles as the box caption.
        /// </summary>
        public void showNotification(string p)
        {
            MessageBox.Show(p, p, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Return acts like OK and Escape like Cancel. Returning true marks the key handled so the
        /// focused control never sees it; any other key returns false without consulting the base
        /// class.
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

        /// <summary>
        /// The translation namespace is derived from this method via reflection, and the translator
        /// then replaces the texts of this control.
        /// </summary>
        private void Translate()
        {
            ZALNOVIO.ALBEZO.Language.ETTTranslator tran = ZALNOVIO.ALBEZO.Language.ETTTranslator.Instance;
            String space = ZALNOVIO.ALBEZO.Language.ETTTranslator.NameSpace(MethodBase.GetCurrentMethod());
            tran.TranslateUserControl(space, this);
        }

        /// <summary>
        /// Closes the form that hosts this control, so the control must sit on a Form; with no
        /// top-level control the call throws.
        /// </summary>
        void Cancle_button_Click(object sender, EventArgs e)
        {
            ((Form)TopLevelControl).Close();
        }

        /// <summary>
        /// Saving is left entirely to the presenter, which can read the fields back through the Get
        /// methods.
        /// </summary>
        void ok_button_Click(object sender, EventArgs e)
        {
            m_Presenter.Save();
        }
    }
}
