/*
 * Two dialog views for editing KNX addresses, each hosted by a small DialogForm subclass:
 * EditKnxGroup edits a name, main, middle and sub group and a type, and EditKnxFreeRange edits a
 * name, start address, size and type. Each constructor stacks its rows with DialogView.Add, then
 * calls AddButtons, then creates its presenter with itself as the view. The presenter drives the
 * view through the interface setters (maximums, visibility, enabling, combo box items) and reads
 * the user's input back through the GetActual methods. OK, whether clicked or sent by Enter, hands
 * control to the presenter's Save.
 */
using System.Windows.Forms;
using WelraTia.Ett.Logic.GuiInterfaces;
using WelraTia.Ett.Logic.Presenter;

namespace WelraTia.Ett.Gui
{
    /// <summary>
    /// KNX-Gruppe / Gruppenadresse bearbeiten (2- und 3-Ebenen): Name, Haupt-, Mittel-, Untergruppe, Datentyp.
    /// </summary>
    public class EditKnxGroup : DialogView, IEditKnxGroup
    {
        private TextBox textBox_name;
        private NumericUpDown numericUpDown_MainGr;
        private NumericUpDown numericUpDown_MidGr;
        private NumericUpDown numericUpDown_SubGr;
        private ComboBox comboBox_Type;
        private EditKnxGroupPresenter m_Presenter;

        /// <summary>
        /// The order matters. Add places rows at growing heights, so the rows appear in call order.
        /// AddButtons must come after the last row because it fixes the height and translates every
        /// text. The presenter is created last, so any call it makes to the setters finds all
        /// controls in place.
        /// </summary>
        public EditKnxGroup() : base(320)
        {
            // The label names are translation keys, and they are also looked up again by name in
            // the SetVisible methods below. A renamed label has to be renamed in both places,
            // otherwise Controls[...] returns null there.
            textBox_name = Add("textBox_name", new TextBox(), "label_Name");
            numericUpDown_MainGr = Add("numericUpDown_MainGr", new NumericUpDown(), "label_MainGroup");
            numericUpDown_MidGr = Add("numericUpDown_MidGr", new NumericUpDown(), "label_MidGroup");
            numericUpDown_SubGr = Add("numericUpDown_SubGr", new NumericUpDown(), "label_SubGr");
            // DropDownList means only listed items can be chosen. SelectedIndex stays -1 until an
            // item is selected.
            comboBox_Type = Add("comboBox_Type", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, "label_Type");
            AddButtons();
            m_Presenter = EditKnxGroupPresenter.Factory(this);
        }

        public void SetName(string name) { textBox_name.Text = name; }
        /// <summary>
        /// NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum, and
        /// Maximum defaults to 100. The matching Set...MaxValue must therefore run first. For
        /// example, SetSubAddress(200) with the default maximum throws.
        /// </summary>
        public void SetSubAddress(ushort p) { numericUpDown_SubGr.Value = p; }
        public void SetMidAddress(ushort p) { numericUpDown_MidGr.Value = p; }
        public void SetMainAddress(ushort p) { numericUpDown_MainGr.Value = p; }
        public void EnableMidGrUi(bool p) { numericUpDown_MidGr.Enabled = p; }
        /// <summary>
        /// The decimal value lies within Minimum..Maximum, and Maximum is only ever set from a
        /// ushort here, so the cast to ushort keeps the value.
        /// </summary>
        public ushort GetActualMainGr() { return (ushort)numericUpDown_MainGr.Value; }
        public ushort GetActualSubGr() { return (ushort)numericUpDown_SubGr.Value; }
        public ushort GetActualMidGr() { return (ushort)numericUpDown_MidGr.Value; }
        /// <summary>
        /// Returns -1 when no type is selected.
        /// </summary>
        public int GetDmxSelectedDpt() { return comboBox_Type.SelectedIndex; }
        public void SetDmxSelectedDpt(int p) { comboBox_Type.SelectedIndex = p; }
        public void SetMainMaxValue(ushort p) { numericUpDown_MainGr.Maximum = p; }
        public void SetMidMaxValue(ushort p) { numericUpDown_MidGr.Maximum = p; }
        public void SetSubMaxValue(ushort p) { numericUpDown_SubGr.Maximum = p; }
        public void EnableSubGrUi(bool sub) { numericUpDown_SubGr.Enabled = sub; }
        public void EnableDptUi(bool typ) { comboBox_Type.Enabled = typ; }
        public void EnableOkBtnUi(bool ok) { btn_Ok.Enabled = ok; }
        public void EnableNameUi(bool name) { textBox_name.Enabled = name; }

        /// <summary>
        /// Only the name, the type and OK are switched here. The three number fields keep their
        /// state and are switched through their own Enable methods.
        /// </summary>
        public void EnableUi(bool p)
        {
            textBox_name.Enabled = p;
            btn_Ok.Enabled = p;
            comboBox_Type.Enabled = p;
        }

        /// <summary>
        /// Hides or shows the label together with its field, so the row is never left half visible.
        /// </summary>
        public void SetVisibleMidGrUi(bool mid) { numericUpDown_MidGr.Visible = mid; Controls["label_MidGroup"].Visible = mid; }
        public void SetVisibleDptUi(bool typ) { comboBox_Type.Visible = typ; Controls["label_Type"].Visible = typ; }
        public void SetVisibleSubGrUi(bool sub) { numericUpDown_SubGr.Visible = sub; Controls["label_SubGr"].Visible = sub; }
        public string GetActualName() { return textBox_name.Text; }
        /// <summary>
        /// AddRange appends, so a second call would list every type twice.
        /// </summary>
        public void SetDmxDpt(string[] p) { comboBox_Type.Items.AddRange(p); }

        /// <summary>
        /// Only delegates to the presenter. Unlike Ets4Export.Ok, this override does not call
        /// CloseWindow itself.
        /// </summary>
        protected override void Ok() { m_Presenter.Save(); }
    }

    public class EditKnxGroupForm : DialogForm
    {
        public EditKnxGroupForm() : base(new EditKnxGroup()) { }
    }

    /// <summary>
    /// Bereich / Adresse der freien Adressierung bearbeiten: Name, Startadresse, Größe, Datentyp.
    /// </summary>
    public class EditKnxFreeRange : DialogView, IEditKnxFreeRange
    {
        private TextBox textBox_name;
        private NumericUpDown numericUpDown_Start;
        private NumericUpDown numericUpDown_Size;
        private ComboBox comboBox_Type;
        private EditKnxGroupPresenterFree m_Presenter;

        /// <summary>
        /// Same layout pattern as EditKnxGroup: rows first, then buttons, then the presenter.
        /// </summary>
        public EditKnxFreeRange() : base(320)
        {
            textBox_name = Add("textBox_name", new TextBox(), "label_Name");
            numericUpDown_Start = Add("numericUpDown_Start", new NumericUpDown(), "label_Start");
            numericUpDown_Size = Add("numericUpDown_Size", new NumericUpDown(), "label_Size");
            comboBox_Type = Add("comboBox_Type", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, "label_Type");
            AddButtons();
            m_Presenter = EditKnxGroupPresenterFree.Factory(this);
        }

        /// <summary>
        /// Toggles only the label. The start field itself stays visible either way.
        /// </summary>
        public bool StartAddressLabelVisible
        {
            get { return Controls["label_Start"].Visible; }
            set { Controls["label_Start"].Visible = value; }
        }

        public void SetName(string name) { textBox_name.Text = name; }
        public void SetStartAdress(ushort p) { numericUpDown_Start.Value = p; }
        public void SetSize(ushort p) { numericUpDown_Size.Value = p; }
        /// <summary>
        /// Selects by item value, so the string must equal one of the entries added through
        /// BuildComboBox.
        /// </summary>
        public void SetDpt(string dpt) { comboBox_Type.SelectedItem = dpt; }
        public ushort GetActualStartAdress() { return (ushort)numericUpDown_Start.Value; }
        public ushort GetActualSize() { return (ushort)numericUpDown_Size.Value; }
        /// <summary>
        /// Reads Text, which with DropDownList is the selected entry's text, or an empty string
        /// when nothing is selected.
        /// </summary>
        public string GetActualDpt() { return comboBox_Type.Text; }
        public string GetActualName() { return textBox_name.Text; }
        public void SetStartAdressMaxValue(ushort p) { numericUpDown_Start.Maximum = p; }
        public void SetSizeMaxValue(ushort p) { numericUpDown_Size.Maximum = p; }
        public void EnableSizeUi(bool sub) { numericUpDown_Size.Enabled = sub; }
        public void EnableDptUi(bool typ) { comboBox_Type.Enabled = typ; }
        public void EnableOkBtnUi(bool ok) { btn_Ok.Enabled = ok; }
        public void EnableNameUi(bool name) { textBox_name.Enabled = name; }

        /// <summary>
        /// As in EditKnxGroup, the start and size fields are not affected by this switch.
        /// </summary>
        public void EnableUi(bool p)
        {
            textBox_name.Enabled = p;
            btn_Ok.Enabled = p;
            comboBox_Type.Enabled = p;
        }

        public void SetVisibleSizeUi(bool mid) { numericUpDown_Size.Visible = mid; Controls["label_Size"].Visible = mid; }
        public void SetVisibleDptUi(bool typ) { comboBox_Type.Visible = typ; Controls["label_Type"].Visible = typ; }
        /// <summary>
        /// Appends entries. Call it once, before SetDpt or SetDmxSelectedDpt, so the indices and
        /// items exist.
        /// </summary>
        public void BuildComboBox(string[] typArray) { comboBox_Type.Items.AddRange(typArray); }
        public void SetDmxSelectedDpt(int p) { comboBox_Type.SelectedIndex = p; }
        public int GetDmxSelectedDpt() { return comboBox_Type.SelectedIndex; }

        /// <summary>
        /// Saving is left entirely to the presenter; this method does not close the window.
        /// </summary>
        protected override void Ok() { m_Presenter.Save(); }
    }

    public class EditKnxFreeRangeForm : DialogForm
    {
        public EditKnxFreeRangeForm() : base(new EditKnxFreeRange()) { }
    }
}
