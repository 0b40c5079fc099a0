/*
 * A WinForms user control that serves as the IEditDmxMasterChannel view for one DMX master channel
 * and hands all logic to EditDmxMasterChPresenter. The constructor builds the controls and
 * translates them, then creates the presenter with the control itself as the view. The presenter
 * reads and writes the form through getter and setter methods, each mapped onto one numeric box,
 * check box, text box or combo box. Changing either dimming step box asks the presenter to
 * recalculate the ramp. OK and Enter call presenter.Save, while Cancel and Escape close the
 * hosting form.
 */
using ZALNOVIO.ALBEZO.Language;
using WelraTia.Ett.Logic.GuiInterfaces;
using WelraTia.Ett.Logic.Presenter;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace WelraTia.Ett.Gui.DmxWindows
{
    public class EditDmxMasterChannel : UserControl, IEditDmxMasterChannel
    {
        /// <summary>
        /// Created once in the constructor; the OK handler and both dimming-step ValueChanged
        /// handlers dereference it.
        /// </summary>
        EditDmxMasterChPresenter presenter;

        private IContainer components = null;

        private NumericUpDown numericUpDown_DimDown;
        private Label label_DimmzeitGesEinheitDown;
        private GroupBox groupBox_Dimming;
        private TextBox textBox_DimmingTimeSumDown;
        private TextBox textBox_TimeBaseDown;
        private Label label_DimmzeitGesamtAb;
        private Label label_ZeitZwDimmstufenAb;
        private Label label_DimmzeitGesEinheitUp;
        private TextBox textBox_DimmingTimeSumUp;
        private TextBox textBox_TimeBaseUp;
        private Label label_DimmzeitGesamtAuf;
        private NumericUpDown numericUpDown_DimUp;
        private Label label_ZeitZwDimmstufenAuf;
        private CheckBox checkBox_State;
        private CheckBox checkBox_Value;
        private Label label_Name;
        private NumericUpDown numericUpDown_InitValue;
        private ComboBox comboBox_Anspr1Byte;
        private ComboBox comboBox_Anspr1Bit;
        private Label label_1Bit_Schalten;
        private GroupBox groupBox_AnspAndim;
        private Label label_1Byte_Helligkeit;
        private Label label_InitValue;
        private GroupBox groupBox_InitValue;
        private CheckBox checkBox_Switch;
        private Button btn_Ok;
        private Label label_Typ;
        private ComboBox comboBox_Typ;
        private TextBox textBox_Name;
        private GroupBox groupBox_Value;
        private NumericUpDown numericUpDown_Max;
        private NumericUpDown numericUpDown_Min;
        private Label label_Max;
        private Label label_Min;
        private Button btn_Cancel;
        private GroupBox groupBox_DmxChannel;
        private NumericUpDown numericUpDown_Wert0;
        private GroupBox groupBox_KnxObjects;
        private CheckBox checkBox_Dimming;
        private NumericUpDown numericUpDown_Wert1;
        private GroupBox groupBox_Schalten;
        private Label label_Wert1;
        private Label label_Wert0;
        private Panel panel_AllesOhneButtons;

        /// <summary>
        /// The decimal cast fits a ushort because the designer caps these boxes at 0..255. Setting
        /// a value above 255 makes NumericUpDown throw ArgumentOutOfRangeException, and any change
        /// raises ValueChanged, which triggers CalculateRamp.
        /// </summary>
        public ushort DimUp { get { return (ushort)numericUpDown_DimUp.Value; } set { numericUpDown_DimUp.Value = value; } }
        public ushort DimDown { get { return (ushort)numericUpDown_DimDown.Value; } set { numericUpDown_DimDown.Value = value; } }

        public ushort InitValue { get { return (ushort)numericUpDown_InitValue.Value; } set { numericUpDown_InitValue.Value = value; } }

        public EditDmxMasterChannel()
        {
            InitializeComponent();

            // Control texts are translated before the presenter exists.
            Translate();

            // The designer gives the step boxes their initial value 1 before it attaches the
            // ValueChanged handlers, so the null presenter is never reached during
            // InitializeComponent.
            presenter = new EditDmxMasterChPresenter(this);

            // The type list is locked to a single "Master" entry, so GetDmxChannelType yields
            // "Master" and GetDmxChannelIndex yields 0.
            comboBox_Typ.Enabled = false;
            comboBox_Typ.Items.Add("Master");
            comboBox_Typ.SelectedItem = "Master";
        }

        public void showNotification(string p)
        {
            // The same string is used as both the message text and the caption.
            MessageBox.Show(p, p, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Requires the control to sit inside a Form; otherwise TopLevelControl cannot be cast to
        /// Form and the call throws.
        /// </summary>
        public void CloseWindow()
        {
            ((Form)TopLevelControl).Close();
        }

        private void Translate()
        {
            ETTTranslator.Instance.TranslateUserControl(ETTTranslator.NameSpace(MethodBase.GetCurrentMethod()), this);
        }

        private void btn_Ok_Click(object sender, EventArgs e)
        {
            presenter.Save();
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            CloseWindow();
        }

        public string GetName()
        {
            return textBox_Name.Text;
        }
        public void SetName(string name)
        {
            textBox_Name.Text = name;
        }

        public ushort GetSwitchVal0()
        { return (ushort)numericUpDown_Wert0.Value; }

        /// <summary>
        /// Writes Text as well as Value, so the box shows the new number at once.
        /// </summary>
        public void SetSwitchVal0(ushort switchVal0)
        {
            numericUpDown_Wert0.Value = switchVal0;
            numericUpDown_Wert0.Text = switchVal0.ToString();
        }

        public ushort GetSwitchVal1()
        { return (ushort)numericUpDown_Wert1.Value; }

        public void SetSwitchVal1(ushort switchVal1)
        { numericUpDown_Wert1.Value = switchVal1; }

        public ushort GetMinValue()
        { return (ushort)numericUpDown_Min.Value; }

        public void SetMinValue(ushort minValue)
        {
            numericUpDown_Min.Value = minValue;
            numericUpDown_Min.Text = minValue.ToString();
        }

        public ushort GetMaxValue()
        {
            return (ushort)numericUpDown_Max.Value;
        }

        public void SetMaxValue(ushort maxValue)
        {
            numericUpDown_Max.Value = maxValue;
        }

        public string GetDmxChannelType()
        {
            return comboBox_Typ.Text;
        }

        public int GetDmxChannelIndex()
        {
            return comboBox_Typ.SelectedIndex;
        }

        public void EnableSlaveObj(bool p)
        {
        }

        public void SetDimmerBool(bool p)
        {
            checkBox_Dimming.Checked = p;
        }

        public void SetSwitchBool(bool p)
        {
            checkBox_Switch.Checked = p;
        }

        public void SetStatusBool(bool p)
        {
            checkBox_State.Checked = p;
        }

        public void SetValueBool(bool p)
        {
            checkBox_Value.Checked = p;
        }

        public bool GetDimmerBool()
        {
            return checkBox_Dimming.Checked;
        }

        public bool GetSwitchBool()
        {
            return checkBox_Switch.Checked;
        }

        public bool GetValueBool()
        {
            return checkBox_Value.Checked;
        }

        public bool GetStatusBool()
        {
            return checkBox_State.Checked;
        }

        /// <summary>
        /// Enter runs the same path as the OK button, and Escape the same path as Cancel. Returning
        /// true marks the key as handled. Any other key returns false without calling the base
        /// implementation. Modified keys such as Shift+Enter differ from Keys.Return and are not
        /// caught.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Return)
            {
                btn_Ok_Click(new object(), new EventArgs());
            }
            else if (keyData == Keys.Escape)
            {
                btn_Cancel_Click(new object(), new EventArgs());
            }
            else
            {
                return false;
            }
            return true;
        }

        public ETTTranslatedTextCollection TranslateCollection(ETTTranslatedTextCollection eTTTranslatedTextCollection)
        {
            // Fills the caller's collection in place under the key "EditDmxMasterChCollection" and
            // returns that same instance.
            ETTTranslator.Instance.Translate(ETTTranslator.NameSpace(MethodBase.GetCurrentMethod()), "EditDmxMasterChCollection", eTTTranslatedTextCollection);
            return eTTTranslatedTextCollection;
        }

        public void DimmingTimeUp(string p)
        {
            textBox_DimmingTimeSumUp.Text = p;
        }

        public void DimmingTimeDown(string p)
        {
            textBox_DimmingTimeSumDown.Text = p;
        }

        /// <summary>
        /// AddRange appends rather than replaces, so a second call duplicates the entries. An empty
        /// array throws at dimBehave[0].
        /// </summary>
        public void SetDimBehave1Bit(string[] dimBehave)
        {
            comboBox_Anspr1Bit.Items.AddRange(dimBehave);
            comboBox_Anspr1Bit.SelectedItem = dimBehave[0];
        }

        /// <summary>
        /// Same contract as the 1-bit list: entries are appended, the first is selected, and the
        /// array must not be empty.
        /// </summary>
        public void SetDimBehave1Byte(string[] dimBehave)
        {
            comboBox_Anspr1Byte.Items.AddRange(dimBehave);
            comboBox_Anspr1Byte.SelectedItem = dimBehave[0];
        }

        /// <summary>
        /// The setter keeps the up and down boxes equal, so the getter reads only the up box. Both
        /// boxes are disabled for display only.
        /// </summary>
        public string RampTimeBase
        {
            get
            {
                return textBox_TimeBaseUp.Text;
            }

            set
            {
                textBox_TimeBaseDown.Text = value;
                textBox_TimeBaseUp.Text = value;
            }
        }
        /// <summary>
        /// Returns -1 when nothing is selected.
        /// </summary>
        public int GetDimBehave1Bit()
        {
            return comboBox_Anspr1Bit.SelectedIndex;
        }

        public int GetDimBehave1Byte()
        {
            return comboBox_Anspr1Byte.SelectedIndex;
        }

        /// <summary>
        /// The up and down step values both feed one ramp calculation, so each change recomputes
        /// both results.
        /// </summary>
        private void numericUpDown_DimUp_ValueChanged(object sender, EventArgs e)
        {
            presenter.CalculateRamp();
        }

        private void numericUpDown_DimDown_ValueChanged(object sender, EventArgs e)
        {
            presenter.CalculateRamp();
        }

        /// <summary>
        /// The index must be -1 or lie within the items already added by SetDimBehave1Bit,
        /// otherwise ComboBox throws.
        /// </summary>
        public void SetDmxSelectedDimBehave1Bit(int p)
        {
            comboBox_Anspr1Bit.SelectedIndex = p;
        }

        public void SetDmxSelectedDimBehave1Byte(int p)
        {
            comboBox_Anspr1Byte.SelectedIndex = p;
        }

        /// <summary>
        /// Disposes the designer components container, if any, before the base control tears down
        /// its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout code: every NumericUpDown is capped at 255, and the time-base and
        /// total-time text boxes are disabled as read-only outputs. All groups sit in an
        /// auto-scrolling panel, while OK and Cancel are anchored bottom-right outside it so they
        /// stay visible. The BeginInit and SuspendLayout calls at the top must stay paired with the
        /// EndInit and ResumeLayout calls at the end.
        /// </summary>
        private void InitializeComponent()
        {
            numericUpDown_DimDown = new NumericUpDown();
            label_DimmzeitGesEinheitDown = new Label();
            groupBox_Dimming = new GroupBox();
            textBox_DimmingTimeSumDown = new TextBox();
            textBox_TimeBaseDown = new TextBox();
            label_DimmzeitGesamtAb = new Label();
            label_ZeitZwDimmstufenAb = new Label();
            label_DimmzeitGesEinheitUp = new Label();
            textBox_DimmingTimeSumUp = new TextBox();
            textBox_TimeBaseUp = new TextBox();
            label_DimmzeitGesamtAuf = new Label();
            numericUpDown_DimUp = new NumericUpDown();
            label_ZeitZwDimmstufenAuf = new Label();
            checkBox_State = new CheckBox();
            checkBox_Value = new CheckBox();
            label_Name = new Label();
            numericUpDown_InitValue = new NumericUpDown();
            comboBox_Anspr1Byte = new ComboBox();
            comboBox_Anspr1Bit = new ComboBox();
            label_1Bit_Schalten = new Label();
            groupBox_AnspAndim = new GroupBox();
            label_1Byte_Helligkeit = new Label();
            label_InitValue = new Label();
            groupBox_InitValue = new GroupBox();
            checkBox_Switch = new CheckBox();
            btn_Ok = new Button();
            label_Typ = new Label();
            comboBox_Typ = new ComboBox();
            textBox_Name = new TextBox();
            groupBox_Value = new GroupBox();
            numericUpDown_Max = new NumericUpDown();
            numericUpDown_Min = new NumericUpDown();
            label_Max = new Label();
            label_Min = new Label();
            btn_Cancel = new Button();
            groupBox_DmxChannel = new GroupBox();
            numericUpDown_Wert0 = new NumericUpDown();
            groupBox_KnxObjects = new GroupBox();
            checkBox_Dimming = new CheckBox();
            numericUpDown_Wert1 = new NumericUpDown();
            groupBox_Schalten = new GroupBox();
            label_Wert1 = new Label();
            label_Wert0 = new Label();
            panel_AllesOhneButtons = new Panel();
            ((ISupportInitialize)numericUpDown_DimDown).BeginInit();
            groupBox_Dimming.SuspendLayout();
            ((ISupportInitialize)numericUpDown_DimUp).BeginInit();
            ((ISupportInitialize)numericUpDown_InitValue).BeginInit();
            groupBox_AnspAndim.SuspendLayout();
            groupBox_InitValue.SuspendLayout();
            groupBox_Value.SuspendLayout();
            ((ISupportInitialize)numericUpDown_Max).BeginInit();
            ((ISupportInitialize)numericUpDown_Min).BeginInit();
            groupBox_DmxChannel.SuspendLayout();
            ((ISupportInitialize)numericUpDown_Wert0).BeginInit();
            groupBox_KnxObjects.SuspendLayout();
            ((ISupportInitialize)numericUpDown_Wert1).BeginInit();
            groupBox_Schalten.SuspendLayout();
            panel_AllesOhneButtons.SuspendLayout();
            SuspendLayout();
            // 
            // numericUpDown_DimDown
            // 
            numericUpDown_DimDown.Location = new Point(312, 68);
            numericUpDown_DimDown.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            numericUpDown_DimDown.Name = "numericUpDown_DimDown";
            numericUpDown_DimDown.Size = new Size(70, 20);
            numericUpDown_DimDown.TabIndex = 1;
            numericUpDown_DimDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            numericUpDown_DimDown.ValueChanged += new EventHandler(numericUpDown_DimDown_ValueChanged);
            // 
            // label_DimmzeitGesEinheitDown
            // 
            label_DimmzeitGesEinheitDown.AutoSize = true;
            label_DimmzeitGesEinheitDown.Location = new Point(220, 97);
            label_DimmzeitGesEinheitDown.Name = "label_DimmzeitGesEinheitDown";
            label_DimmzeitGesEinheitDown.Size = new Size(156, 13);
            label_DimmzeitGesEinheitDown.TabIndex = 20;
            label_DimmzeitGesEinheitDown.Text = "label_DimmzeitGesEinheitDown";
            // 
            // groupBox_Dimming
            // 
            groupBox_Dimming.Controls.Add(numericUpDown_DimDown);
            groupBox_Dimming.Controls.Add(label_DimmzeitGesEinheitDown);
            groupBox_Dimming.Controls.Add(textBox_DimmingTimeSumDown);
            groupBox_Dimming.Controls.Add(textBox_TimeBaseDown);
            groupBox_Dimming.Controls.Add(label_DimmzeitGesamtAb);
            groupBox_Dimming.Controls.Add(label_ZeitZwDimmstufenAb);
            groupBox_Dimming.Controls.Add(label_DimmzeitGesEinheitUp);
            groupBox_Dimming.Controls.Add(textBox_DimmingTimeSumUp);
            groupBox_Dimming.Controls.Add(textBox_TimeBaseUp);
            groupBox_Dimming.Controls.Add(label_DimmzeitGesamtAuf);
            groupBox_Dimming.Controls.Add(numericUpDown_DimUp);
            groupBox_Dimming.Controls.Add(label_ZeitZwDimmstufenAuf);
            groupBox_Dimming.Location = new Point(3, 132);
            groupBox_Dimming.Name = "groupBox_Dimming";
            groupBox_Dimming.Size = new Size(390, 124);
            groupBox_Dimming.TabIndex = 6;
            groupBox_Dimming.TabStop = false;
            groupBox_Dimming.Text = "groupBox_Dimming";
            // 
            // textBox_DimmingTimeSumDown
            // 
            textBox_DimmingTimeSumDown.Enabled = false;
            textBox_DimmingTimeSumDown.Location = new Point(312, 94);
            textBox_DimmingTimeSumDown.Name = "textBox_DimmingTimeSumDown";
            textBox_DimmingTimeSumDown.Size = new Size(70, 20);
            textBox_DimmingTimeSumDown.TabIndex = 19;
            // 
            // textBox_TimeBaseDown
            // 
            textBox_TimeBaseDown.Enabled = false;
            textBox_TimeBaseDown.Location = new Point(276, 67);
            textBox_TimeBaseDown.Name = "textBox_TimeBaseDown";
            textBox_TimeBaseDown.Size = new Size(30, 20);
            textBox_TimeBaseDown.TabIndex = 18;
            // 
            // label_DimmzeitGesamtAb
            // 
            label_DimmzeitGesamtAb.AutoSize = true;
            label_DimmzeitGesamtAb.Location = new Point(6, 97);
            label_DimmzeitGesamtAb.Name = "label_DimmzeitGesamtAb";
            label_DimmzeitGesamtAb.Size = new Size(126, 13);
            label_DimmzeitGesamtAb.TabIndex = 17;
            label_DimmzeitGesamtAb.Text = "label_DimmzeitGesamtAb";
            // 
            // label_ZeitZwDimmstufenAb
            // 
            label_ZeitZwDimmstufenAb.AutoSize = true;
            label_ZeitZwDimmstufenAb.Location = new Point(6, 70);
            label_ZeitZwDimmstufenAb.Name = "label_ZeitZwDimmstufenAb";
            label_ZeitZwDimmstufenAb.Size = new Size(136, 13);
            label_ZeitZwDimmstufenAb.TabIndex = 16;
            label_ZeitZwDimmstufenAb.Text = "label_ZeitZwDimmstufenAb";
            // 
            // label_DimmzeitGesEinheitUp
            // 
            label_DimmzeitGesEinheitUp.AutoSize = true;
            label_DimmzeitGesEinheitUp.Location = new Point(220, 45);
            label_DimmzeitGesEinheitUp.Name = "label_DimmzeitGesEinheitUp";
            label_DimmzeitGesEinheitUp.Size = new Size(142, 13);
            label_DimmzeitGesEinheitUp.TabIndex = 14;
            label_DimmzeitGesEinheitUp.Text = "label_DimmzeitGesEinheitUp";
            // 
            // textBox_DimmingTimeSumUp
            // 
            textBox_DimmingTimeSumUp.Enabled = false;
            textBox_DimmingTimeSumUp.Location = new Point(312, 42);
            textBox_DimmingTimeSumUp.Name = "textBox_DimmingTimeSumUp";
            textBox_DimmingTimeSumUp.Size = new Size(70, 20);
            textBox_DimmingTimeSumUp.TabIndex = 13;
            // 
            // textBox_TimeBaseUp
            // 
            textBox_TimeBaseUp.Enabled = false;
            textBox_TimeBaseUp.Location = new Point(276, 17);
            textBox_TimeBaseUp.Name = "textBox_TimeBaseUp";
            textBox_TimeBaseUp.Size = new Size(30, 20);
            textBox_TimeBaseUp.TabIndex = 12;
            // 
            // label_DimmzeitGesamtAuf
            // 
            label_DimmzeitGesamtAuf.AutoSize = true;
            label_DimmzeitGesamtAuf.Location = new Point(6, 45);
            label_DimmzeitGesamtAuf.Name = "label_DimmzeitGesamtAuf";
            label_DimmzeitGesamtAuf.Size = new Size(129, 13);
            label_DimmzeitGesamtAuf.TabIndex = 3;
            label_DimmzeitGesamtAuf.Text = "label_DimmzeitGesamtAuf";
            // 
            // numericUpDown_DimUp
            // 
            numericUpDown_DimUp.Location = new Point(312, 17);
            numericUpDown_DimUp.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            numericUpDown_DimUp.Name = "numericUpDown_DimUp";
            numericUpDown_DimUp.Size = new Size(70, 20);
            numericUpDown_DimUp.TabIndex = 0;
            numericUpDown_DimUp.Value = new decimal(new int[] { 1, 0, 0, 0 });
            numericUpDown_DimUp.ValueChanged += new EventHandler(numericUpDown_DimUp_ValueChanged);
            // 
            // label_ZeitZwDimmstufenAuf
            // 
            label_ZeitZwDimmstufenAuf.AutoSize = true;
            label_ZeitZwDimmstufenAuf.Location = new Point(6, 20);
            label_ZeitZwDimmstufenAuf.Name = "label_ZeitZwDimmstufenAuf";
            label_ZeitZwDimmstufenAuf.Size = new Size(139, 13);
            label_ZeitZwDimmstufenAuf.TabIndex = 2;
            label_ZeitZwDimmstufenAuf.Text = "label_ZeitZwDimmstufenAuf";
            // 
            // checkBox_State
            // 
            checkBox_State.AutoSize = true;
            checkBox_State.Location = new Point(277, 19);
            checkBox_State.Name = "checkBox_State";
            checkBox_State.Size = new Size(105, 17);
            checkBox_State.TabIndex = 3;
            checkBox_State.Text = "checkBox_State";
            checkBox_State.UseVisualStyleBackColor = true;
            // 
            // checkBox_Value
            // 
            checkBox_Value.AutoSize = true;
            checkBox_Value.Location = new Point(193, 19);
            checkBox_Value.Name = "checkBox_Value";
            checkBox_Value.Size = new Size(107, 17);
            checkBox_Value.TabIndex = 2;
            checkBox_Value.Text = "checkBox_Value";
            checkBox_Value.UseVisualStyleBackColor = true;
            // 
            // label_Name
            // 
            label_Name.AutoSize = true;
            label_Name.Location = new Point(6, 16);
            label_Name.Name = "label_Name";
            label_Name.Size = new Size(63, 13);
            label_Name.TabIndex = 0;
            label_Name.Text = "label_Name";
            // 
            // numericUpDown_InitValue
            // 
            numericUpDown_InitValue.Location = new Point(312, 19);
            numericUpDown_InitValue.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            numericUpDown_InitValue.Name = "numericUpDown_InitValue";
            numericUpDown_InitValue.Size = new Size(70, 20);
            numericUpDown_InitValue.TabIndex = 0;
            // 
            // comboBox_Anspr1Byte
            // 
            comboBox_Anspr1Byte.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox_Anspr1Byte.FormattingEnabled = true;
            comboBox_Anspr1Byte.Location = new Point(302, 49);
            comboBox_Anspr1Byte.Name = "comboBox_Anspr1Byte";
            comboBox_Anspr1Byte.Size = new Size(80, 21);
            comboBox_Anspr1Byte.TabIndex = 3;
            // 
            // comboBox_Anspr1Bit
            // 
            comboBox_Anspr1Bit.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox_Anspr1Bit.FormattingEnabled = true;
            comboBox_Anspr1Bit.Location = new Point(302, 19);
            comboBox_Anspr1Bit.Name = "comboBox_Anspr1Bit";
            comboBox_Anspr1Bit.Size = new Size(80, 21);
            comboBox_Anspr1Bit.TabIndex = 2;
            // 
            // label_1Bit_Schalten
            // 
            label_1Bit_Schalten.AutoSize = true;
            label_1Bit_Schalten.Location = new Point(6, 22);
            label_1Bit_Schalten.Name = "label_1Bit_Schalten";
            label_1Bit_Schalten.Size = new Size(101, 13);
            label_1Bit_Schalten.TabIndex = 1;
            label_1Bit_Schalten.Text = "label_1Bit_Schalten";
            // 
            // groupBox_AnspAndim
            // 
            groupBox_AnspAndim.Controls.Add(comboBox_Anspr1Byte);
            groupBox_AnspAndim.Controls.Add(comboBox_Anspr1Bit);
            groupBox_AnspAndim.Controls.Add(label_1Bit_Schalten);
            groupBox_AnspAndim.Controls.Add(label_1Byte_Helligkeit);
            groupBox_AnspAndim.Location = new Point(3, 426);
            groupBox_AnspAndim.Name = "groupBox_AnspAndim";
            groupBox_AnspAndim.Size = new Size(390, 76);
            groupBox_AnspAndim.TabIndex = 3;
            groupBox_AnspAndim.TabStop = false;
            groupBox_AnspAndim.Text = "groupBox_AnspAndim";
            // 
            // label_1Byte_Helligkeit
            // 
            label_1Byte_Helligkeit.AutoSize = true;
            label_1Byte_Helligkeit.Location = new Point(6, 52);
            label_1Byte_Helligkeit.Name = "label_1Byte_Helligkeit";
            label_1Byte_Helligkeit.Size = new Size(111, 13);
            label_1Byte_Helligkeit.TabIndex = 0;
            label_1Byte_Helligkeit.Text = "label_1Byte_Helligkeit";
            // 
            // label_InitValue
            // 
            label_InitValue.AutoSize = true;
            label_InitValue.Location = new Point(6, 21);
            label_InitValue.Name = "label_InitValue";
            label_InitValue.Size = new Size(76, 13);
            label_InitValue.TabIndex = 2;
            label_InitValue.Text = "label_InitValue";
            // 
            // groupBox_InitValue
            // 
            groupBox_InitValue.Controls.Add(numericUpDown_InitValue);
            groupBox_InitValue.Controls.Add(label_InitValue);
            groupBox_InitValue.Location = new Point(3, 79);
            groupBox_InitValue.Name = "groupBox_InitValue";
            groupBox_InitValue.Size = new Size(390, 47);
            groupBox_InitValue.TabIndex = 7;
            groupBox_InitValue.TabStop = false;
            groupBox_InitValue.Text = "groupBox_InitValue";
            // 
            // checkBox_Switch
            // 
            checkBox_Switch.AutoSize = true;
            checkBox_Switch.Location = new Point(6, 19);
            checkBox_Switch.Name = "checkBox_Switch";
            checkBox_Switch.Size = new Size(112, 17);
            checkBox_Switch.TabIndex = 0;
            checkBox_Switch.Text = "checkBox_Switch";
            checkBox_Switch.UseVisualStyleBackColor = true;
            // 
            // btn_Ok
            // 
            btn_Ok.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btn_Ok.Location = new Point(270, 576);
            btn_Ok.Name = "btn_Ok";
            btn_Ok.Size = new Size(75, 23);
            btn_Ok.TabIndex = 7;
            btn_Ok.Text = "btn_Ok";
            btn_Ok.UseVisualStyleBackColor = true;
            btn_Ok.Click += new EventHandler(btn_Ok_Click);
            // 
            // label_Typ
            // 
            label_Typ.AutoSize = true;
            label_Typ.Location = new Point(309, 16);
            label_Typ.Name = "label_Typ";
            label_Typ.Size = new Size(53, 13);
            label_Typ.TabIndex = 11;
            label_Typ.Text = "label_Typ";
            // 
            // comboBox_Typ
            // 
            comboBox_Typ.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox_Typ.FormattingEnabled = true;
            comboBox_Typ.Location = new Point(312, 31);
            comboBox_Typ.Name = "comboBox_Typ";
            comboBox_Typ.Size = new Size(70, 21);
            comboBox_Typ.TabIndex = 2;
            // 
            // textBox_Name
            // 
            textBox_Name.Location = new Point(6, 32);
            textBox_Name.Name = "textBox_Name";
            textBox_Name.Size = new Size(300, 20);
            textBox_Name.TabIndex = 0;
            // 
            // groupBox_Value
            // 
            groupBox_Value.Controls.Add(numericUpDown_Max);
            groupBox_Value.Controls.Add(numericUpDown_Min);
            groupBox_Value.Controls.Add(label_Max);
            groupBox_Value.Controls.Add(label_Min);
            groupBox_Value.Location = new Point(3, 344);
            groupBox_Value.Name = "groupBox_Value";
            groupBox_Value.Size = new Size(390, 76);
            groupBox_Value.TabIndex = 2;
            groupBox_Value.TabStop = false;
            groupBox_Value.Text = "groupBox_Value";
            // 
            // numericUpDown_Max
            // 
            numericUpDown_Max.Location = new Point(312, 45);
            numericUpDown_Max.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            numericUpDown_Max.Name = "numericUpDown_Max";
            numericUpDown_Max.Size = new Size(70, 20);
            numericUpDown_Max.TabIndex = 1;
            // 
            // numericUpDown_Min
            // 
            numericUpDown_Min.Location = new Point(312, 19);
            numericUpDown_Min.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            numericUpDown_Min.Name = "numericUpDown_Min";
            numericUpDown_Min.Size = new Size(70, 20);
            numericUpDown_Min.TabIndex = 0;
            // 
            // label_Max
            // 
            label_Max.AutoSize = true;
            label_Max.Location = new Point(6, 47);
            label_Max.Name = "label_Max";
            label_Max.Size = new Size(55, 13);
            label_Max.TabIndex = 1;
            label_Max.Text = "label_Max";
            // 
            // label_Min
            // 
            label_Min.AutoSize = true;
            label_Min.Location = new Point(6, 21);
            label_Min.Name = "label_Min";
            label_Min.Size = new Size(52, 13);
            label_Min.TabIndex = 0;
            label_Min.Text = "label_Min";
            // 
            // btn_Cancel
            // 
            btn_Cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btn_Cancel.Location = new Point(351, 576);
            btn_Cancel.Name = "btn_Cancel";
            btn_Cancel.Size = new Size(75, 23);
            btn_Cancel.TabIndex = 8;
            btn_Cancel.Text = "btn_Cancel";
            btn_Cancel.UseVisualStyleBackColor = true;
            btn_Cancel.Click += new EventHandler(btn_Cancel_Click);
            // 
            // groupBox_DmxChannel
            // 
            groupBox_DmxChannel.Controls.Add(label_Typ);
            groupBox_DmxChannel.Controls.Add(comboBox_Typ);
            groupBox_DmxChannel.Controls.Add(textBox_Name);
            groupBox_DmxChannel.Controls.Add(label_Name);
            groupBox_DmxChannel.Location = new Point(3, 3);
            groupBox_DmxChannel.Name = "groupBox_DmxChannel";
            groupBox_DmxChannel.Size = new Size(390, 70);
            groupBox_DmxChannel.TabIndex = 0;
            groupBox_DmxChannel.TabStop = false;
            groupBox_DmxChannel.Text = "groupBox_DmxChannel";
            // 
            // numericUpDown_Wert0
            // 
            numericUpDown_Wert0.Location = new Point(312, 19);
            numericUpDown_Wert0.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            numericUpDown_Wert0.Name = "numericUpDown_Wert0";
            numericUpDown_Wert0.Size = new Size(70, 20);
            numericUpDown_Wert0.TabIndex = 0;
            // 
            // groupBox_KnxObjects
            // 
            groupBox_KnxObjects.Controls.Add(checkBox_State);
            groupBox_KnxObjects.Controls.Add(checkBox_Value);
            groupBox_KnxObjects.Controls.Add(checkBox_Dimming);
            groupBox_KnxObjects.Controls.Add(checkBox_Switch);
            groupBox_KnxObjects.Location = new Point(3, 508);
            groupBox_KnxObjects.Name = "groupBox_KnxObjects";
            groupBox_KnxObjects.Size = new Size(390, 51);
            groupBox_KnxObjects.TabIndex = 3;
            groupBox_KnxObjects.TabStop = false;
            groupBox_KnxObjects.Text = "groupBox_KnxObjects";
            // 
            // checkBox_Dimming
            // 
            checkBox_Dimming.AutoSize = true;
            checkBox_Dimming.Location = new Point(98, 19);
            checkBox_Dimming.Name = "checkBox_Dimming";
            checkBox_Dimming.Size = new Size(120, 17);
            checkBox_Dimming.TabIndex = 1;
            checkBox_Dimming.Text = "checkBox_Dimming";
            checkBox_Dimming.UseVisualStyleBackColor = true;
            // 
            // numericUpDown_Wert1
            // 
            numericUpDown_Wert1.Location = new Point(312, 45);
            numericUpDown_Wert1.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            numericUpDown_Wert1.Name = "numericUpDown_Wert1";
            numericUpDown_Wert1.Size = new Size(70, 20);
            numericUpDown_Wert1.TabIndex = 1;
            // 
            // groupBox_Schalten
            // 
            groupBox_Schalten.Controls.Add(numericUpDown_Wert1);
            groupBox_Schalten.Controls.Add(numericUpDown_Wert0);
            groupBox_Schalten.Controls.Add(label_Wert1);
            groupBox_Schalten.Controls.Add(label_Wert0);
            groupBox_Schalten.Location = new Point(3, 262);
            groupBox_Schalten.Name = "groupBox_Schalten";
            groupBox_Schalten.Size = new Size(390, 76);
            groupBox_Schalten.TabIndex = 1;
            groupBox_Schalten.TabStop = false;
            groupBox_Schalten.Text = "groupBox_Schalten";
            // 
            // label_Wert1
            // 
            label_Wert1.AutoSize = true;
            label_Wert1.Location = new Point(6, 47);
            label_Wert1.Name = "label_Wert1";
            label_Wert1.Size = new Size(64, 13);
            label_Wert1.TabIndex = 1;
            label_Wert1.Text = "label_Wert1";
            // 
            // label_Wert0
            // 
            label_Wert0.AutoSize = true;
            label_Wert0.Location = new Point(6, 21);
            label_Wert0.Name = "label_Wert0";
            label_Wert0.Size = new Size(64, 13);
            label_Wert0.TabIndex = 0;
            label_Wert0.Text = "label_Wert0";
            // 
            // panel_AllesOhneButtons
            // 
            panel_AllesOhneButtons.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panel_AllesOhneButtons.AutoScroll = true;
            panel_AllesOhneButtons.Controls.Add(groupBox_DmxChannel);
            panel_AllesOhneButtons.Controls.Add(groupBox_AnspAndim);
            panel_AllesOhneButtons.Controls.Add(groupBox_Value);
            panel_AllesOhneButtons.Controls.Add(groupBox_InitValue);
            panel_AllesOhneButtons.Controls.Add(groupBox_Schalten);
            panel_AllesOhneButtons.Controls.Add(groupBox_Dimming);
            panel_AllesOhneButtons.Controls.Add(groupBox_KnxObjects);
            panel_AllesOhneButtons.Location = new Point(3, 3);
            panel_AllesOhneButtons.Name = "panel_AllesOhneButtons";
            panel_AllesOhneButtons.Size = new Size(423, 567);
            panel_AllesOhneButtons.TabIndex = 6;
            // 
            // EditDmxMasterChannel
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(btn_Ok);
            Controls.Add(btn_Cancel);
            Controls.Add(panel_AllesOhneButtons);
            MinimumSize = new Size(429, 300);
            Name = "EditDmxMasterChannel";
            Size = new Size(429, 602);
            ((ISupportInitialize)numericUpDown_DimDown).EndInit();
            groupBox_Dimming.ResumeLayout(false);
            groupBox_Dimming.PerformLayout();
            ((ISupportInitialize)numericUpDown_DimUp).EndInit();
            ((ISupportInitialize)numericUpDown_InitValue).EndInit();
            groupBox_AnspAndim.ResumeLayout(false);
            groupBox_AnspAndim.PerformLayout();
            groupBox_InitValue.ResumeLayout(false);
            groupBox_InitValue.PerformLayout();
            groupBox_Value.ResumeLayout(false);
            groupBox_Value.PerformLayout();
            ((ISupportInitialize)numericUpDown_Max).EndInit();
            ((ISupportInitialize)numericUpDown_Min).EndInit();
            groupBox_DmxChannel.ResumeLayout(false);
            groupBox_DmxChannel.PerformLayout();
            ((ISupportInitialize)numericUpDown_Wert0).EndInit();
            groupBox_KnxObjects.ResumeLayout(false);
            groupBox_KnxObjects.PerformLayout();
            ((ISupportInitialize)numericUpDown_Wert1).EndInit();
            groupBox_Schalten.ResumeLayout(false);
            groupBox_Schalten.PerformLayout();
            panel_AllesOhneButtons.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
