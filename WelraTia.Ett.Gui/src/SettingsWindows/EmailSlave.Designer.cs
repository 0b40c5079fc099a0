namespace WelraTia.Ett.Gui.SettingsWindows
{
    partial class EmailSlave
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

        private void InitializeComponent()
        {
            this.groupBox_Objects = new System.Windows.Forms.GroupBox();
            this.label_OutputObject = new System.Windows.Forms.Label();
            this.textBox_OutputObject = new System.Windows.Forms.TextBox();
            this.label_TeachInObject = new System.Windows.Forms.Label();
            this.textBoxAddr1 = new System.Windows.Forms.TextBox();
            this.comboBox_ExternalLimitGuidline = new System.Windows.Forms.ComboBox();
            this.label_ExternalLimitGuidline = new System.Windows.Forms.Label();
            this.comboBox_LimitFunction = new System.Windows.Forms.ComboBox();
            this.label_LimitFunction = new System.Windows.Forms.Label();
            this.numericUpDown_SwitchOnDelay = new System.Windows.Forms.NumericUpDown();
            this.label_SwitchOnDelay = new System.Windows.Forms.Label();
            this.label_SwitchOfDelay = new System.Windows.Forms.Label();
            this.numericUpDown_SwitchOfDelay = new System.Windows.Forms.NumericUpDown();
            this.label_LimitValue = new System.Windows.Forms.Label();
            this.numericUpDown_LimitValue = new System.Windows.Forms.NumericUpDown();
            this.label_Hysteresis = new System.Windows.Forms.Label();
            this.numericUpDown_Hysteresis = new System.Windows.Forms.NumericUpDown();
            this.checkBox_SendOnChange = new System.Windows.Forms.CheckBox();
            this.label_SendOnChange = new System.Windows.Forms.Label();
            this.checkBox_CyclicSending = new System.Windows.Forms.CheckBox();
            this.label_Seconds = new System.Windows.Forms.Label();
            this.numericUpDown_CyclicSeconds = new System.Windows.Forms.NumericUpDown();
            this.groupBox_CyclicSending = new System.Windows.Forms.GroupBox();
            this.groupBox_Functions = new System.Windows.Forms.GroupBox();
            this.groupBox_Objects.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_SwitchOnDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_SwitchOfDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_LimitValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Hysteresis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CyclicSeconds)).BeginInit();
            this.groupBox_CyclicSending.SuspendLayout();
            this.groupBox_Functions.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_Objects
            // 
            this.groupBox_Objects.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_Objects.Controls.Add(this.label_OutputObject);
            this.groupBox_Objects.Controls.Add(this.textBox_OutputObject);
            this.groupBox_Objects.Controls.Add(this.label_TeachInObject);
            this.groupBox_Objects.Controls.Add(this.textBoxAddr1);
            this.groupBox_Objects.Controls.Add(this.comboBox_ExternalLimitGuidline);
            this.groupBox_Objects.Controls.Add(this.label_ExternalLimitGuidline);
            this.groupBox_Objects.Location = new System.Drawing.Point(0, 0);
            this.groupBox_Objects.Name = "groupBox_Objects";
            this.groupBox_Objects.Size = new System.Drawing.Size(349, 71);
            this.groupBox_Objects.TabIndex = 8;
            this.groupBox_Objects.TabStop = false;
            this.groupBox_Objects.Text = "groupBox_Objects";
            this.groupBox_Objects.Enter += new System.EventHandler(this.groupBoxKnxEvents_Enter);
            // 
            // label_OutputObject
            // 
            this.label_OutputObject.AutoSize = true;
            this.label_OutputObject.Location = new System.Drawing.Point(247, 16);
            this.label_OutputObject.Name = "label_OutputObject";
            this.label_OutputObject.Size = new System.Drawing.Size(98, 13);
            this.label_OutputObject.TabIndex = 8;
            this.label_OutputObject.Text = "label_OutputObject";
            // 
            // textBox_OutputObject
            // 
            this.textBox_OutputObject.Location = new System.Drawing.Point(250, 32);
            this.textBox_OutputObject.Name = "textBox_OutputObject";
            this.textBox_OutputObject.ReadOnly = true;
            this.textBox_OutputObject.Size = new System.Drawing.Size(90, 20);
            this.textBox_OutputObject.TabIndex = 7;
            // 
            // label_TeachInObject
            // 
            this.label_TeachInObject.AutoSize = true;
            this.label_TeachInObject.Location = new System.Drawing.Point(138, 16);
            this.label_TeachInObject.Name = "label_TeachInObject";
            this.label_TeachInObject.Size = new System.Drawing.Size(106, 13);
            this.label_TeachInObject.TabIndex = 6;
            this.label_TeachInObject.Text = "label_TeachInObject";
            // 
            // textBoxAddr1
            // 
            this.textBoxAddr1.Location = new System.Drawing.Point(141, 32);
            this.textBoxAddr1.Name = "textBoxAddr1";
            this.textBoxAddr1.ReadOnly = true;
            this.textBoxAddr1.Size = new System.Drawing.Size(90, 20);
            this.textBoxAddr1.TabIndex = 5;
            // 
            // comboBox_ExternalLimitGuidline
            // 
            this.comboBox_ExternalLimitGuidline.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_ExternalLimitGuidline.FormattingEnabled = true;
            this.comboBox_ExternalLimitGuidline.Location = new System.Drawing.Point(9, 32);
            this.comboBox_ExternalLimitGuidline.Name = "comboBox_ExternalLimitGuidline";
            this.comboBox_ExternalLimitGuidline.Size = new System.Drawing.Size(87, 21);
            this.comboBox_ExternalLimitGuidline.TabIndex = 1;
            // 
            // label_ExternalLimitGuidline
            // 
            this.label_ExternalLimitGuidline.AutoSize = true;
            this.label_ExternalLimitGuidline.Location = new System.Drawing.Point(6, 16);
            this.label_ExternalLimitGuidline.Name = "label_ExternalLimitGuidline";
            this.label_ExternalLimitGuidline.Size = new System.Drawing.Size(132, 13);
            this.label_ExternalLimitGuidline.TabIndex = 0;
            this.label_ExternalLimitGuidline.Text = "label_ExternalLimitGuidline";
            // 
            // comboBox_LimitFunction
            // 
            this.comboBox_LimitFunction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_LimitFunction.FormattingEnabled = true;
            this.comboBox_LimitFunction.Location = new System.Drawing.Point(9, 32);
            this.comboBox_LimitFunction.Name = "comboBox_LimitFunction";
            this.comboBox_LimitFunction.Size = new System.Drawing.Size(87, 21);
            this.comboBox_LimitFunction.TabIndex = 10;
            // 
            // label_LimitFunction
            // 
            this.label_LimitFunction.AutoSize = true;
            this.label_LimitFunction.Location = new System.Drawing.Point(6, 16);
            this.label_LimitFunction.Name = "label_LimitFunction";
            this.label_LimitFunction.Size = new System.Drawing.Size(97, 13);
            this.label_LimitFunction.TabIndex = 9;
            this.label_LimitFunction.Text = "label_LimitFunction";
            // 
            // numericUpDown_SwitchOnDelay
            // 
            this.numericUpDown_SwitchOnDelay.Location = new System.Drawing.Point(105, 33);
            this.numericUpDown_SwitchOnDelay.Name = "numericUpDown_SwitchOnDelay";
            this.numericUpDown_SwitchOnDelay.Size = new System.Drawing.Size(70, 20);
            this.numericUpDown_SwitchOnDelay.TabIndex = 12;
            // 
            // label_SwitchOnDelay
            // 
            this.label_SwitchOnDelay.AutoSize = true;
            this.label_SwitchOnDelay.Location = new System.Drawing.Point(102, 16);
            this.label_SwitchOnDelay.Name = "label_SwitchOnDelay";
            this.label_SwitchOnDelay.Size = new System.Drawing.Size(108, 13);
            this.label_SwitchOnDelay.TabIndex = 13;
            this.label_SwitchOnDelay.Text = "label_SwitchOnDelay";
            // 
            // label_SwitchOfDelay
            // 
            this.label_SwitchOfDelay.AutoSize = true;
            this.label_SwitchOfDelay.Location = new System.Drawing.Point(181, 16);
            this.label_SwitchOfDelay.Name = "label_SwitchOfDelay";
            this.label_SwitchOfDelay.Size = new System.Drawing.Size(105, 13);
            this.label_SwitchOfDelay.TabIndex = 15;
            this.label_SwitchOfDelay.Text = "label_SwitchOfDelay";
            // 
            // numericUpDown_SwitchOfDelay
            // 
            this.numericUpDown_SwitchOfDelay.Location = new System.Drawing.Point(184, 33);
            this.numericUpDown_SwitchOfDelay.Name = "numericUpDown_SwitchOfDelay";
            this.numericUpDown_SwitchOfDelay.Size = new System.Drawing.Size(70, 20);
            this.numericUpDown_SwitchOfDelay.TabIndex = 14;
            // 
            // label_LimitValue
            // 
            this.label_LimitValue.AutoSize = true;
            this.label_LimitValue.Location = new System.Drawing.Point(260, 16);
            this.label_LimitValue.Name = "label_LimitValue";
            this.label_LimitValue.Size = new System.Drawing.Size(83, 13);
            this.label_LimitValue.TabIndex = 17;
            this.label_LimitValue.Text = "label_LimitValue";
            // 
            // numericUpDown_LimitValue
            // 
            this.numericUpDown_LimitValue.Location = new System.Drawing.Point(263, 33);
            this.numericUpDown_LimitValue.Name = "numericUpDown_LimitValue";
            this.numericUpDown_LimitValue.Size = new System.Drawing.Size(70, 20);
            this.numericUpDown_LimitValue.TabIndex = 16;
            // 
            // label_Hysteresis
            // 
            this.label_Hysteresis.AutoSize = true;
            this.label_Hysteresis.Location = new System.Drawing.Point(339, 16);
            this.label_Hysteresis.Name = "label_Hysteresis";
            this.label_Hysteresis.Size = new System.Drawing.Size(83, 13);
            this.label_Hysteresis.TabIndex = 19;
            this.label_Hysteresis.Text = "label_Hysteresis";
            // 
            // numericUpDown_Hysteresis
            // 
            this.numericUpDown_Hysteresis.Location = new System.Drawing.Point(342, 33);
            this.numericUpDown_Hysteresis.Name = "numericUpDown_Hysteresis";
            this.numericUpDown_Hysteresis.Size = new System.Drawing.Size(70, 20);
            this.numericUpDown_Hysteresis.TabIndex = 18;
            // 
            // checkBox_SendOnChange
            // 
            this.checkBox_SendOnChange.AutoSize = true;
            this.checkBox_SendOnChange.Location = new System.Drawing.Point(428, 34);
            this.checkBox_SendOnChange.Name = "checkBox_SendOnChange";
            this.checkBox_SendOnChange.Size = new System.Drawing.Size(156, 17);
            this.checkBox_SendOnChange.TabIndex = 20;
            this.checkBox_SendOnChange.Text = "checkBox_SendOnChange";
            this.checkBox_SendOnChange.UseVisualStyleBackColor = true;
            // 
            // label_SendOnChange
            // 
            this.label_SendOnChange.AutoSize = true;
            this.label_SendOnChange.Location = new System.Drawing.Point(428, 16);
            this.label_SendOnChange.Name = "label_SendOnChange";
            this.label_SendOnChange.Size = new System.Drawing.Size(111, 13);
            this.label_SendOnChange.TabIndex = 21;
            this.label_SendOnChange.Text = "label_SendOnChange";
            // 
            // checkBox_CyclicSending
            // 
            this.checkBox_CyclicSending.AutoSize = true;
            this.checkBox_CyclicSending.Location = new System.Drawing.Point(6, 19);
            this.checkBox_CyclicSending.Name = "checkBox_CyclicSending";
            this.checkBox_CyclicSending.Size = new System.Drawing.Size(147, 17);
            this.checkBox_CyclicSending.TabIndex = 22;
            this.checkBox_CyclicSending.Text = "checkBox_CyclicSending";
            this.checkBox_CyclicSending.UseVisualStyleBackColor = true;
            // 
            // label_Seconds
            // 
            this.label_Seconds.AutoSize = true;
            this.label_Seconds.Location = new System.Drawing.Point(82, 44);
            this.label_Seconds.Name = "label_Seconds";
            this.label_Seconds.Size = new System.Drawing.Size(77, 13);
            this.label_Seconds.TabIndex = 25;
            this.label_Seconds.Text = "label_Seconds";
            // 
            // numericUpDown_CyclicSeconds
            // 
            this.numericUpDown_CyclicSeconds.Location = new System.Drawing.Point(6, 42);
            this.numericUpDown_CyclicSeconds.Name = "numericUpDown_CyclicSeconds";
            this.numericUpDown_CyclicSeconds.Size = new System.Drawing.Size(70, 20);
            this.numericUpDown_CyclicSeconds.TabIndex = 24;
            // 
            // groupBox_CyclicSending
            // 
            this.groupBox_CyclicSending.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_CyclicSending.Controls.Add(this.checkBox_CyclicSending);
            this.groupBox_CyclicSending.Controls.Add(this.label_Seconds);
            this.groupBox_CyclicSending.Controls.Add(this.numericUpDown_CyclicSeconds);
            this.groupBox_CyclicSending.Location = new System.Drawing.Point(355, 3);
            this.groupBox_CyclicSending.Name = "groupBox_CyclicSending";
            this.groupBox_CyclicSending.Size = new System.Drawing.Size(146, 70);
            this.groupBox_CyclicSending.TabIndex = 26;
            this.groupBox_CyclicSending.TabStop = false;
            this.groupBox_CyclicSending.Text = "groupBox_CyclicSending";
            // 
            // groupBox_Functions
            // 
            this.groupBox_Functions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_Functions.Controls.Add(this.label_SendOnChange);
            this.groupBox_Functions.Controls.Add(this.label_LimitFunction);
            this.groupBox_Functions.Controls.Add(this.checkBox_SendOnChange);
            this.groupBox_Functions.Controls.Add(this.comboBox_LimitFunction);
            this.groupBox_Functions.Controls.Add(this.label_Hysteresis);
            this.groupBox_Functions.Controls.Add(this.numericUpDown_SwitchOnDelay);
            this.groupBox_Functions.Controls.Add(this.numericUpDown_Hysteresis);
            this.groupBox_Functions.Controls.Add(this.label_SwitchOnDelay);
            this.groupBox_Functions.Controls.Add(this.label_LimitValue);
            this.groupBox_Functions.Controls.Add(this.numericUpDown_SwitchOfDelay);
            this.groupBox_Functions.Controls.Add(this.numericUpDown_LimitValue);
            this.groupBox_Functions.Controls.Add(this.label_SwitchOfDelay);
            this.groupBox_Functions.Location = new System.Drawing.Point(3, 77);
            this.groupBox_Functions.Name = "groupBox_Functions";
            this.groupBox_Functions.Size = new System.Drawing.Size(498, 70);
            this.groupBox_Functions.TabIndex = 27;
            this.groupBox_Functions.TabStop = false;
            this.groupBox_Functions.Text = "groupBox_Functions";
            // 
            // EmailSlave
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox_Functions);
            this.Controls.Add(this.groupBox_CyclicSending);
            this.Controls.Add(this.groupBox_Objects);
            this.Name = "EmailSlave";
            this.Size = new System.Drawing.Size(509, 154);
            this.groupBox_Objects.ResumeLayout(false);
            this.groupBox_Objects.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_SwitchOnDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_SwitchOfDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_LimitValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Hysteresis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_CyclicSeconds)).EndInit();
            this.groupBox_CyclicSending.ResumeLayout(false);
            this.groupBox_CyclicSending.PerformLayout();
            this.groupBox_Functions.ResumeLayout(false);
            this.groupBox_Functions.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox_Objects;
        private System.Windows.Forms.Label label_ExternalLimitGuidline;
        private System.Windows.Forms.ComboBox comboBox_ExternalLimitGuidline;
        private System.Windows.Forms.ComboBox comboBox_LimitFunction;
        private System.Windows.Forms.Label label_LimitFunction;
        private System.Windows.Forms.Label label_OutputObject;
        private System.Windows.Forms.TextBox textBox_OutputObject;
        private System.Windows.Forms.Label label_TeachInObject;
        private System.Windows.Forms.TextBox textBoxAddr1;
        private System.Windows.Forms.Label label_Hysteresis;
        private System.Windows.Forms.NumericUpDown numericUpDown_Hysteresis;
        private System.Windows.Forms.Label label_LimitValue;
        private System.Windows.Forms.NumericUpDown numericUpDown_LimitValue;
        private System.Windows.Forms.Label label_SwitchOfDelay;
        private System.Windows.Forms.NumericUpDown numericUpDown_SwitchOfDelay;
        private System.Windows.Forms.Label label_SwitchOnDelay;
        private System.Windows.Forms.NumericUpDown numericUpDown_SwitchOnDelay;
        private System.Windows.Forms.GroupBox groupBox_CyclicSending;
        private System.Windows.Forms.CheckBox checkBox_CyclicSending;
        private System.Windows.Forms.Label label_Seconds;
        private System.Windows.Forms.NumericUpDown numericUpDown_CyclicSeconds;
        private System.Windows.Forms.Label label_SendOnChange;
        private System.Windows.Forms.CheckBox checkBox_SendOnChange;
        private System.Windows.Forms.GroupBox groupBox_Functions;
    }
}
