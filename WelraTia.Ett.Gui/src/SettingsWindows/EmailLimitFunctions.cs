/*
 * Lays out four drop-down lists and two bold header labels in a group box that fills the control.
 * The lists are anchored top-right, so they follow the right edge when the control is resized.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace WelraTia.Ett.Gui.SettingsWindows
{
    public partial class EmailLimitFunctions : UserControl
    {
        private System.Windows.Forms.Label labelKnxOperatorHeader;
        private System.Windows.Forms.GroupBox groupBoxLimitFunctions;
        private System.Windows.Forms.Label labelKnxEmailHeader;
        private System.Windows.Forms.ComboBox comboBoxEMailKnx4;
        private System.Windows.Forms.ComboBox comboBoxEMailKnx3;
        private System.Windows.Forms.ComboBox comboBoxEMailKnx2;
        private System.Windows.Forms.ComboBox comboBoxEMailKnx1;
        /// <summary>
        /// Nothing is ever added to this container, so Dispose only reaches the base control.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public EmailLimitFunctions()
        {
            this.InitializeComponent();
        }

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
            this.labelKnxOperatorHeader = new System.Windows.Forms.Label();
            this.groupBoxLimitFunctions = new System.Windows.Forms.GroupBox();
            this.labelKnxEmailHeader = new System.Windows.Forms.Label();
            this.comboBoxEMailKnx4 = new System.Windows.Forms.ComboBox();
            this.comboBoxEMailKnx3 = new System.Windows.Forms.ComboBox();
            this.comboBoxEMailKnx2 = new System.Windows.Forms.ComboBox();
            this.comboBoxEMailKnx1 = new System.Windows.Forms.ComboBox();
            this.groupBoxLimitFunctions.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelKnxOperatorHeader
            // 
            this.labelKnxOperatorHeader.AutoSize = true;
            this.labelKnxOperatorHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelKnxOperatorHeader.Location = new System.Drawing.Point(6, 24);
            this.labelKnxOperatorHeader.Name = "labelKnxOperatorHeader";
            this.labelKnxOperatorHeader.Size = new System.Drawing.Size(145, 13);
            this.labelKnxOperatorHeader.TabIndex = 2;
            this.labelKnxOperatorHeader.Text = "labelKnxOperatorHeader";
            // 
            // groupBoxLimitFunctions
            // 
            this.groupBoxLimitFunctions.Controls.Add(this.labelKnxOperatorHeader);
            this.groupBoxLimitFunctions.Controls.Add(this.labelKnxEmailHeader);
            this.groupBoxLimitFunctions.Controls.Add(this.comboBoxEMailKnx4);
            this.groupBoxLimitFunctions.Controls.Add(this.comboBoxEMailKnx3);
            this.groupBoxLimitFunctions.Controls.Add(this.comboBoxEMailKnx2);
            this.groupBoxLimitFunctions.Controls.Add(this.comboBoxEMailKnx1);
            this.groupBoxLimitFunctions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxLimitFunctions.Location = new System.Drawing.Point(0, 0);
            this.groupBoxLimitFunctions.Name = "groupBoxLimitFunctions";
            this.groupBoxLimitFunctions.Size = new System.Drawing.Size(515, 176);
            this.groupBoxLimitFunctions.TabIndex = 8;
            this.groupBoxLimitFunctions.TabStop = false;
            this.groupBoxLimitFunctions.Text = "groupBoxKnxEvents";
            // 
            // labelKnxEmailHeader
            // 
            this.labelKnxEmailHeader.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelKnxEmailHeader.AutoSize = true;
            this.labelKnxEmailHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelKnxEmailHeader.Location = new System.Drawing.Point(395, 24);
            this.labelKnxEmailHeader.Name = "labelKnxEmailHeader";
            this.labelKnxEmailHeader.Size = new System.Drawing.Size(126, 13);
            this.labelKnxEmailHeader.TabIndex = 3;
            this.labelKnxEmailHeader.Text = "labelKnxEmailHeader";
            // 
            // comboBoxEMailKnx4
            // 
            this.comboBoxEMailKnx4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxEMailKnx4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEMailKnx4.FormattingEnabled = true;
            this.comboBoxEMailKnx4.Location = new System.Drawing.Point(398, 121);
            this.comboBoxEMailKnx4.Name = "comboBoxEMailKnx4";
            this.comboBoxEMailKnx4.Size = new System.Drawing.Size(111, 21);
            this.comboBoxEMailKnx4.TabIndex = 27;
            // 
            // comboBoxEMailKnx3
            // 
            this.comboBoxEMailKnx3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxEMailKnx3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEMailKnx3.FormattingEnabled = true;
            this.comboBoxEMailKnx3.Location = new System.Drawing.Point(398, 94);
            this.comboBoxEMailKnx3.Name = "comboBoxEMailKnx3";
            this.comboBoxEMailKnx3.Size = new System.Drawing.Size(111, 21);
            this.comboBoxEMailKnx3.TabIndex = 21;
            // 
            // comboBoxEMailKnx2
            // 
            this.comboBoxEMailKnx2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxEMailKnx2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEMailKnx2.FormattingEnabled = true;
            this.comboBoxEMailKnx2.Location = new System.Drawing.Point(398, 67);
            this.comboBoxEMailKnx2.Name = "comboBoxEMailKnx2";
            this.comboBoxEMailKnx2.Size = new System.Drawing.Size(111, 21);
            this.comboBoxEMailKnx2.TabIndex = 15;
            // 
            // comboBoxEMailKnx1
            // 
            this.comboBoxEMailKnx1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxEMailKnx1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEMailKnx1.FormattingEnabled = true;
            this.comboBoxEMailKnx1.Location = new System.Drawing.Point(398, 40);
            this.comboBoxEMailKnx1.Name = "comboBoxEMailKnx1";
            this.comboBoxEMailKnx1.Size = new System.Drawing.Size(111, 21);
            this.comboBoxEMailKnx1.TabIndex = 9;
            // 
            // EmailLimitFunctions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxLimitFunctions);
            this.Name = "EmailLimitFunctions";
            this.Size = new System.Drawing.Size(515, 176);
            this.groupBoxLimitFunctions.ResumeLayout(false);
            this.groupBoxLimitFunctions.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
