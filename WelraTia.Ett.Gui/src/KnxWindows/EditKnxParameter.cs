/*
 * A panel that edits a physical address made of three numbers (area, line and device) together
 * with a telegram rate picked from a fixed list. It exposes these values as int properties through
 * IEditKnxParameter to an EditKnxParameterPresenter that it creates itself. The write-only maximum
 * properties set the upper bound of each number box. OK or Return calls the presenter's Confirm,
 * Cancel or Escape closes the hosting form, and ShowNotification shows a message box.
 */
using System;
using System.Windows.Forms;
using ZALNOVIO.ALBEZO.Language;
using WelraTia.Ett.Logic.GuiInterfaces;
using WelraTia.Ett.Logic.Presenter;

namespace WelraTia.Ett.Gui.KnxWindows
{
    /// <summary>
    /// Gui panel to assign knx hardware device.
    /// </summary>
    public class EditKnxParameter : UserControl, IEditKnxParameter
    {
        #region member variables
        /// <summary>
        /// Presenter component of this control.
        /// </summary>
        private EditKnxParameterPresenter m_Presenter;
        private GroupBox groupBox_PhysicalAddress;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The designer sets the device box to a maximum of 2048, while the line and area boxes
        /// keep the NumericUpDown default range of 0 to 100.
        /// </summary>
        private NumericUpDown numericUpDown_Device;
        private NumericUpDown numericUpDown_Line;
        private NumericUpDown numericUpDown_Area;
        private Button button_Ok;
        private Button button_Cancel;
        private Label label_Device;
        private Label label_Line;
        private Label label_Area;
        private GroupBox groupBox_TelegramMargin;
        private Label label_Telegrams;
        /// <summary>
        /// A drop-down list holding the fixed strings "0", "50", "100", "200" and "300", so no
        /// other value can be typed in.
        /// </summary>
        private ComboBox comboBox_Telegram;
        private Label label_Informationstext;
        #endregion


        /// <summary>
        /// Area
        /// </summary>
        public int Area
        {
            // The decimal value is truncated to int. NumericUpDown keeps Value between Minimum and
            // Maximum.
            get { return (int)(numericUpDown_Area.Value); }
            // NumericUpDown throws ArgumentOutOfRangeException for a value outside Minimum to
            // Maximum, so the matching maximum must be raised first, for example AreaMaxVal before
            // setting Area to 120.
            set { numericUpDown_Area.Value = value; }
        }

        /// <summary>
        /// Line
        /// </summary>
        public int Line
        {
            get { return (int)(numericUpDown_Line.Value); }
            set { numericUpDown_Line.Value = value; }
        }

        /// <summary>
        /// Device
        /// </summary>
        public int Device
        {
            get { return (int)(numericUpDown_Device.Value); }
            set { numericUpDown_Device.Value = value; }
        }

        /// <summary>
        /// Telegram rate
        /// </summary>
        public int TelegramRate
        {
            get
            {
                int telegramRate = -1;
                // The selected string is parsed, so "200" gives 200. With no selection the item is
                // null, TryParse fails and sets the result to 0, which is the same as choosing
                // "0".
                int.TryParse((string)comboBox_Telegram.SelectedItem, out telegramRate);
                return telegramRate;
            }
            set
            {
                // Matches by string, so only 0, 50, 100, 200 and 300 correspond to a list item.
                comboBox_Telegram.SelectedItem = value.ToString();
            }

        }

        /// <summary>
        /// the area maximum val
        /// </summary>
        public int AreaMaxVal
        {
            // Lowering the maximum below the current value makes NumericUpDown pull the value down
            // to the new maximum.
            set { numericUpDown_Area.Maximum = value; }
        }

        /// <summary>
        /// the line maximum val
        /// </summary>
        public int LineMaxVal
        {
            set { numericUpDown_Line.Maximum = value; }
        }

        /// <summary>
        /// the device maximum val
        /// </summary>
        public int DeviceMaxVal
        {
            set { numericUpDown_Device.Maximum = value; }
        }


        /// <summary>
        /// Standard constructor. Panel is build with the Windows-Forms-Designer
        /// </summary>
        public EditKnxParameter()
        {
            // needed by Windows-Forms.
            InitializeComponent();
            // Controls must exist before translation, and the presenter is created last so the
            // view is complete when the presenter gets it.
            Translate();

            //Create presenter part of this control
            m_Presenter = new EditKnxParameterPresenter(this);
        }


        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Show notification dialog.
        /// </summary>
        /// <param name="p">Message to display.</param>
        public void ShowNotification(string p)
        {
            // The same text is used for both the message and the caption.
            MessageBox.Show(p, p, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Close this window.
        /// </summary>
        public void CloseWindow()
        {
            ((Form)TopLevelControl).Close();
        }

        /// <summary>
        /// Called when key is pressed.
        /// </summary>
        /// <param name="msg">not used</param>
        /// <param name="keyData">Send command.</param>
        /// <returns>Did command execute?</returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Return acts like OK and Escape like Cancel. Returning true stops the key from
            // reaching the focused control.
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
                // Any other key is reported as not handled here.
                return false;
            }


            return true;
        }

        /// <summary>
        /// Translates the controls on form
        /// </summary>
        private void Translate()
        {
            ETTTranslator.Instance.TranslateUserControl(ETTTranslator.NameSpace(System.Reflection.MethodInfo.GetCurrentMethod()), this);
        }

        /// <summary>
        /// Called when cancle button is clicked.
        /// </summary>
        /// <param name="sender">Not used.</param>
        /// <param name="e">Not used.</param>
        private void Cancle_button_Click(object sender, EventArgs e)
        {
            // Closes the hosting form without calling the presenter.
            this.CloseWindow();
        }

        /// <summary>
        /// Called when ok button is clicked.
        /// </summary>
        /// <param name="sender">Not used.</param>
        /// <param name="e">Not used.</param>
        private void ok_button_Click(object sender, EventArgs e)
        {
            // Validation and saving are left to the presenter's Confirm; this handler does not
            // close the window.
            this.m_Presenter.Confirm();
        }

        private void comboBox_Telegram_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Die Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox_PhysicalAddress = new System.Windows.Forms.GroupBox();
            this.label_Device = new System.Windows.Forms.Label();
            this.label_Line = new System.Windows.Forms.Label();
            this.label_Area = new System.Windows.Forms.Label();
            this.numericUpDown_Device = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_Line = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_Area = new System.Windows.Forms.NumericUpDown();
            this.button_Ok = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.groupBox_TelegramMargin = new System.Windows.Forms.GroupBox();
            this.label_Informationstext = new System.Windows.Forms.Label();
            this.comboBox_Telegram = new System.Windows.Forms.ComboBox();
            this.label_Telegrams = new System.Windows.Forms.Label();
            this.groupBox_PhysicalAddress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Device)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Line)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Area)).BeginInit();
            this.groupBox_TelegramMargin.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_PhysicalAddress
            // 
            this.groupBox_PhysicalAddress.Controls.Add(this.label_Device);
            this.groupBox_PhysicalAddress.Controls.Add(this.label_Line);
            this.groupBox_PhysicalAddress.Controls.Add(this.label_Area);
            this.groupBox_PhysicalAddress.Controls.Add(this.numericUpDown_Device);
            this.groupBox_PhysicalAddress.Controls.Add(this.numericUpDown_Line);
            this.groupBox_PhysicalAddress.Controls.Add(this.numericUpDown_Area);
            this.groupBox_PhysicalAddress.Location = new System.Drawing.Point(10, 10);
            this.groupBox_PhysicalAddress.Margin = new System.Windows.Forms.Padding(10, 10, 10, 5);
            this.groupBox_PhysicalAddress.Name = "groupBox_PhysicalAddress";
            this.groupBox_PhysicalAddress.Size = new System.Drawing.Size(284, 68);
            this.groupBox_PhysicalAddress.TabIndex = 0;
            this.groupBox_PhysicalAddress.TabStop = false;
            this.groupBox_PhysicalAddress.Text = "groupBox_PhysicalAddress";
            // 
            // label_Device
            // 
            this.label_Device.AutoSize = true;
            this.label_Device.Location = new System.Drawing.Point(158, 19);
            this.label_Device.Margin = new System.Windows.Forms.Padding(3);
            this.label_Device.Name = "label_Device";
            this.label_Device.Size = new System.Drawing.Size(69, 13);
            this.label_Device.TabIndex = 29;
            this.label_Device.Text = "label_Device";
            // 
            // label_Line
            // 
            this.label_Line.AutoSize = true;
            this.label_Line.Location = new System.Drawing.Point(82, 19);
            this.label_Line.Margin = new System.Windows.Forms.Padding(3);
            this.label_Line.Name = "label_Line";
            this.label_Line.Size = new System.Drawing.Size(55, 13);
            this.label_Line.TabIndex = 28;
            this.label_Line.Text = "label_Line";
            // 
            // label_Area
            // 
            this.label_Area.AutoSize = true;
            this.label_Area.Location = new System.Drawing.Point(6, 19);
            this.label_Area.Margin = new System.Windows.Forms.Padding(3);
            this.label_Area.Name = "label_Area";
            this.label_Area.Size = new System.Drawing.Size(57, 13);
            this.label_Area.TabIndex = 27;
            this.label_Area.Text = "label_Area";
            // 
            // numericUpDown_Device
            // 
            this.numericUpDown_Device.Location = new System.Drawing.Point(158, 38);
            this.numericUpDown_Device.Maximum = new decimal(new int[] {
            2048,
            0,
            0,
            0});
            this.numericUpDown_Device.Name = "numericUpDown_Device";
            this.numericUpDown_Device.Size = new System.Drawing.Size(70, 20);
            this.numericUpDown_Device.TabIndex = 26;
            // 
            // numericUpDown_Line
            // 
            this.numericUpDown_Line.Location = new System.Drawing.Point(82, 38);
            this.numericUpDown_Line.Name = "numericUpDown_Line";
            this.numericUpDown_Line.Size = new System.Drawing.Size(70, 20);
            this.numericUpDown_Line.TabIndex = 25;
            // 
            // numericUpDown_Area
            // 
            this.numericUpDown_Area.Location = new System.Drawing.Point(6, 38);
            this.numericUpDown_Area.Name = "numericUpDown_Area";
            this.numericUpDown_Area.Size = new System.Drawing.Size(70, 20);
            this.numericUpDown_Area.TabIndex = 24;
            // 
            // button_Ok
            // 
            this.button_Ok.Location = new System.Drawing.Point(138, 141);
            this.button_Ok.Name = "button_Ok";
            this.button_Ok.Size = new System.Drawing.Size(75, 23);
            this.button_Ok.TabIndex = 2;
            this.button_Ok.Text = "button_Ok";
            this.button_Ok.UseVisualStyleBackColor = true;
            this.button_Ok.Click += new System.EventHandler(this.ok_button_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Location = new System.Drawing.Point(219, 141);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 3;
            this.button_Cancel.Text = "button_Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.Cancle_button_Click);
            // 
            // groupBox_TelegramMargin
            // 
            this.groupBox_TelegramMargin.Controls.Add(this.label_Informationstext);
            this.groupBox_TelegramMargin.Controls.Add(this.comboBox_Telegram);
            this.groupBox_TelegramMargin.Controls.Add(this.label_Telegrams);
            this.groupBox_TelegramMargin.Location = new System.Drawing.Point(10, 86);
            this.groupBox_TelegramMargin.Name = "groupBox_TelegramMargin";
            this.groupBox_TelegramMargin.Size = new System.Drawing.Size(284, 49);
            this.groupBox_TelegramMargin.TabIndex = 1;
            this.groupBox_TelegramMargin.TabStop = false;
            this.groupBox_TelegramMargin.Text = "groupBox_TelegramMargin";
            // 
            // label_Informationstext
            // 
            this.label_Informationstext.AutoSize = true;
            this.label_Informationstext.Location = new System.Drawing.Point(131, 19);
            this.label_Informationstext.Name = "label_Informationstext";
            this.label_Informationstext.Size = new System.Drawing.Size(109, 13);
            this.label_Informationstext.TabIndex = 31;
            this.label_Informationstext.Text = "label_Informationstext";
            // 
            // comboBox_Telegram
            // 
            this.comboBox_Telegram.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Telegram.FormattingEnabled = true;
            this.comboBox_Telegram.Items.AddRange(new object[] {
            "0",
            "50",
            "100",
            "200",
            "300"});
            this.comboBox_Telegram.Location = new System.Drawing.Point(52, 16);
            this.comboBox_Telegram.Name = "comboBox_Telegram";
            this.comboBox_Telegram.Size = new System.Drawing.Size(73, 21);
            this.comboBox_Telegram.TabIndex = 29;
            this.comboBox_Telegram.SelectedIndexChanged += new System.EventHandler(this.comboBox_Telegram_SelectedIndexChanged);
            // 
            // label_Telegrams
            // 
            this.label_Telegrams.AutoSize = true;
            this.label_Telegrams.Location = new System.Drawing.Point(6, 19);
            this.label_Telegrams.Margin = new System.Windows.Forms.Padding(3);
            this.label_Telegrams.Name = "label_Telegrams";
            this.label_Telegrams.Size = new System.Drawing.Size(84, 13);
            this.label_Telegrams.TabIndex = 27;
            this.label_Telegrams.Text = "label_Telegrams";
            // 
            // EditKnxParameter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox_TelegramMargin);
            this.Controls.Add(this.groupBox_PhysicalAddress);
            this.Controls.Add(this.button_Ok);
            this.Controls.Add(this.button_Cancel);
            this.Name = "EditKnxParameter";
            this.Size = new System.Drawing.Size(306, 173);
            this.groupBox_PhysicalAddress.ResumeLayout(false);
            this.groupBox_PhysicalAddress.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Device)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Line)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Area)).EndInit();
            this.groupBox_TelegramMargin.ResumeLayout(false);
            this.groupBox_TelegramMargin.PerformLayout();
            this.ResumeLayout(false);

        }


        #endregion


    }
}
