namespace WelraTia.Ett.Gui
{
    partial class AddKnxGroup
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
            this.label_Type = new System.Windows.Forms.Label();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.comboBox_Type = new System.Windows.Forms.ComboBox();
            this.label_MidGroup = new System.Windows.Forms.Label();
            this.label_SubGr = new System.Windows.Forms.Label();
            this.numericUpDown_SubGr = new System.Windows.Forms.NumericUpDown();
            this.label_MainGroup = new System.Windows.Forms.Label();
            this.numericUpDown_MainGr = new System.Windows.Forms.NumericUpDown();
            this.textBox_name = new System.Windows.Forms.TextBox();
            this.button_Ok = new System.Windows.Forms.Button();
            this.numericUpDown_MidGr = new System.Windows.Forms.NumericUpDown();
            this.grBox_GroupAddress = new System.Windows.Forms.GroupBox();
            this.GroupBox_Name = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_SubGr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_MainGr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_MidGr)).BeginInit();
            this.grBox_GroupAddress.SuspendLayout();
            this.GroupBox_Name.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_Type
            // 
            this.label_Type.AutoSize = true;
            this.label_Type.Location = new System.Drawing.Point(234, 16);
            this.label_Type.Name = "label_Type";
            this.label_Type.Size = new System.Drawing.Size(59, 13);
            this.label_Type.TabIndex = 24;
            this.label_Type.Text = "label_Type";
            // 
            // button_Cancel
            // 
            this.button_Cancel.Location = new System.Drawing.Point(238, 129);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 6;
            this.button_Cancel.Text = "button_Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.Cancle_button_Click);
            // 
            // comboBox_Type
            // 
            this.comboBox_Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Type.FormattingEnabled = true;
            this.comboBox_Type.Location = new System.Drawing.Point(234, 31);
            this.comboBox_Type.Name = "comboBox_Type";
            this.comboBox_Type.Size = new System.Drawing.Size(70, 21);
            this.comboBox_Type.TabIndex = 3;
            // 
            // label_MidGroup
            // 
            this.label_MidGroup.AutoSize = true;
            this.label_MidGroup.Location = new System.Drawing.Point(82, 16);
            this.label_MidGroup.Name = "label_MidGroup";
            this.label_MidGroup.Size = new System.Drawing.Size(81, 13);
            this.label_MidGroup.TabIndex = 22;
            this.label_MidGroup.Text = "label_MidGroup";
            // 
            // label_SubGr
            // 
            this.label_SubGr.AutoSize = true;
            this.label_SubGr.Location = new System.Drawing.Point(158, 16);
            this.label_SubGr.Name = "label_SubGr";
            this.label_SubGr.Size = new System.Drawing.Size(65, 13);
            this.label_SubGr.TabIndex = 23;
            this.label_SubGr.Text = "label_SubGr";
            // 
            // numericUpDown_SubGr
            // 
            this.numericUpDown_SubGr.Location = new System.Drawing.Point(158, 32);
            this.numericUpDown_SubGr.Maximum = new decimal(new int[] {
            2048,
            0,
            0,
            0});
            this.numericUpDown_SubGr.Name = "numericUpDown_SubGr";
            this.numericUpDown_SubGr.Size = new System.Drawing.Size(70, 20);
            this.numericUpDown_SubGr.TabIndex = 2;
            this.numericUpDown_SubGr.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
            // 
            // label_MainGroup
            // 
            this.label_MainGroup.AutoSize = true;
            this.label_MainGroup.Location = new System.Drawing.Point(6, 16);
            this.label_MainGroup.Name = "label_MainGroup";
            this.label_MainGroup.Size = new System.Drawing.Size(87, 13);
            this.label_MainGroup.TabIndex = 21;
            this.label_MainGroup.Text = "label_MainGroup";
            // 
            // numericUpDown_MainGr
            // 
            this.numericUpDown_MainGr.Location = new System.Drawing.Point(6, 32);
            this.numericUpDown_MainGr.Name = "numericUpDown_MainGr";
            this.numericUpDown_MainGr.Size = new System.Drawing.Size(70, 20);
            this.numericUpDown_MainGr.TabIndex = 0;
            this.numericUpDown_MainGr.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
            // 
            // textBox_name
            // 
            this.textBox_name.Location = new System.Drawing.Point(6, 19);
            this.textBox_name.Name = "textBox_name";
            this.textBox_name.Size = new System.Drawing.Size(298, 20);
            this.textBox_name.TabIndex = 4;
            this.textBox_name.Text = "textBox_name";
            // 
            // button_Ok
            // 
            this.button_Ok.Location = new System.Drawing.Point(157, 129);
            this.button_Ok.Name = "button_Ok";
            this.button_Ok.Size = new System.Drawing.Size(75, 23);
            this.button_Ok.TabIndex = 5;
            this.button_Ok.Text = "button_Ok";
            this.button_Ok.UseVisualStyleBackColor = true;
            this.button_Ok.Click += new System.EventHandler(this.ok_button_Click);
            // 
            // numericUpDown_MidGr
            // 
            this.numericUpDown_MidGr.Location = new System.Drawing.Point(82, 32);
            this.numericUpDown_MidGr.Name = "numericUpDown_MidGr";
            this.numericUpDown_MidGr.Size = new System.Drawing.Size(70, 20);
            this.numericUpDown_MidGr.TabIndex = 1;
            this.numericUpDown_MidGr.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
            // 
            // grBox_GroupAddress
            // 
            this.grBox_GroupAddress.Controls.Add(this.label_Type);
            this.grBox_GroupAddress.Controls.Add(this.label_MidGroup);
            this.grBox_GroupAddress.Controls.Add(this.comboBox_Type);
            this.grBox_GroupAddress.Controls.Add(this.label_MainGroup);
            this.grBox_GroupAddress.Controls.Add(this.numericUpDown_SubGr);
            this.grBox_GroupAddress.Controls.Add(this.numericUpDown_MidGr);
            this.grBox_GroupAddress.Controls.Add(this.label_SubGr);
            this.grBox_GroupAddress.Controls.Add(this.numericUpDown_MainGr);
            this.grBox_GroupAddress.Location = new System.Drawing.Point(3, 3);
            this.grBox_GroupAddress.Name = "grBox_GroupAddress";
            this.grBox_GroupAddress.Size = new System.Drawing.Size(310, 65);
            this.grBox_GroupAddress.TabIndex = 0;
            this.grBox_GroupAddress.TabStop = false;
            this.grBox_GroupAddress.Text = "grBox_GroupAddress";
            // 
            // GroupBox_Name
            // 
            this.GroupBox_Name.Controls.Add(this.textBox_name);
            this.GroupBox_Name.Location = new System.Drawing.Point(3, 74);
            this.GroupBox_Name.Name = "GroupBox_Name";
            this.GroupBox_Name.Size = new System.Drawing.Size(310, 49);
            this.GroupBox_Name.TabIndex = 25;
            this.GroupBox_Name.TabStop = false;
            this.GroupBox_Name.Text = "GroupBox_Name";
            // 
            // AddKnxGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_Ok);
            this.Controls.Add(this.grBox_GroupAddress);
            this.Controls.Add(this.GroupBox_Name);
            this.Margin = new System.Windows.Forms.Padding(6);
            this.Name = "AddKnxGroup";
            this.Size = new System.Drawing.Size(316, 155);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.AddKnxGroup_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_SubGr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_MainGr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_MidGr)).EndInit();
            this.grBox_GroupAddress.ResumeLayout(false);
            this.grBox_GroupAddress.PerformLayout();
            this.GroupBox_Name.ResumeLayout(false);
            this.GroupBox_Name.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label_Type;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.ComboBox comboBox_Type;
        private System.Windows.Forms.Label label_MidGroup;
        private System.Windows.Forms.Label label_SubGr;
        private System.Windows.Forms.NumericUpDown numericUpDown_SubGr;
        private System.Windows.Forms.Label label_MainGroup;
        private System.Windows.Forms.NumericUpDown numericUpDown_MainGr;
        private System.Windows.Forms.TextBox textBox_name;
        private System.Windows.Forms.Button button_Ok;
        private System.Windows.Forms.NumericUpDown numericUpDown_MidGr;
        private System.Windows.Forms.GroupBox grBox_GroupAddress;
        private System.Windows.Forms.GroupBox GroupBox_Name;
    }
}
