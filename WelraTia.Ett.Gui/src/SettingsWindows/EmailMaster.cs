/*
 * Shows five rows of settings, each pairing a group address, a comparison operator, a numeric
 * value with a hint label, and an email entry. EmailMasterPresenter reads and writes the rows
 * through the IEmailMaster members: five-element index arrays for the combo boxes and numbered
 * properties for the rest. The constructor builds the controls, fills the operator lists and
 * translates the labels before it creates the presenter. It then subscribes one handler to the
 * SaveEvent of two singletons, which passes "check" and "save" requests to the presenter. Dispose
 * removes both subscriptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using WelraTia.Ett.Logic.Presenter;
using ZALNOVIO.ALBEZO.Language;
using System.Resources;
using WelraTia.Ett.Logic.GuiInterfaces;

namespace WelraTia.Ett.Gui.SettingsWindows
{
    public class EmailMaster : UserControl, IEmailMaster
    {
        /// <summary>
        /// Created only after the controls exist and the operator lists are filled, so anything it
        /// sets through this view finds populated controls.
        /// </summary>
        private EmailMasterPresenter m_Presenter;
        /// <summary>
        /// Singleton whose SaveEvent is hooked in the constructor and unhooked in Dispose; without
        /// the unhook its delegate would keep referencing this control.
        /// </summary>
        private EmailGeneral m_SaveEvent;
        private EmailSetup m_SaveEventSetup;

        private ComboBox comboBoxEMailKnx1;
        private ComboBox comboBoxEMailKnx2;
        private ComboBox comboBoxEMailKnx3;
        private ComboBox comboBoxEMailKnx4;
        private ComboBox comboBoxEMailKnx5;
        private TextBox textBoxAddr1;
        private TextBox textBoxAddr2;
        private TextBox textBoxAddr3;
        private TextBox textBoxAddr4;
        private Label labelKnxGrpAddrHeader;
        private Label labelKnxValueHeader;
        private Label labelKnxEmailHeader;
        private TextBox textBoxAddr5;
        private ComboBox comboBoxOperator1;
        private ComboBox comboBoxOperator2;
        private ComboBox comboBoxOperator3;
        private ComboBox comboBoxOperator4;
        private ComboBox comboBoxOperator5;
        private Label labelKnxOperatorHeader;
        private GroupBox groupBoxKnxEvents;
        private Label label_AllowedValue5;
        private Label label_AllowedValue4;
        private Label label_AllowedValue3;
        private Label label_AllowedValue2;
        private Label label_AllowedValue1;
        private NumericUpDown numericUpDownValue5;
        private NumericUpDown numericUpDownValue4;
        private NumericUpDown numericUpDownValue3;
        private NumericUpDown numericUpDownValue2;
        private NumericUpDown numericUpDownValue1;
        private Button buton_erase1;
        private Button buton_erase5;
        private Button buton_erase4;
        private Button buton_erase3;
        private Button buton_erase2;

        private IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first because FillOperatorInitial and Translate touch the
        /// controls it creates. Operator items are added before the presenter exists, so any
        /// Operations index it sets already has items to select.
        /// </summary>
        public EmailMaster()
        {
            InitializeComponent();
           
            FillOperatorInitial();
            Translate();

            m_Presenter = new EmailMasterPresenter(this);
            m_SaveEvent = EmailGeneral.GetInstance;
            // The same handler serves both singletons, so a check or save raised from either
            // settings page reaches this presenter.
            m_SaveEvent.SaveEvent += incEvent;
            m_SaveEventSetup = EmailSetup.GetInstance;
            m_SaveEventSetup.SaveEvent += incEvent;
        }


        /// <summary>
        /// Appends rather than replaces, so setting it twice lists each entry twice. The value must
        /// hold at least one entry, because selecting index 0 of an empty list throws
        /// ArgumentOutOfRangeException. After this setter every row's Mail index is 0.
        /// </summary>
        public string[] ComboboxEMail { set
            {
                comboBoxEMailKnx1.Items.AddRange(value);
                comboBoxEMailKnx2.Items.AddRange(value);
                comboBoxEMailKnx3.Items.AddRange(value);
                comboBoxEMailKnx4.Items.AddRange(value);
                comboBoxEMailKnx5.Items.AddRange(value);

                comboBoxEMailKnx1.SelectedIndex = 0;
                comboBoxEMailKnx2.SelectedIndex = 0;
                comboBoxEMailKnx3.SelectedIndex = 0;
                comboBoxEMailKnx4.SelectedIndex = 0;
                comboBoxEMailKnx5.SelectedIndex = 0;
            }
        }



        /// <summary>
        /// The item order is the contract with Operations: index 0 "=", 1 "≠", 2 "&lt;", 3 "&gt;",
        /// 4 "≤", 5 "≥". No selection is made here, so each operator box reports -1 until
        /// Operations is set.
        /// </summary>
        public void FillOperatorInitial()
        {
            string NotEqualSign = "≠";
            string LessOrEqualSign = "≤";
            string GreaterOrEqualSign = "≥";

            object[] items = new object[] { "=", NotEqualSign, "<", ">", LessOrEqualSign, GreaterOrEqualSign };

            comboBoxOperator1.Items.AddRange(items);
            comboBoxOperator2.Items.AddRange(items);
            comboBoxOperator3.Items.AddRange(items);
            comboBoxOperator4.Items.AddRange(items);
            comboBoxOperator5.Items.AddRange(items);
        }

        /// <summary>
        /// The address boxes are read-only, so this modal dialog is the only way the user picks an
        /// address. On OK the chosen address and the 1-based row number go to the presenter instead
        /// of being written here. Cancel leaves the row as it was.
        /// </summary>
        private void AddressSelectorToTextBox(int textBoxNumber)
        {
            var an = new KnxAddressSelector();

            DialogResult drp = an.ShowDialog(this);
            if (drp == DialogResult.OK)
            {
                m_Presenter.SetTextBox(an.SelectedAddress, textBoxNumber);
            }
        }

        /// <summary>
        /// The bool goes back to whoever raised SaveEvent. "check" returns the consistency result
        /// and "save" returns the save result. The match is exact and case-sensitive, so any other
        /// text returns false without reaching the presenter.
        /// </summary>
        private bool incEvent(object sender, SaveMailEventArgs e)
        {
            if (e.Text == "check")
                return m_Presenter.CheckConsistancy();
            else if (e.Text == "save")
                return m_Presenter.Save();

            return false;
        }

        #region Translation

        /// <summary>
        /// The namespace key comes from reflecting on this method, and the translator then applies
        /// its texts to this control's children, replacing the placeholder label texts set by the
        /// designer.
        /// </summary>
        private void Translate()
        {
            ETTTranslator translator = ETTTranslator.Instance;

            string thisNamespace = ETTTranslator.NameSpace(MethodInfo.GetCurrentMethod());

            translator.TranslateUserControl(thisNamespace, this);
        }

        #endregion


        /// <summary>
        /// Each address box click passes its own 1-based row number, and the presenter uses that
        /// same numbering.
        /// </summary>
        private void textBoxAddr1_Click(object sender, EventArgs e)
        {
            AddressSelectorToTextBox(1);
        }

        private void textBoxAddr2_Click(object sender, EventArgs e)
        {
            AddressSelectorToTextBox(2);
        }

        private void textBoxAddr3_Click(object sender, EventArgs e)
        {
            AddressSelectorToTextBox(3);
        }

        private void textBoxAddr4_Click(object sender, EventArgs e)
        {
            AddressSelectorToTextBox(4);
        }

        private void textBoxAddr5_Click(object sender, EventArgs e)
        {
            AddressSelectorToTextBox(5);
        }


        /// <summary>
        /// Element 0 is row 1. Each entry is a position in the operator list from
        /// FillOperatorInitial, or -1 if nothing is chosen. The setter needs at least five entries,
        /// each from -1 to 5, or it throws.
        /// </summary>
        public int[] Operations
        {
            get
            {
                int[] tmpOp = new int[5];
                tmpOp[0] = comboBoxOperator1.SelectedIndex;
                tmpOp[1] = comboBoxOperator2.SelectedIndex;
                tmpOp[2] = comboBoxOperator3.SelectedIndex;
                tmpOp[3] = comboBoxOperator4.SelectedIndex;
                tmpOp[4] = comboBoxOperator5.SelectedIndex;

                return tmpOp;
            }
            set
            {
                comboBoxOperator1.SelectedIndex = value[0];
                comboBoxOperator2.SelectedIndex = value[1];
                comboBoxOperator3.SelectedIndex = value[2];
                comboBoxOperator4.SelectedIndex = value[3];
                comboBoxOperator5.SelectedIndex = value[4];
            }
        }


        /// <summary>
        /// Entries are positions in the list given to ComboboxEMail, with element 0 as row 1. The
        /// setter has the same length and range requirements as Operations.
        /// </summary>
        public int[] Mail
        {
            get
            {
                int[] tmpMail = new int[5];
                tmpMail[0] = comboBoxEMailKnx1.SelectedIndex;
                tmpMail[1] = comboBoxEMailKnx2.SelectedIndex;
                tmpMail[2] = comboBoxEMailKnx3.SelectedIndex;
                tmpMail[3] = comboBoxEMailKnx4.SelectedIndex;
                tmpMail[4] = comboBoxEMailKnx5.SelectedIndex;

                return tmpMail;
            }
            set
            {
                comboBoxEMailKnx1.SelectedIndex = value[0];
                comboBoxEMailKnx2.SelectedIndex = value[1];
                comboBoxEMailKnx3.SelectedIndex = value[2];
                comboBoxEMailKnx4.SelectedIndex = value[3];
                comboBoxEMailKnx5.SelectedIndex = value[4];
            }
        }

        /// <summary>
        /// Setting an address fires TextChanged, so the row's erase button follows the new text
        /// without any further call.
        /// </summary>
        public string Address1 { get => textBoxAddr1.Text; set => textBoxAddr1.Text = value; }
        public string Address2 { get => textBoxAddr2.Text; set => textBoxAddr2.Text = value; }
        public string Address3 { get => textBoxAddr3.Text; set => textBoxAddr3.Text = value; }
        public string Address4 { get => textBoxAddr4.Text; set => textBoxAddr4.Text = value; }
        public string Address5 { get => textBoxAddr5.Text; set => textBoxAddr5.Text = value; }
        public string Value1AllowedText { get => label_AllowedValue1.Text; set => label_AllowedValue1.Text = value; }
        public string Value2AllowedText { get => label_AllowedValue2.Text; set => label_AllowedValue2.Text = value; }
        public string Value3AllowedText { get => label_AllowedValue3.Text; set => label_AllowedValue3.Text = value; }
        public string Value4AllowedText { get => label_AllowedValue4.Text; set => label_AllowedValue4.Text = value; }
        public string Value5AllowedText { get => label_AllowedValue5.Text; set => label_AllowedValue5.Text = value; }
        /// <summary>
        /// NumericUpDown stores decimals, so the getters truncate toward zero. Setting Value
        /// outside Minimum..Maximum throws. For example, with the default 0..100, setting Value to
        /// 255 before raising Max to 255 fails, so set the bounds first.
        /// </summary>
        public int NumericUpDown1Min { get => (int)numericUpDownValue1.Minimum; set => numericUpDownValue1.Minimum = value; }
        public int NumericUpDown2Min { get => (int)numericUpDownValue2.Minimum; set => numericUpDownValue2.Minimum = value; }
        public int NumericUpDown3Min { get => (int)numericUpDownValue3.Minimum; set => numericUpDownValue3.Minimum = value; }
        public int NumericUpDown4Min { get => (int)numericUpDownValue4.Minimum; set => numericUpDownValue4.Minimum = value; }
        public int NumericUpDown5Min { get => (int)numericUpDownValue5.Minimum; set => numericUpDownValue5.Minimum = value; }
        public int NumericUpDown1Max { get => (int)numericUpDownValue1.Maximum; set => numericUpDownValue1.Maximum = value; }
        public int NumericUpDown2Max { get => (int)numericUpDownValue2.Maximum; set => numericUpDownValue2.Maximum = value; }
        public int NumericUpDown3Max { get => (int)numericUpDownValue3.Maximum; set => numericUpDownValue3.Maximum = value; }
        public int NumericUpDown4Max { get => (int)numericUpDownValue4.Maximum; set => numericUpDownValue4.Maximum = value; }
        public int NumericUpDown5Max { get => (int)numericUpDownValue5.Maximum; set => numericUpDownValue5.Maximum = value; }
        public int NumericUpDown1Value { get => (int)numericUpDownValue1.Value; set => numericUpDownValue1.Value = value; }
        public int NumericUpDown2Value { get => (int)numericUpDownValue2.Value; set => numericUpDownValue2.Value = value; }
        public int NumericUpDown3Value { get => (int)numericUpDownValue3.Value; set => numericUpDownValue3.Value = value; }
        public int NumericUpDown4Value { get => (int)numericUpDownValue4.Value; set => numericUpDownValue4.Value = value; }
        public int NumericUpDown5Value { get => (int)numericUpDownValue5.Value; set => numericUpDownValue5.Value = value; }
        /// <summary>
        /// All five value boxes start disabled in the designer, and only these setters enable them.
        /// </summary>
        public bool NumericUpDown1Enabled { get => numericUpDownValue1.Enabled; set => numericUpDownValue1.Enabled = value; }
        public bool NumericUpDown2Enabled { get => numericUpDownValue2.Enabled; set => numericUpDownValue2.Enabled = value; }
        public bool NumericUpDown3Enabled { get => numericUpDownValue3.Enabled; set => numericUpDownValue3.Enabled = value; }
        public bool NumericUpDown4Enabled { get => numericUpDownValue4.Enabled; set => numericUpDownValue4.Enabled = value; }
        public bool NumericUpDown5Enabled { get => numericUpDownValue5.Enabled; set => numericUpDownValue5.Enabled = value; }

        /// <summary>
        /// Keeps the erase button enabled exactly when the address text is non-empty. The box is
        /// read-only, so the text changes only through code.
        /// </summary>
        private void textBoxAddr1_TextChanged(object sender, EventArgs e)
        {
            if (textBoxAddr1.Text != String.Empty)
            {
                buton_erase1.Enabled = true;
            }
            else 
            {
                buton_erase1.Enabled = false;
            }
        }

        private void textBoxAddr2_TextChanged(object sender, EventArgs e)
        {
            if (textBoxAddr2.Text != String.Empty)
            {
                buton_erase2.Enabled = true;
            }
            else
            {
                buton_erase2.Enabled = false;
            }
        }

        private void textBoxAddr3_TextChanged(object sender, EventArgs e)
        {
            if (textBoxAddr3.Text != String.Empty)
            {
                buton_erase3.Enabled = true;
            }
            else
            {
                buton_erase3.Enabled = false;
            }
        }

        private void textBoxAddr4_TextChanged(object sender, EventArgs e)
        {
            if (textBoxAddr4.Text != String.Empty)
            {
                buton_erase4.Enabled = true;
            }
            else
            {
                buton_erase4.Enabled = false;
            }
        }

        private void textBoxAddr5_TextChanged(object sender, EventArgs e)
        {
            if (textBoxAddr5.Text != String.Empty)
            {
                buton_erase5.Enabled = true;
            }
            else
            {
                buton_erase5.Enabled = false;
            }
        }

        /// <summary>
        /// Clears the row locally, then tells the presenter to drop row 1's address, so the view is
        /// already empty when the presenter runs.
        /// </summary>
        private void buton_erase1_Click(object sender, EventArgs e)
        {
            textBoxAddr1.Text=String.Empty;
            buton_erase1.Enabled = false;
            m_Presenter.EraseGroupAddress(1);
        }

        /// <summary>
        /// Same as row 1 for row 2.
        /// </summary>
        private void buton_erase2_Click(object sender, EventArgs e)
        {
            textBoxAddr2.Text = String.Empty;
            buton_erase2.Enabled = false;
            m_Presenter.EraseGroupAddress(2);
        }

        /// <summary>
        /// Same as row 1 for row 3.
        /// </summary>
        private void buton_erase3_Click(object sender, EventArgs e)
        {
            textBoxAddr3.Text = String.Empty;
            buton_erase3.Enabled = false;
            m_Presenter.EraseGroupAddress(3);
        }

        /// <summary>
        /// Same as row 1 for row 4.
        /// </summary>
        private void buton_erase4_Click(object sender, EventArgs e)
        {
            textBoxAddr4.Text = String.Empty;
            buton_erase4.Enabled = false;
            m_Presenter.EraseGroupAddress(4);
        }

        /// <summary>
        /// Same as row 1 for row 5.
        /// </summary>
        private void buton_erase5_Click(object sender, EventArgs e)
        {
            textBoxAddr5.Text = String.Empty;
            buton_erase5.Enabled = false;
            m_Presenter.EraseGroupAddress(5);
        }

        /// <summary>
        /// Unhooks incEvent from both singletons only on explicit disposal. Without this, a later
        /// check or save would still call into this disposed control and its presenter.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_SaveEvent != null)
                    m_SaveEvent.SaveEvent -= incEvent;
                if (m_SaveEventSetup != null)
                    m_SaveEventSetup.SaveEvent -= incEvent;
            }
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Rows sit about 27 pixels apart, from y 40 to 148. The columns run left to right: address
        /// at x 6, erase button at 71, operator at 107, value at 167, hint label at 248 and email
        /// at 298. The address boxes are read-only and wired to Click and TextChanged. The erase
        /// buttons and value boxes start disabled, and the group box fills the control.
        /// </summary>
        private void InitializeComponent()
        {
            this.comboBoxEMailKnx1 = new ComboBox();
            this.comboBoxEMailKnx2 = new ComboBox();
            this.comboBoxEMailKnx3 = new ComboBox();
            this.comboBoxEMailKnx4 = new ComboBox();
            this.comboBoxEMailKnx5 = new ComboBox();
            this.textBoxAddr1 = new TextBox();
            this.textBoxAddr2 = new TextBox();
            this.textBoxAddr3 = new TextBox();
            this.textBoxAddr4 = new TextBox();
            this.labelKnxGrpAddrHeader = new Label();
            this.labelKnxValueHeader = new Label();
            this.labelKnxEmailHeader = new Label();
            this.textBoxAddr5 = new TextBox();
            this.comboBoxOperator1 = new ComboBox();
            this.comboBoxOperator2 = new ComboBox();
            this.comboBoxOperator3 = new ComboBox();
            this.comboBoxOperator4 = new ComboBox();
            this.comboBoxOperator5 = new ComboBox();
            this.labelKnxOperatorHeader = new Label();
            this.groupBoxKnxEvents = new GroupBox();
            this.numericUpDownValue5 = new NumericUpDown();
            this.numericUpDownValue4 = new NumericUpDown();
            this.numericUpDownValue3 = new NumericUpDown();
            this.numericUpDownValue2 = new NumericUpDown();
            this.numericUpDownValue1 = new NumericUpDown();
            this.label_AllowedValue5 = new Label();
            this.label_AllowedValue4 = new Label();
            this.label_AllowedValue3 = new Label();
            this.label_AllowedValue2 = new Label();
            this.label_AllowedValue1 = new Label();
            this.buton_erase1 = new Button();
            this.buton_erase2 = new Button();
            this.buton_erase3 = new Button();
            this.buton_erase4 = new Button();
            this.buton_erase5 = new Button();
            this.groupBoxKnxEvents.SuspendLayout();
            ((ISupportInitialize)(this.numericUpDownValue5)).BeginInit();
            ((ISupportInitialize)(this.numericUpDownValue4)).BeginInit();
            ((ISupportInitialize)(this.numericUpDownValue3)).BeginInit();
            ((ISupportInitialize)(this.numericUpDownValue2)).BeginInit();
            ((ISupportInitialize)(this.numericUpDownValue1)).BeginInit();
            this.SuspendLayout();
            // 
            // comboBoxEMailKnx1
            // 
            this.comboBoxEMailKnx1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.comboBoxEMailKnx1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxEMailKnx1.FormattingEnabled = true;
            this.comboBoxEMailKnx1.Location = new Point(298, 40);
            this.comboBoxEMailKnx1.Name = "comboBoxEMailKnx1";
            this.comboBoxEMailKnx1.Size = new Size(99, 21);
            this.comboBoxEMailKnx1.TabIndex = 9;
            // 
            // comboBoxEMailKnx2
            // 
            this.comboBoxEMailKnx2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.comboBoxEMailKnx2.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxEMailKnx2.FormattingEnabled = true;
            this.comboBoxEMailKnx2.Location = new Point(298, 67);
            this.comboBoxEMailKnx2.Name = "comboBoxEMailKnx2";
            this.comboBoxEMailKnx2.Size = new Size(99, 21);
            this.comboBoxEMailKnx2.TabIndex = 15;
            // 
            // comboBoxEMailKnx3
            // 
            this.comboBoxEMailKnx3.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.comboBoxEMailKnx3.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxEMailKnx3.FormattingEnabled = true;
            this.comboBoxEMailKnx3.Location = new Point(298, 94);
            this.comboBoxEMailKnx3.Name = "comboBoxEMailKnx3";
            this.comboBoxEMailKnx3.Size = new Size(99, 21);
            this.comboBoxEMailKnx3.TabIndex = 21;
            // 
            // comboBoxEMailKnx4
            // 
            this.comboBoxEMailKnx4.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.comboBoxEMailKnx4.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxEMailKnx4.FormattingEnabled = true;
            this.comboBoxEMailKnx4.Location = new Point(298, 121);
            this.comboBoxEMailKnx4.Name = "comboBoxEMailKnx4";
            this.comboBoxEMailKnx4.Size = new Size(99, 21);
            this.comboBoxEMailKnx4.TabIndex = 27;
            // 
            // comboBoxEMailKnx5
            // 
            this.comboBoxEMailKnx5.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.comboBoxEMailKnx5.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxEMailKnx5.FormattingEnabled = true;
            this.comboBoxEMailKnx5.Location = new Point(298, 148);
            this.comboBoxEMailKnx5.Name = "comboBoxEMailKnx5";
            this.comboBoxEMailKnx5.Size = new Size(99, 21);
            this.comboBoxEMailKnx5.TabIndex = 33;
            // 
            // textBoxAddr1
            // 
            this.textBoxAddr1.Location = new Point(6, 40);
            this.textBoxAddr1.Name = "textBoxAddr1";
            this.textBoxAddr1.ReadOnly = true;
            this.textBoxAddr1.Size = new Size(59, 20);
            this.textBoxAddr1.TabIndex = 4;
            this.textBoxAddr1.Click += new EventHandler(this.textBoxAddr1_Click);
            this.textBoxAddr1.TextChanged += new EventHandler(this.textBoxAddr1_TextChanged);
            // 
            // textBoxAddr2
            // 
            this.textBoxAddr2.Location = new Point(6, 67);
            this.textBoxAddr2.Name = "textBoxAddr2";
            this.textBoxAddr2.ReadOnly = true;
            this.textBoxAddr2.Size = new Size(59, 20);
            this.textBoxAddr2.TabIndex = 10;
            this.textBoxAddr2.Click += new EventHandler(this.textBoxAddr2_Click);
            this.textBoxAddr2.TextChanged += new EventHandler(this.textBoxAddr2_TextChanged);
            // 
            // textBoxAddr3
            // 
            this.textBoxAddr3.Location = new Point(6, 94);
            this.textBoxAddr3.Name = "textBoxAddr3";
            this.textBoxAddr3.ReadOnly = true;
            this.textBoxAddr3.Size = new Size(59, 20);
            this.textBoxAddr3.TabIndex = 16;
            this.textBoxAddr3.Click += new EventHandler(this.textBoxAddr3_Click);
            this.textBoxAddr3.TextChanged += new EventHandler(this.textBoxAddr3_TextChanged);
            // 
            // textBoxAddr4
            // 
            this.textBoxAddr4.Location = new Point(6, 120);
            this.textBoxAddr4.Name = "textBoxAddr4";
            this.textBoxAddr4.ReadOnly = true;
            this.textBoxAddr4.Size = new Size(59, 20);
            this.textBoxAddr4.TabIndex = 22;
            this.textBoxAddr4.Click += new EventHandler(this.textBoxAddr4_Click);
            this.textBoxAddr4.TextChanged += new EventHandler(this.textBoxAddr4_TextChanged);
            // 
            // labelKnxGrpAddrHeader
            // 
            this.labelKnxGrpAddrHeader.AutoSize = true;
            this.labelKnxGrpAddrHeader.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelKnxGrpAddrHeader.Location = new Point(6, 24);
            this.labelKnxGrpAddrHeader.Name = "labelKnxGrpAddrHeader";
            this.labelKnxGrpAddrHeader.Size = new Size(142, 13);
            this.labelKnxGrpAddrHeader.TabIndex = 0;
            this.labelKnxGrpAddrHeader.Text = "labelKnxGrpAddrHeader";
            // 
            // labelKnxValueHeader
            // 
            this.labelKnxValueHeader.AutoSize = true;
            this.labelKnxValueHeader.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelKnxValueHeader.Location = new Point(164, 24);
            this.labelKnxValueHeader.Name = "labelKnxValueHeader";
            this.labelKnxValueHeader.Size = new Size(128, 13);
            this.labelKnxValueHeader.TabIndex = 1;
            this.labelKnxValueHeader.Text = "labelKnxValueHeader";
            // 
            // labelKnxEmailHeader
            // 
            this.labelKnxEmailHeader.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.labelKnxEmailHeader.AutoSize = true;
            this.labelKnxEmailHeader.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelKnxEmailHeader.Location = new Point(295, 24);
            this.labelKnxEmailHeader.Name = "labelKnxEmailHeader";
            this.labelKnxEmailHeader.Size = new Size(126, 13);
            this.labelKnxEmailHeader.TabIndex = 3;
            this.labelKnxEmailHeader.Text = "labelKnxEmailHeader";
            // 
            // textBoxAddr5
            // 
            this.textBoxAddr5.Location = new Point(6, 148);
            this.textBoxAddr5.Name = "textBoxAddr5";
            this.textBoxAddr5.ReadOnly = true;
            this.textBoxAddr5.Size = new Size(59, 20);
            this.textBoxAddr5.TabIndex = 28;
            this.textBoxAddr5.Click += new EventHandler(this.textBoxAddr5_Click);
            this.textBoxAddr5.TextChanged += new EventHandler(this.textBoxAddr5_TextChanged);
            // 
            // comboBoxOperator1
            // 
            this.comboBoxOperator1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxOperator1.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxOperator1.FormattingEnabled = true;
            this.comboBoxOperator1.Location = new Point(107, 38);
            this.comboBoxOperator1.Name = "comboBoxOperator1";
            this.comboBoxOperator1.Size = new Size(52, 24);
            this.comboBoxOperator1.TabIndex = 8;
            // 
            // comboBoxOperator2
            // 
            this.comboBoxOperator2.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxOperator2.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxOperator2.FormattingEnabled = true;
            this.comboBoxOperator2.Location = new Point(107, 65);
            this.comboBoxOperator2.Name = "comboBoxOperator2";
            this.comboBoxOperator2.Size = new Size(52, 24);
            this.comboBoxOperator2.TabIndex = 14;
            // 
            // comboBoxOperator3
            // 
            this.comboBoxOperator3.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxOperator3.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxOperator3.FormattingEnabled = true;
            this.comboBoxOperator3.Location = new Point(107, 92);
            this.comboBoxOperator3.Name = "comboBoxOperator3";
            this.comboBoxOperator3.Size = new Size(52, 24);
            this.comboBoxOperator3.TabIndex = 20;
            // 
            // comboBoxOperator4
            // 
            this.comboBoxOperator4.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxOperator4.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxOperator4.FormattingEnabled = true;
            this.comboBoxOperator4.Location = new Point(107, 119);
            this.comboBoxOperator4.Name = "comboBoxOperator4";
            this.comboBoxOperator4.Size = new Size(52, 24);
            this.comboBoxOperator4.TabIndex = 26;
            // 
            // comboBoxOperator5
            // 
            this.comboBoxOperator5.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxOperator5.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxOperator5.FormattingEnabled = true;
            this.comboBoxOperator5.Location = new Point(107, 146);
            this.comboBoxOperator5.Name = "comboBoxOperator5";
            this.comboBoxOperator5.Size = new Size(52, 24);
            this.comboBoxOperator5.TabIndex = 32;
            // 
            // labelKnxOperatorHeader
            // 
            this.labelKnxOperatorHeader.AutoSize = true;
            this.labelKnxOperatorHeader.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelKnxOperatorHeader.Location = new Point(104, 24);
            this.labelKnxOperatorHeader.Name = "labelKnxOperatorHeader";
            this.labelKnxOperatorHeader.Size = new Size(145, 13);
            this.labelKnxOperatorHeader.TabIndex = 2;
            this.labelKnxOperatorHeader.Text = "labelKnxOperatorHeader";
            // 
            // groupBoxKnxEvents
            // 
            this.groupBoxKnxEvents.Controls.Add(this.buton_erase5);
            this.groupBoxKnxEvents.Controls.Add(this.buton_erase4);
            this.groupBoxKnxEvents.Controls.Add(this.buton_erase3);
            this.groupBoxKnxEvents.Controls.Add(this.buton_erase2);
            this.groupBoxKnxEvents.Controls.Add(this.buton_erase1);
            this.groupBoxKnxEvents.Controls.Add(this.numericUpDownValue5);
            this.groupBoxKnxEvents.Controls.Add(this.numericUpDownValue4);
            this.groupBoxKnxEvents.Controls.Add(this.numericUpDownValue3);
            this.groupBoxKnxEvents.Controls.Add(this.numericUpDownValue2);
            this.groupBoxKnxEvents.Controls.Add(this.numericUpDownValue1);
            this.groupBoxKnxEvents.Controls.Add(this.label_AllowedValue5);
            this.groupBoxKnxEvents.Controls.Add(this.label_AllowedValue4);
            this.groupBoxKnxEvents.Controls.Add(this.label_AllowedValue3);
            this.groupBoxKnxEvents.Controls.Add(this.label_AllowedValue2);
            this.groupBoxKnxEvents.Controls.Add(this.label_AllowedValue1);
            this.groupBoxKnxEvents.Controls.Add(this.labelKnxOperatorHeader);
            this.groupBoxKnxEvents.Controls.Add(this.comboBoxOperator5);
            this.groupBoxKnxEvents.Controls.Add(this.comboBoxOperator4);
            this.groupBoxKnxEvents.Controls.Add(this.comboBoxOperator3);
            this.groupBoxKnxEvents.Controls.Add(this.comboBoxOperator2);
            this.groupBoxKnxEvents.Controls.Add(this.comboBoxOperator1);
            this.groupBoxKnxEvents.Controls.Add(this.textBoxAddr5);
            this.groupBoxKnxEvents.Controls.Add(this.labelKnxEmailHeader);
            this.groupBoxKnxEvents.Controls.Add(this.labelKnxValueHeader);
            this.groupBoxKnxEvents.Controls.Add(this.labelKnxGrpAddrHeader);
            this.groupBoxKnxEvents.Controls.Add(this.textBoxAddr4);
            this.groupBoxKnxEvents.Controls.Add(this.textBoxAddr3);
            this.groupBoxKnxEvents.Controls.Add(this.textBoxAddr2);
            this.groupBoxKnxEvents.Controls.Add(this.textBoxAddr1);
            this.groupBoxKnxEvents.Controls.Add(this.comboBoxEMailKnx5);
            this.groupBoxKnxEvents.Controls.Add(this.comboBoxEMailKnx4);
            this.groupBoxKnxEvents.Controls.Add(this.comboBoxEMailKnx3);
            this.groupBoxKnxEvents.Controls.Add(this.comboBoxEMailKnx2);
            this.groupBoxKnxEvents.Controls.Add(this.comboBoxEMailKnx1);
            this.groupBoxKnxEvents.Dock = DockStyle.Fill;
            this.groupBoxKnxEvents.Location = new Point(0, 0);
            this.groupBoxKnxEvents.Name = "groupBoxKnxEvents";
            this.groupBoxKnxEvents.Size = new Size(415, 179);
            this.groupBoxKnxEvents.TabIndex = 7;
            this.groupBoxKnxEvents.TabStop = false;
            this.groupBoxKnxEvents.Text = "groupBoxKnxEvents";
            // 
            // numericUpDownValue5
            // 
            this.numericUpDownValue5.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.numericUpDownValue5.Enabled = false;
            this.numericUpDownValue5.Location = new Point(167, 148);
            this.numericUpDownValue5.Name = "numericUpDownValue5";
            this.numericUpDownValue5.Size = new Size(75, 20);
            this.numericUpDownValue5.TabIndex = 43;
            // 
            // numericUpDownValue4
            // 
            this.numericUpDownValue4.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.numericUpDownValue4.Enabled = false;
            this.numericUpDownValue4.Location = new Point(167, 121);
            this.numericUpDownValue4.Name = "numericUpDownValue4";
            this.numericUpDownValue4.Size = new Size(75, 20);
            this.numericUpDownValue4.TabIndex = 42;
            // 
            // numericUpDownValue3
            // 
            this.numericUpDownValue3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.numericUpDownValue3.Enabled = false;
            this.numericUpDownValue3.Location = new Point(167, 94);
            this.numericUpDownValue3.Name = "numericUpDownValue3";
            this.numericUpDownValue3.Size = new Size(75, 20);
            this.numericUpDownValue3.TabIndex = 41;
            // 
            // numericUpDownValue2
            // 
            this.numericUpDownValue2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.numericUpDownValue2.Enabled = false;
            this.numericUpDownValue2.Location = new Point(167, 68);
            this.numericUpDownValue2.Name = "numericUpDownValue2";
            this.numericUpDownValue2.Size = new Size(75, 20);
            this.numericUpDownValue2.TabIndex = 40;
            // 
            // numericUpDownValue1
            // 
            this.numericUpDownValue1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.numericUpDownValue1.Enabled = false;
            this.numericUpDownValue1.Location = new Point(167, 40);
            this.numericUpDownValue1.Name = "numericUpDownValue1";
            this.numericUpDownValue1.Size = new Size(75, 20);
            this.numericUpDownValue1.TabIndex = 39;
            // 
            // label_AllowedValue5
            // 
            this.label_AllowedValue5.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label_AllowedValue5.AutoSize = true;
            this.label_AllowedValue5.Location = new Point(248, 151);
            this.label_AllowedValue5.Name = "label_AllowedValue5";
            this.label_AllowedValue5.Size = new Size(0, 13);
            this.label_AllowedValue5.TabIndex = 38;
            // 
            // label_AllowedValue4
            // 
            this.label_AllowedValue4.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label_AllowedValue4.AutoSize = true;
            this.label_AllowedValue4.Location = new Point(248, 124);
            this.label_AllowedValue4.Name = "label_AllowedValue4";
            this.label_AllowedValue4.Size = new Size(0, 13);
            this.label_AllowedValue4.TabIndex = 37;
            // 
            // label_AllowedValue3
            // 
            this.label_AllowedValue3.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label_AllowedValue3.AutoSize = true;
            this.label_AllowedValue3.Location = new Point(248, 97);
            this.label_AllowedValue3.Name = "label_AllowedValue3";
            this.label_AllowedValue3.Size = new Size(0, 13);
            this.label_AllowedValue3.TabIndex = 36;
            // 
            // label_AllowedValue2
            // 
            this.label_AllowedValue2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label_AllowedValue2.AutoSize = true;
            this.label_AllowedValue2.Location = new Point(248, 70);
            this.label_AllowedValue2.Name = "label_AllowedValue2";
            this.label_AllowedValue2.Size = new Size(0, 13);
            this.label_AllowedValue2.TabIndex = 35;
            // 
            // label_AllowedValue1
            // 
            this.label_AllowedValue1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label_AllowedValue1.AutoSize = true;
            this.label_AllowedValue1.Location = new Point(248, 43);
            this.label_AllowedValue1.Name = "label_AllowedValue1";
            this.label_AllowedValue1.Size = new Size(0, 13);
            this.label_AllowedValue1.TabIndex = 34;
            // 
            // buton_erase1
            // 
            this.buton_erase1.Enabled = false;
            this.buton_erase1.Location = new Point(71, 38);
            this.buton_erase1.Name = "buton_erase1";
            this.buton_erase1.Size = new Size(25, 24);
            this.buton_erase1.TabIndex = 44;
            this.buton_erase1.Text = "X";
            this.buton_erase1.UseVisualStyleBackColor = true;
            this.buton_erase1.Click += new EventHandler(this.buton_erase1_Click);
            // 
            // buton_erase2
            // 
            this.buton_erase2.Enabled = false;
            this.buton_erase2.Location = new Point(71, 65);
            this.buton_erase2.Name = "buton_erase2";
            this.buton_erase2.Size = new Size(25, 24);
            this.buton_erase2.TabIndex = 45;
            this.buton_erase2.Text = "X";
            this.buton_erase2.UseVisualStyleBackColor = true;
            this.buton_erase2.Click += new EventHandler(this.buton_erase2_Click);
            // 
            // buton_erase3
            // 
            this.buton_erase3.Enabled = false;
            this.buton_erase3.Location = new Point(71, 92);
            this.buton_erase3.Name = "buton_erase3";
            this.buton_erase3.Size = new Size(25, 24);
            this.buton_erase3.TabIndex = 46;
            this.buton_erase3.Text = "X";
            this.buton_erase3.UseVisualStyleBackColor = true;
            this.buton_erase3.Click += new EventHandler(this.buton_erase3_Click);
            // 
            // buton_erase4
            // 
            this.buton_erase4.Enabled = false;
            this.buton_erase4.Location = new Point(71, 119);
            this.buton_erase4.Name = "buton_erase4";
            this.buton_erase4.Size = new Size(25, 24);
            this.buton_erase4.TabIndex = 47;
            this.buton_erase4.Text = "X";
            this.buton_erase4.UseVisualStyleBackColor = true;
            this.buton_erase4.Click += new EventHandler(this.buton_erase4_Click);
            // 
            // buton_erase5
            // 
            this.buton_erase5.Enabled = false;
            this.buton_erase5.Location = new Point(71, 146);
            this.buton_erase5.Name = "buton_erase5";
            this.buton_erase5.Size = new Size(25, 24);
            this.buton_erase5.TabIndex = 48;
            this.buton_erase5.Text = "X";
            this.buton_erase5.UseVisualStyleBackColor = true;
            this.buton_erase5.Click += new EventHandler(this.buton_erase5_Click);
            // 
            // EmailMaster
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxKnxEvents);
            this.MinimumSize = new Size(415, 179);
            this.Name = "EmailMaster";
            this.Size = new Size(415, 179);
            this.groupBoxKnxEvents.ResumeLayout(false);
            this.groupBoxKnxEvents.PerformLayout();
            ((ISupportInitialize)(this.numericUpDownValue5)).EndInit();
            ((ISupportInitialize)(this.numericUpDownValue4)).EndInit();
            ((ISupportInitialize)(this.numericUpDownValue3)).EndInit();
            ((ISupportInitialize)(this.numericUpDownValue2)).EndInit();
            ((ISupportInitialize)(this.numericUpDownValue1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
