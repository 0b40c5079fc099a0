namespace WelraTia.Ett.Gui
{
    partial class AddKnxFreeRange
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
            this.button_Cancel = new System.Windows.Forms.Button();
            this.label_Size = new System.Windows.Forms.Label();
            this.label_StartAdress = new System.Windows.Forms.Label();
            this.numericUpDown_StartAdress = new System.Windows.Forms.NumericUpDown();
            this.textBox_Name = new System.Windows.Forms.TextBox();
            this.numericUpDown_Size = new System.Windows.Forms.NumericUpDown();
            this.button_Ok = new System.Windows.Forms.Button();
            this.grBox_GrAddress = new System.Windows.Forms.GroupBox();
            this.label_Type = new System.Windows.Forms.Label();
            this.comboBox_Typ = new System.Windows.Forms.ComboBox();
            this.GroupBox_Name = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_StartAdress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Size)).BeginInit();
            this.grBox_GrAddress.SuspendLayout();
            this.GroupBox_Name.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_Cancel
            // 
            this.button_Cancel.Location = new System.Drawing.Point(164, 136);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 5;
            this.button_Cancel.Text = "button_Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.Cancle_button_Click);
            // 
            // label_Size
            // 
            this.label_Size.AutoSize = true;
            this.label_Size.Location = new System.Drawing.Point(82, 16);
            this.label_Size.Name = "label_Size";
            this.label_Size.Size = new System.Drawing.Size(55, 13);
            this.label_Size.TabIndex = 22;
            this.label_Size.Text = "label_Size";
            // 
            // label_StartAdress
            // 
            this.label_StartAdress.AutoSize = true;
            this.label_StartAdress.Location = new System.Drawing.Point(6, 16);
            this.label_StartAdress.Name = "label_StartAdress";
            this.label_StartAdress.Size = new System.Drawing.Size(89, 13);
            this.label_StartAdress.TabIndex = 21;
            this.label_StartAdress.Text = "label_StartAdress";
            // 
            // numericUpDown_StartAdress
            // 
            this.numericUpDown_StartAdress.Location = new System.Drawing.Point(9, 32);
            this.numericUpDown_StartAdress.Name = "numericUpDown_StartAdress";
            this.numericUpDown_StartAdress.Size = new System.Drawing.Size(70, 20);
            this.numericUpDown_StartAdress.TabIndex = 0;
            // 
            // textBox_Name
            // 
            this.textBox_Name.Location = new System.Drawing.Point(6, 19);
            this.textBox_Name.Name = "textBox_Name";
            this.textBox_Name.Size = new System.Drawing.Size(225, 20);
            this.textBox_Name.TabIndex = 3;
            // 
            // numericUpDown_Size
            // 
            this.numericUpDown_Size.Location = new System.Drawing.Point(85, 32);
            this.numericUpDown_Size.Name = "numericUpDown_Size";
            this.numericUpDown_Size.Size = new System.Drawing.Size(70, 20);
            this.numericUpDown_Size.TabIndex = 1;
            // 
            // button_Ok
            // 
            this.button_Ok.Location = new System.Drawing.Point(83, 136);
            this.button_Ok.Name = "button_Ok";
            this.button_Ok.Size = new System.Drawing.Size(75, 23);
            this.button_Ok.TabIndex = 4;
            this.button_Ok.Text = "button_Ok";
            this.button_Ok.UseVisualStyleBackColor = true;
            this.button_Ok.Click += new System.EventHandler(this.ok_button_Click);
            // 
            // grBox_GrAddress
            // 
            this.grBox_GrAddress.Controls.Add(this.label_Type);
            this.grBox_GrAddress.Controls.Add(this.label_Size);
            this.grBox_GrAddress.Controls.Add(this.comboBox_Typ);
            this.grBox_GrAddress.Controls.Add(this.label_StartAdress);
            this.grBox_GrAddress.Controls.Add(this.numericUpDown_Size);
            this.grBox_GrAddress.Controls.Add(this.numericUpDown_StartAdress);
            this.grBox_GrAddress.Location = new System.Drawing.Point(3, 3);
            this.grBox_GrAddress.Name = "grBox_GrAddress";
            this.grBox_GrAddress.Size = new System.Drawing.Size(236, 67);
            this.grBox_GrAddress.TabIndex = 0;
            this.grBox_GrAddress.TabStop = false;
            this.grBox_GrAddress.Text = "grBox_GrAddress";
            // 
            // label_Type
            // 
            this.label_Type.AutoSize = true;
            this.label_Type.Location = new System.Drawing.Point(158, 16);
            this.label_Type.Name = "label_Type";
            this.label_Type.Size = new System.Drawing.Size(59, 13);
            this.label_Type.TabIndex = 23;
            this.label_Type.Text = "label_Type";
            // 
            // comboBox_Typ
            // 
            this.comboBox_Typ.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Typ.FormattingEnabled = true;
            this.comboBox_Typ.Location = new System.Drawing.Point(161, 32);
            this.comboBox_Typ.Name = "comboBox_Typ";
            this.comboBox_Typ.Size = new System.Drawing.Size(70, 21);
            this.comboBox_Typ.TabIndex = 2;
            // 
            // GroupBox_Name
            // 
            this.GroupBox_Name.Controls.Add(this.textBox_Name);
            this.GroupBox_Name.Location = new System.Drawing.Point(3, 76);
            this.GroupBox_Name.Name = "GroupBox_Name";
            this.GroupBox_Name.Size = new System.Drawing.Size(236, 54);
            this.GroupBox_Name.TabIndex = 24;
            this.GroupBox_Name.TabStop = false;
            this.GroupBox_Name.Text = "GroupBox_Name";
            // 
            // AddKnxFreeRange
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_Ok);
            this.Controls.Add(this.grBox_GrAddress);
            this.Controls.Add(this.GroupBox_Name);
            this.Name = "AddKnxFreeRange";
            this.Size = new System.Drawing.Size(244, 164);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_StartAdress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Size)).EndInit();
            this.grBox_GrAddress.ResumeLayout(false);
            this.grBox_GrAddress.PerformLayout();
            this.GroupBox_Name.ResumeLayout(false);
            this.GroupBox_Name.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Label label_Size;
        private System.Windows.Forms.Label label_StartAdress;
        private System.Windows.Forms.NumericUpDown numericUpDown_StartAdress;
        private System.Windows.Forms.TextBox textBox_Name;
        private System.Windows.Forms.NumericUpDown numericUpDown_Size;
        private System.Windows.Forms.Button button_Ok;
        private System.Windows.Forms.GroupBox grBox_GrAddress;
        private System.Windows.Forms.GroupBox GroupBox_Name;
        private System.Windows.Forms.ComboBox comboBox_Typ;
        private System.Windows.Forms.Label label_Type;
    }
}
