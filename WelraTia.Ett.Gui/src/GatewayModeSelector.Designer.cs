namespace WelraTia.Ett.Gui
{
    partial class GatewayModeSelector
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
            this.groupBox_MasterSlave = new System.Windows.Forms.GroupBox();
            this.radioButton_DmxSlave = new System.Windows.Forms.RadioButton();
            this.radioButton_DmxMaster = new System.Windows.Forms.RadioButton();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.btn_Ok = new System.Windows.Forms.Button();
            this.saveFileDialog_SaveProject = new System.Windows.Forms.SaveFileDialog();
            this.groupBox_MasterSlave.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_MasterSlave
            // 
            this.groupBox_MasterSlave.Controls.Add(this.radioButton_DmxSlave);
            this.groupBox_MasterSlave.Controls.Add(this.radioButton_DmxMaster);
            this.groupBox_MasterSlave.Location = new System.Drawing.Point(29, 25);
            this.groupBox_MasterSlave.Name = "groupBox_MasterSlave";
            this.groupBox_MasterSlave.Size = new System.Drawing.Size(366, 77);
            this.groupBox_MasterSlave.TabIndex = 0;
            this.groupBox_MasterSlave.TabStop = false;
            this.groupBox_MasterSlave.Text = "groupBox_MasterSlave";
            // 
            // radioButton_DmxSlave
            // 
            this.radioButton_DmxSlave.AutoSize = true;
            this.radioButton_DmxSlave.Location = new System.Drawing.Point(30, 42);
            this.radioButton_DmxSlave.Name = "radioButton_DmxSlave";
            this.radioButton_DmxSlave.Size = new System.Drawing.Size(133, 17);
            this.radioButton_DmxSlave.TabIndex = 1;
            this.radioButton_DmxSlave.TabStop = true;
            this.radioButton_DmxSlave.Text = "radioButton_DmxSlave";
            this.radioButton_DmxSlave.UseVisualStyleBackColor = true;
            // 
            // radioButton_DmxMaster
            // 
            this.radioButton_DmxMaster.AutoSize = true;
            this.radioButton_DmxMaster.Location = new System.Drawing.Point(30, 19);
            this.radioButton_DmxMaster.Name = "radioButton_DmxMaster";
            this.radioButton_DmxMaster.Size = new System.Drawing.Size(138, 17);
            this.radioButton_DmxMaster.TabIndex = 0;
            this.radioButton_DmxMaster.TabStop = true;
            this.radioButton_DmxMaster.Text = "radioButton_DmxMaster";
            this.radioButton_DmxMaster.UseVisualStyleBackColor = true;
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Location = new System.Drawing.Point(328, 119);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.TabIndex = 5;
            this.btn_Cancel.Text = "btn_Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.Cancle_button_Click);
            // 
            // btn_Ok
            // 
            this.btn_Ok.Location = new System.Drawing.Point(247, 119);
            this.btn_Ok.Name = "btn_Ok";
            this.btn_Ok.Size = new System.Drawing.Size(75, 23);
            this.btn_Ok.TabIndex = 4;
            this.btn_Ok.Text = "btn_Ok";
            this.btn_Ok.UseVisualStyleBackColor = true;
            this.btn_Ok.Click += new System.EventHandler(this.ok_button_Click);
            // 
            // GatewayModeSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_Ok);
            this.Controls.Add(this.groupBox_MasterSlave);
            this.Name = "GatewayModeSelector";
            this.Size = new System.Drawing.Size(436, 156);
            this.groupBox_MasterSlave.ResumeLayout(false);
            this.groupBox_MasterSlave.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox_MasterSlave;
        private System.Windows.Forms.RadioButton radioButton_DmxSlave;
        private System.Windows.Forms.RadioButton radioButton_DmxMaster;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.Button btn_Ok;
        private System.Windows.Forms.SaveFileDialog saveFileDialog_SaveProject;
    }
}
