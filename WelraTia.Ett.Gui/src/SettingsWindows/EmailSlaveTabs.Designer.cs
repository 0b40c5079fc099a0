namespace WelraTia.Ett.Gui.SettingsWindows
{
    partial class EmailSlaveTabs
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }

		#region Component Designer generated code
		
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.comboBoxEMailOn4 = new System.Windows.Forms.ComboBox();
            this.comboBoxEMailOn3 = new System.Windows.Forms.ComboBox();
            this.comboBoxEMailOn2 = new System.Windows.Forms.ComboBox();
            this.comboBoxEMailOn1 = new System.Windows.Forms.ComboBox();
            this.groupBoxLimitEvents = new System.Windows.Forms.GroupBox();
            this.labelGW1 = new System.Windows.Forms.Label();
            this.labelGW2 = new System.Windows.Forms.Label();
            this.labelGW3 = new System.Windows.Forms.Label();
            this.labelGW4 = new System.Windows.Forms.Label();
            this.labelOn4 = new System.Windows.Forms.Label();
            this.labelOn3 = new System.Windows.Forms.Label();
            this.labelOn2 = new System.Windows.Forms.Label();
            this.labelOn1 = new System.Windows.Forms.Label();
            this.comboBoxEMailOff1 = new System.Windows.Forms.ComboBox();
            this.comboBoxEMailOff4 = new System.Windows.Forms.ComboBox();
            this.comboBoxEMailOff2 = new System.Windows.Forms.ComboBox();
            this.comboBoxEMailOff3 = new System.Windows.Forms.ComboBox();
            this.labelOff4 = new System.Windows.Forms.Label();
            this.labelOff3 = new System.Windows.Forms.Label();
            this.labelOff2 = new System.Windows.Forms.Label();
            this.labelOff1 = new System.Windows.Forms.Label();
            this.groupBoxLimitEvents.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBoxEMailOn4
            // 
            this.comboBoxEMailOn4.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.comboBoxEMailOn4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEMailOn4.FormattingEnabled = true;
            this.comboBoxEMailOn4.Location = new System.Drawing.Point(208, 100);
            this.comboBoxEMailOn4.Name = "comboBoxEMailOn4";
            this.comboBoxEMailOn4.Size = new System.Drawing.Size(99, 21);
            this.comboBoxEMailOn4.TabIndex = 31;
            // 
            // comboBoxEMailOn3
            // 
            this.comboBoxEMailOn3.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.comboBoxEMailOn3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEMailOn3.FormattingEnabled = true;
            this.comboBoxEMailOn3.Location = new System.Drawing.Point(208, 73);
            this.comboBoxEMailOn3.Name = "comboBoxEMailOn3";
            this.comboBoxEMailOn3.Size = new System.Drawing.Size(99, 21);
            this.comboBoxEMailOn3.TabIndex = 30;
            // 
            // comboBoxEMailOn2
            // 
            this.comboBoxEMailOn2.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.comboBoxEMailOn2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEMailOn2.FormattingEnabled = true;
            this.comboBoxEMailOn2.Location = new System.Drawing.Point(208, 46);
            this.comboBoxEMailOn2.Name = "comboBoxEMailOn2";
            this.comboBoxEMailOn2.Size = new System.Drawing.Size(99, 21);
            this.comboBoxEMailOn2.TabIndex = 29;
            // 
            // comboBoxEMailOn1
            // 
            this.comboBoxEMailOn1.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.comboBoxEMailOn1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEMailOn1.FormattingEnabled = true;
            this.comboBoxEMailOn1.Location = new System.Drawing.Point(208, 19);
            this.comboBoxEMailOn1.Name = "comboBoxEMailOn1";
            this.comboBoxEMailOn1.Size = new System.Drawing.Size(99, 21);
            this.comboBoxEMailOn1.TabIndex = 28;
            // 
            // groupBoxLimitEvents
            // 
            this.groupBoxLimitEvents.Controls.Add(this.labelOff4);
            this.groupBoxLimitEvents.Controls.Add(this.labelOff3);
            this.groupBoxLimitEvents.Controls.Add(this.labelOff2);
            this.groupBoxLimitEvents.Controls.Add(this.labelOff1);
            this.groupBoxLimitEvents.Controls.Add(this.comboBoxEMailOff1);
            this.groupBoxLimitEvents.Controls.Add(this.comboBoxEMailOff4);
            this.groupBoxLimitEvents.Controls.Add(this.comboBoxEMailOff2);
            this.groupBoxLimitEvents.Controls.Add(this.comboBoxEMailOff3);
            this.groupBoxLimitEvents.Controls.Add(this.labelOn4);
            this.groupBoxLimitEvents.Controls.Add(this.labelOn3);
            this.groupBoxLimitEvents.Controls.Add(this.labelOn2);
            this.groupBoxLimitEvents.Controls.Add(this.labelOn1);
            this.groupBoxLimitEvents.Controls.Add(this.labelGW4);
            this.groupBoxLimitEvents.Controls.Add(this.labelGW3);
            this.groupBoxLimitEvents.Controls.Add(this.labelGW2);
            this.groupBoxLimitEvents.Controls.Add(this.labelGW1);
            this.groupBoxLimitEvents.Controls.Add(this.comboBoxEMailOn1);
            this.groupBoxLimitEvents.Controls.Add(this.comboBoxEMailOn4);
            this.groupBoxLimitEvents.Controls.Add(this.comboBoxEMailOn2);
            this.groupBoxLimitEvents.Controls.Add(this.comboBoxEMailOn3);
            this.groupBoxLimitEvents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxLimitEvents.Location = new System.Drawing.Point(0, 0);
            this.groupBoxLimitEvents.Name = "groupBoxLimitEvents";
            this.groupBoxLimitEvents.Size = new System.Drawing.Size(515, 176);
            this.groupBoxLimitEvents.TabIndex = 32;
            this.groupBoxLimitEvents.TabStop = false;
            this.groupBoxLimitEvents.Text = "groupBoxLimitEvents";
            // 
            // labelGW1
            // 
            this.labelGW1.AutoSize = true;
            this.labelGW1.Location = new System.Drawing.Point(6, 22);
            this.labelGW1.Name = "labelGW1";
            this.labelGW1.Size = new System.Drawing.Size(54, 13);
            this.labelGW1.TabIndex = 32;
            this.labelGW1.Text = "labelGW1";
            // 
            // labelGW2
            // 
            this.labelGW2.AutoSize = true;
            this.labelGW2.Location = new System.Drawing.Point(6, 49);
            this.labelGW2.Name = "labelGW2";
            this.labelGW2.Size = new System.Drawing.Size(54, 13);
            this.labelGW2.TabIndex = 33;
            this.labelGW2.Text = "labelGW2";
            // 
            // labelGW3
            // 
            this.labelGW3.AutoSize = true;
            this.labelGW3.Location = new System.Drawing.Point(6, 76);
            this.labelGW3.Name = "labelGW3";
            this.labelGW3.Size = new System.Drawing.Size(54, 13);
            this.labelGW3.TabIndex = 34;
            this.labelGW3.Text = "labelGW3";
            // 
            // labelGW4
            // 
            this.labelGW4.AutoSize = true;
            this.labelGW4.Location = new System.Drawing.Point(6, 103);
            this.labelGW4.Name = "labelGW4";
            this.labelGW4.Size = new System.Drawing.Size(54, 13);
            this.labelGW4.TabIndex = 35;
            this.labelGW4.Text = "labelGW4";
            // 
            // labelOn4
            // 
            this.labelOn4.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.labelOn4.AutoSize = true;
            this.labelOn4.Location = new System.Drawing.Point(167, 103);
            this.labelOn4.Name = "labelOn4";
            this.labelOn4.Size = new System.Drawing.Size(49, 13);
            this.labelOn4.TabIndex = 39;
            this.labelOn4.Text = "labelOn4";
            // 
            // labelOn3
            // 
            this.labelOn3.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.labelOn3.AutoSize = true;
            this.labelOn3.Location = new System.Drawing.Point(167, 76);
            this.labelOn3.Name = "labelOn3";
            this.labelOn3.Size = new System.Drawing.Size(49, 13);
            this.labelOn3.TabIndex = 38;
            this.labelOn3.Text = "labelOn3";
            // 
            // labelOn2
            // 
            this.labelOn2.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.labelOn2.AutoSize = true;
            this.labelOn2.Location = new System.Drawing.Point(167, 49);
            this.labelOn2.Name = "labelOn2";
            this.labelOn2.Size = new System.Drawing.Size(49, 13);
            this.labelOn2.TabIndex = 37;
            this.labelOn2.Text = "labelOn2";
            // 
            // labelOn1
            // 
            this.labelOn1.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.labelOn1.AutoSize = true;
            this.labelOn1.Location = new System.Drawing.Point(167, 22);
            this.labelOn1.Name = "labelOn1";
            this.labelOn1.Size = new System.Drawing.Size(49, 13);
            this.labelOn1.TabIndex = 36;
            this.labelOn1.Text = "labelOn1";
            // 
            // comboBoxEMailOff1
            // 
            this.comboBoxEMailOff1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxEMailOff1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEMailOff1.FormattingEnabled = true;
            this.comboBoxEMailOff1.Location = new System.Drawing.Point(410, 19);
            this.comboBoxEMailOff1.Name = "comboBoxEMailOff1";
            this.comboBoxEMailOff1.Size = new System.Drawing.Size(99, 21);
            this.comboBoxEMailOff1.TabIndex = 40;
            // 
            // comboBoxEMailOff4
            // 
            this.comboBoxEMailOff4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxEMailOff4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEMailOff4.FormattingEnabled = true;
            this.comboBoxEMailOff4.Location = new System.Drawing.Point(410, 100);
            this.comboBoxEMailOff4.Name = "comboBoxEMailOff4";
            this.comboBoxEMailOff4.Size = new System.Drawing.Size(99, 21);
            this.comboBoxEMailOff4.TabIndex = 43;
            // 
            // comboBoxEMailOff2
            // 
            this.comboBoxEMailOff2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxEMailOff2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEMailOff2.FormattingEnabled = true;
            this.comboBoxEMailOff2.Location = new System.Drawing.Point(410, 46);
            this.comboBoxEMailOff2.Name = "comboBoxEMailOff2";
            this.comboBoxEMailOff2.Size = new System.Drawing.Size(99, 21);
            this.comboBoxEMailOff2.TabIndex = 41;
            // 
            // comboBoxEMailOff3
            // 
            this.comboBoxEMailOff3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxEMailOff3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEMailOff3.FormattingEnabled = true;
            this.comboBoxEMailOff3.Location = new System.Drawing.Point(410, 73);
            this.comboBoxEMailOff3.Name = "comboBoxEMailOff3";
            this.comboBoxEMailOff3.Size = new System.Drawing.Size(99, 21);
            this.comboBoxEMailOff3.TabIndex = 42;
            // 
            // labelOff4
            // 
            this.labelOff4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelOff4.AutoSize = true;
            this.labelOff4.Location = new System.Drawing.Point(369, 103);
            this.labelOff4.Name = "labelOff4";
            this.labelOff4.Size = new System.Drawing.Size(49, 13);
            this.labelOff4.TabIndex = 47;
            this.labelOff4.Text = "labelOff4";
            // 
            // labelOff3
            // 
            this.labelOff3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelOff3.AutoSize = true;
            this.labelOff3.Location = new System.Drawing.Point(369, 76);
            this.labelOff3.Name = "labelOff3";
            this.labelOff3.Size = new System.Drawing.Size(49, 13);
            this.labelOff3.TabIndex = 46;
            this.labelOff3.Text = "labelOff3";
            // 
            // labelOff2
            // 
            this.labelOff2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelOff2.AutoSize = true;
            this.labelOff2.Location = new System.Drawing.Point(369, 49);
            this.labelOff2.Name = "labelOff2";
            this.labelOff2.Size = new System.Drawing.Size(49, 13);
            this.labelOff2.TabIndex = 45;
            this.labelOff2.Text = "labelOff2";
            // 
            // labelOff1
            // 
            this.labelOff1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelOff1.AutoSize = true;
            this.labelOff1.Location = new System.Drawing.Point(369, 22);
            this.labelOff1.Name = "labelOff1";
            this.labelOff1.Size = new System.Drawing.Size(49, 13);
            this.labelOff1.TabIndex = 44;
            this.labelOff1.Text = "labelOff1";
            // 
            // EmailSlaveTabs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxLimitEvents);
            this.Name = "EmailSlaveTabs";
            this.Size = new System.Drawing.Size(515, 176);
            this.groupBoxLimitEvents.ResumeLayout(false);
            this.groupBoxLimitEvents.PerformLayout();
            this.ResumeLayout(false);

		}

		#endregion

        private System.Windows.Forms.ComboBox comboBoxEMailOn4;
        private System.Windows.Forms.ComboBox comboBoxEMailOn3;
        private System.Windows.Forms.ComboBox comboBoxEMailOn2;
        private System.Windows.Forms.ComboBox comboBoxEMailOn1;
        private System.Windows.Forms.GroupBox groupBoxLimitEvents;
        private System.Windows.Forms.Label labelGW4;
        private System.Windows.Forms.Label labelGW3;
        private System.Windows.Forms.Label labelGW2;
        private System.Windows.Forms.Label labelGW1;
        private System.Windows.Forms.Label labelOff4;
        private System.Windows.Forms.Label labelOff3;
        private System.Windows.Forms.Label labelOff2;
        private System.Windows.Forms.Label labelOff1;
        private System.Windows.Forms.ComboBox comboBoxEMailOff1;
        private System.Windows.Forms.ComboBox comboBoxEMailOff4;
        private System.Windows.Forms.ComboBox comboBoxEMailOff2;
        private System.Windows.Forms.ComboBox comboBoxEMailOff3;
        private System.Windows.Forms.Label labelOn4;
        private System.Windows.Forms.Label labelOn3;
        private System.Windows.Forms.Label labelOn2;
        private System.Windows.Forms.Label labelOn1;
    }
}
