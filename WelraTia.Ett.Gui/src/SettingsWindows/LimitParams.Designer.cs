namespace WelraTia.Ett.Gui.SettingsWindows
{
    partial class LimitParams
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.comboBoxLimitFunction = new System.Windows.Forms.ComboBox();
            this.labelPowerUpDelay = new System.Windows.Forms.Label();
            this.numericUpDownPowerUpDelay = new System.Windows.Forms.NumericUpDown();
            this.labelPowerDownDelay = new System.Windows.Forms.Label();
            this.numericUpDownPowerDownDelay = new System.Windows.Forms.NumericUpDown();
            this.labelSendLimitOnChange = new System.Windows.Forms.Label();
            this.labelCyclicSending = new System.Windows.Forms.Label();
            this.numericUpDownCyclicSending = new System.Windows.Forms.NumericUpDown();
            this.comboBoxExtLimitGuidlineOrTeachIn = new System.Windows.Forms.ComboBox();
            this.labelExtLimitGuidlineOrTeachIn = new System.Windows.Forms.Label();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_Ok = new System.Windows.Forms.Button();
            this.groupBox_Delay = new System.Windows.Forms.GroupBox();
            this.groupBox_Sending = new System.Windows.Forms.GroupBox();
            this.checkBox_SendLimitOnChange = new System.Windows.Forms.CheckBox();
            this.groupBox_ExtLimitGuidline = new System.Windows.Forms.GroupBox();
            this.groupBox_LimitFunction = new System.Windows.Forms.GroupBox();
            this.labelHysteresisValue = new System.Windows.Forms.Label();
            this.numericUpDownHysteresisValue = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownLimitValue = new System.Windows.Forms.NumericUpDown();
            this.labelLimitValue = new System.Windows.Forms.Label();
            this.groupBox_Settings = new System.Windows.Forms.GroupBox();
            this.label_DmxChannel = new System.Windows.Forms.Label();
            this.numericUpDown_DmxChannel = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPowerUpDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPowerDownDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCyclicSending)).BeginInit();
            this.groupBox_Delay.SuspendLayout();
            this.groupBox_Sending.SuspendLayout();
            this.groupBox_ExtLimitGuidline.SuspendLayout();
            this.groupBox_LimitFunction.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHysteresisValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLimitValue)).BeginInit();
            this.groupBox_Settings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DmxChannel)).BeginInit();
            this.SuspendLayout();
            // 
            // comboBoxLimitFunction
            // 
            this.comboBoxLimitFunction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxLimitFunction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLimitFunction.FormattingEnabled = true;
            this.comboBoxLimitFunction.Location = new System.Drawing.Point(9, 19);
            this.comboBoxLimitFunction.Name = "comboBoxLimitFunction";
            this.comboBoxLimitFunction.Size = new System.Drawing.Size(383, 21);
            this.comboBoxLimitFunction.TabIndex = 24;
            // 
            // labelPowerUpDelay
            // 
            this.labelPowerUpDelay.AutoSize = true;
            this.labelPowerUpDelay.Location = new System.Drawing.Point(6, 21);
            this.labelPowerUpDelay.Name = "labelPowerUpDelay";
            this.labelPowerUpDelay.Size = new System.Drawing.Size(100, 13);
            this.labelPowerUpDelay.TabIndex = 26;
            this.labelPowerUpDelay.Text = "labelPowerUpDelay";
            // 
            // numericUpDownPowerUpDelay
            // 
            this.numericUpDownPowerUpDelay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDownPowerUpDelay.Location = new System.Drawing.Point(272, 19);
            this.numericUpDownPowerUpDelay.Maximum = new decimal(new int[] {
            512,
            0,
            0,
            0});
            this.numericUpDownPowerUpDelay.Name = "numericUpDownPowerUpDelay";
            this.numericUpDownPowerUpDelay.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownPowerUpDelay.TabIndex = 25;
            this.numericUpDownPowerUpDelay.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // labelPowerDownDelay
            // 
            this.labelPowerDownDelay.AutoSize = true;
            this.labelPowerDownDelay.Location = new System.Drawing.Point(6, 47);
            this.labelPowerDownDelay.Name = "labelPowerDownDelay";
            this.labelPowerDownDelay.Size = new System.Drawing.Size(114, 13);
            this.labelPowerDownDelay.TabIndex = 28;
            this.labelPowerDownDelay.Text = "labelPowerDownDelay";
            // 
            // numericUpDownPowerDownDelay
            // 
            this.numericUpDownPowerDownDelay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDownPowerDownDelay.Location = new System.Drawing.Point(272, 45);
            this.numericUpDownPowerDownDelay.Maximum = new decimal(new int[] {
            512,
            0,
            0,
            0});
            this.numericUpDownPowerDownDelay.Name = "numericUpDownPowerDownDelay";
            this.numericUpDownPowerDownDelay.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownPowerDownDelay.TabIndex = 27;
            this.numericUpDownPowerDownDelay.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // labelSendLimitOnChange
            // 
            this.labelSendLimitOnChange.AutoSize = true;
            this.labelSendLimitOnChange.Location = new System.Drawing.Point(6, 46);
            this.labelSendLimitOnChange.Name = "labelSendLimitOnChange";
            this.labelSendLimitOnChange.Size = new System.Drawing.Size(126, 13);
            this.labelSendLimitOnChange.TabIndex = 33;
            this.labelSendLimitOnChange.Text = "labelSendLimitOnChange";
            // 
            // labelCyclicSending
            // 
            this.labelCyclicSending.AutoSize = true;
            this.labelCyclicSending.Location = new System.Drawing.Point(6, 21);
            this.labelCyclicSending.Name = "labelCyclicSending";
            this.labelCyclicSending.Size = new System.Drawing.Size(96, 13);
            this.labelCyclicSending.TabIndex = 36;
            this.labelCyclicSending.Text = "labelCyclicSending";
            // 
            // numericUpDownCyclicSending
            // 
            this.numericUpDownCyclicSending.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDownCyclicSending.Location = new System.Drawing.Point(272, 19);
            this.numericUpDownCyclicSending.Maximum = new decimal(new int[] {
            512,
            0,
            0,
            0});
            this.numericUpDownCyclicSending.Name = "numericUpDownCyclicSending";
            this.numericUpDownCyclicSending.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownCyclicSending.TabIndex = 35;
            this.numericUpDownCyclicSending.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // comboBoxExtLimitGuidlineOrTeachIn
            // 
            this.comboBoxExtLimitGuidlineOrTeachIn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxExtLimitGuidlineOrTeachIn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExtLimitGuidlineOrTeachIn.FormattingEnabled = true;
            this.comboBoxExtLimitGuidlineOrTeachIn.Location = new System.Drawing.Point(272, 19);
            this.comboBoxExtLimitGuidlineOrTeachIn.Name = "comboBoxExtLimitGuidlineOrTeachIn";
            this.comboBoxExtLimitGuidlineOrTeachIn.Size = new System.Drawing.Size(120, 21);
            this.comboBoxExtLimitGuidlineOrTeachIn.TabIndex = 38;
            // 
            // labelExtLimitGuidlineOrTeachIn
            // 
            this.labelExtLimitGuidlineOrTeachIn.AutoSize = true;
            this.labelExtLimitGuidlineOrTeachIn.Location = new System.Drawing.Point(6, 22);
            this.labelExtLimitGuidlineOrTeachIn.Name = "labelExtLimitGuidlineOrTeachIn";
            this.labelExtLimitGuidlineOrTeachIn.Size = new System.Drawing.Size(154, 13);
            this.labelExtLimitGuidlineOrTeachIn.TabIndex = 37;
            this.labelExtLimitGuidlineOrTeachIn.Text = "labelExtLimitGuidlineOrTeachIn";
            // 
            // button_Cancel
            // 
            this.button_Cancel.Location = new System.Drawing.Point(326, 404);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 40;
            this.button_Cancel.Text = "button_Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.Cancle_button_Click);
            // 
            // button_Ok
            // 
            this.button_Ok.Location = new System.Drawing.Point(245, 404);
            this.button_Ok.Name = "button_Ok";
            this.button_Ok.Size = new System.Drawing.Size(75, 23);
            this.button_Ok.TabIndex = 39;
            this.button_Ok.Text = "button_Ok";
            this.button_Ok.UseVisualStyleBackColor = true;
            this.button_Ok.Click += new System.EventHandler(this.ok_button_Click);
            // 
            // groupBox_Delay
            // 
            this.groupBox_Delay.Controls.Add(this.labelPowerUpDelay);
            this.groupBox_Delay.Controls.Add(this.numericUpDownPowerUpDelay);
            this.groupBox_Delay.Controls.Add(this.numericUpDownPowerDownDelay);
            this.groupBox_Delay.Controls.Add(this.labelPowerDownDelay);
            this.groupBox_Delay.Location = new System.Drawing.Point(3, 258);
            this.groupBox_Delay.Name = "groupBox_Delay";
            this.groupBox_Delay.Size = new System.Drawing.Size(398, 80);
            this.groupBox_Delay.TabIndex = 42;
            this.groupBox_Delay.TabStop = false;
            this.groupBox_Delay.Text = "groupBox_Delay";
            // 
            // groupBox_Sending
            // 
            this.groupBox_Sending.Controls.Add(this.checkBox_SendLimitOnChange);
            this.groupBox_Sending.Controls.Add(this.labelCyclicSending);
            this.groupBox_Sending.Controls.Add(this.numericUpDownCyclicSending);
            this.groupBox_Sending.Controls.Add(this.labelSendLimitOnChange);
            this.groupBox_Sending.Location = new System.Drawing.Point(3, 172);
            this.groupBox_Sending.Name = "groupBox_Sending";
            this.groupBox_Sending.Size = new System.Drawing.Size(398, 80);
            this.groupBox_Sending.TabIndex = 43;
            this.groupBox_Sending.TabStop = false;
            this.groupBox_Sending.Text = "groupBox_Sending";
            // 
            // checkBox_SendLimitOnChange
            // 
            this.checkBox_SendLimitOnChange.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBox_SendLimitOnChange.AutoSize = true;
            this.checkBox_SendLimitOnChange.Location = new System.Drawing.Point(272, 46);
            this.checkBox_SendLimitOnChange.Name = "checkBox_SendLimitOnChange";
            this.checkBox_SendLimitOnChange.Size = new System.Drawing.Size(177, 17);
            this.checkBox_SendLimitOnChange.TabIndex = 37;
            this.checkBox_SendLimitOnChange.Text = "checkBox_SendLimitOnChange";
            this.checkBox_SendLimitOnChange.UseVisualStyleBackColor = true;
            // 
            // groupBox_ExtLimitGuidline
            // 
            this.groupBox_ExtLimitGuidline.Controls.Add(this.labelExtLimitGuidlineOrTeachIn);
            this.groupBox_ExtLimitGuidline.Controls.Add(this.comboBoxExtLimitGuidlineOrTeachIn);
            this.groupBox_ExtLimitGuidline.Location = new System.Drawing.Point(3, 344);
            this.groupBox_ExtLimitGuidline.Name = "groupBox_ExtLimitGuidline";
            this.groupBox_ExtLimitGuidline.Size = new System.Drawing.Size(398, 54);
            this.groupBox_ExtLimitGuidline.TabIndex = 43;
            this.groupBox_ExtLimitGuidline.TabStop = false;
            this.groupBox_ExtLimitGuidline.Text = "groupBox1";
            // 
            // groupBox_LimitFunction
            // 
            this.groupBox_LimitFunction.Controls.Add(this.comboBoxLimitFunction);
            this.groupBox_LimitFunction.Location = new System.Drawing.Point(3, 3);
            this.groupBox_LimitFunction.Name = "groupBox_LimitFunction";
            this.groupBox_LimitFunction.Size = new System.Drawing.Size(398, 54);
            this.groupBox_LimitFunction.TabIndex = 44;
            this.groupBox_LimitFunction.TabStop = false;
            this.groupBox_LimitFunction.Text = "groupBox_LimitFunction";
            // 
            // labelHysteresisValue
            // 
            this.labelHysteresisValue.AutoSize = true;
            this.labelHysteresisValue.Location = new System.Drawing.Point(6, 73);
            this.labelHysteresisValue.Name = "labelHysteresisValue";
            this.labelHysteresisValue.Size = new System.Drawing.Size(104, 13);
            this.labelHysteresisValue.TabIndex = 32;
            this.labelHysteresisValue.Text = "labelHysteresisValue";
            // 
            // numericUpDownHysteresisValue
            // 
            this.numericUpDownHysteresisValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDownHysteresisValue.Location = new System.Drawing.Point(272, 71);
            this.numericUpDownHysteresisValue.Maximum = new decimal(new int[] {
            512,
            0,
            0,
            0});
            this.numericUpDownHysteresisValue.Name = "numericUpDownHysteresisValue";
            this.numericUpDownHysteresisValue.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownHysteresisValue.TabIndex = 31;
            this.numericUpDownHysteresisValue.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numericUpDownLimitValue
            // 
            this.numericUpDownLimitValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDownLimitValue.Location = new System.Drawing.Point(272, 45);
            this.numericUpDownLimitValue.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDownLimitValue.Name = "numericUpDownLimitValue";
            this.numericUpDownLimitValue.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownLimitValue.TabIndex = 29;
            this.numericUpDownLimitValue.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // labelLimitValue
            // 
            this.labelLimitValue.AutoSize = true;
            this.labelLimitValue.Location = new System.Drawing.Point(6, 47);
            this.labelLimitValue.Name = "labelLimitValue";
            this.labelLimitValue.Size = new System.Drawing.Size(77, 13);
            this.labelLimitValue.TabIndex = 30;
            this.labelLimitValue.Text = "labelLimitValue";
            // 
            // groupBox_Settings
            // 
            this.groupBox_Settings.Controls.Add(this.label_DmxChannel);
            this.groupBox_Settings.Controls.Add(this.numericUpDown_DmxChannel);
            this.groupBox_Settings.Controls.Add(this.labelLimitValue);
            this.groupBox_Settings.Controls.Add(this.numericUpDownLimitValue);
            this.groupBox_Settings.Controls.Add(this.numericUpDownHysteresisValue);
            this.groupBox_Settings.Controls.Add(this.labelHysteresisValue);
            this.groupBox_Settings.Location = new System.Drawing.Point(3, 63);
            this.groupBox_Settings.Name = "groupBox_Settings";
            this.groupBox_Settings.Size = new System.Drawing.Size(398, 103);
            this.groupBox_Settings.TabIndex = 41;
            this.groupBox_Settings.TabStop = false;
            this.groupBox_Settings.Text = "groupBox_Settings";
            // 
            // label_DmxChannel
            // 
            this.label_DmxChannel.AutoSize = true;
            this.label_DmxChannel.Location = new System.Drawing.Point(6, 21);
            this.label_DmxChannel.Name = "label_DmxChannel";
            this.label_DmxChannel.Size = new System.Drawing.Size(95, 13);
            this.label_DmxChannel.TabIndex = 34;
            this.label_DmxChannel.Text = "label_DmxChannel";
            this.label_DmxChannel.Click += new System.EventHandler(this.label1_Click);
            // 
            // numericUpDown_DmxChannel
            // 
            this.numericUpDown_DmxChannel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDown_DmxChannel.Location = new System.Drawing.Point(272, 19);
            this.numericUpDown_DmxChannel.Maximum = new decimal(new int[] {
            512,
            0,
            0,
            0});
            this.numericUpDown_DmxChannel.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_DmxChannel.Name = "numericUpDown_DmxChannel";
            this.numericUpDown_DmxChannel.Size = new System.Drawing.Size(120, 20);
            this.numericUpDown_DmxChannel.TabIndex = 33;
            this.numericUpDown_DmxChannel.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_DmxChannel.ValueChanged += new System.EventHandler(this.numericUpDown_DmxChannel_ValueChanged);
            // 
            // LimitParams
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox_LimitFunction);
            this.Controls.Add(this.groupBox_ExtLimitGuidline);
            this.Controls.Add(this.groupBox_Sending);
            this.Controls.Add(this.groupBox_Delay);
            this.Controls.Add(this.groupBox_Settings);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_Ok);
            this.Name = "LimitParams";
            this.Size = new System.Drawing.Size(415, 440);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPowerUpDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPowerDownDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCyclicSending)).EndInit();
            this.groupBox_Delay.ResumeLayout(false);
            this.groupBox_Delay.PerformLayout();
            this.groupBox_Sending.ResumeLayout(false);
            this.groupBox_Sending.PerformLayout();
            this.groupBox_ExtLimitGuidline.ResumeLayout(false);
            this.groupBox_ExtLimitGuidline.PerformLayout();
            this.groupBox_LimitFunction.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHysteresisValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLimitValue)).EndInit();
            this.groupBox_Settings.ResumeLayout(false);
            this.groupBox_Settings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DmxChannel)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ComboBox comboBoxLimitFunction;
        private System.Windows.Forms.Label labelPowerUpDelay;
        private System.Windows.Forms.NumericUpDown numericUpDownPowerUpDelay;
        private System.Windows.Forms.Label labelPowerDownDelay;
        private System.Windows.Forms.NumericUpDown numericUpDownPowerDownDelay;
        private System.Windows.Forms.Label labelSendLimitOnChange;
        private System.Windows.Forms.Label labelCyclicSending;
        private System.Windows.Forms.NumericUpDown numericUpDownCyclicSending;
        private System.Windows.Forms.ComboBox comboBoxExtLimitGuidlineOrTeachIn;
        private System.Windows.Forms.Label labelExtLimitGuidlineOrTeachIn;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_Ok;
        private System.Windows.Forms.GroupBox groupBox_Delay;
        private System.Windows.Forms.GroupBox groupBox_Sending;
        private System.Windows.Forms.CheckBox checkBox_SendLimitOnChange;
        private System.Windows.Forms.GroupBox groupBox_ExtLimitGuidline;
        private System.Windows.Forms.GroupBox groupBox_LimitFunction;
        private System.Windows.Forms.Label labelHysteresisValue;
        private System.Windows.Forms.NumericUpDown numericUpDownHysteresisValue;
        private System.Windows.Forms.NumericUpDown numericUpDownLimitValue;
        private System.Windows.Forms.Label labelLimitValue;
        private System.Windows.Forms.GroupBox groupBox_Settings;
        private System.Windows.Forms.Label label_DmxChannel;
        private System.Windows.Forms.NumericUpDown numericUpDown_DmxChannel;
    }
}
