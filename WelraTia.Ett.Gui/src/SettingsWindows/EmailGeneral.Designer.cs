using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace WelraTia.Ett.Gui.SettingsWindows
{
    public partial class EmailGeneral : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox groupBoxInterneEvents;
        private System.Windows.Forms.Label labelInternLabelHeader;
        private System.Windows.Forms.Label labelInternEmailHeader;
        private System.Windows.Forms.ComboBox comboBoxComunicationFailure;
        private System.Windows.Forms.Label labelEMailIntern3;
        private System.Windows.Forms.ComboBox comboBoxRestart;
        private System.Windows.Forms.Label labelEMailIntern2;
        private System.Windows.Forms.ComboBox comboBoxVoltageLoss;
        private System.Windows.Forms.Label labelEMailIntern1;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.GroupBox groupBoxInfo;
        private System.Windows.Forms.TextBox textBoxInfo;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_Outer;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_Inner;
        private System.Windows.Forms.Panel panel1;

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
            this.groupBoxInterneEvents = new System.Windows.Forms.GroupBox();
            this.labelInternLabelHeader = new System.Windows.Forms.Label();
            this.labelInternEmailHeader = new System.Windows.Forms.Label();
            this.comboBoxComunicationFailure = new System.Windows.Forms.ComboBox();
            this.labelEMailIntern3 = new System.Windows.Forms.Label();
            this.comboBoxRestart = new System.Windows.Forms.ComboBox();
            this.labelEMailIntern2 = new System.Windows.Forms.Label();
            this.comboBoxVoltageLoss = new System.Windows.Forms.ComboBox();
            this.labelEMailIntern1 = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.groupBoxInfo = new System.Windows.Forms.GroupBox();
            this.textBoxInfo = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel_Outer = new TableLayoutPanel();
            this.tableLayoutPanel_Inner = new TableLayoutPanel();
            panel1 = new Panel();
            this.groupBoxInterneEvents.SuspendLayout();
            this.groupBoxInfo.SuspendLayout();
            this.tableLayoutPanel_Outer.SuspendLayout();
            this.tableLayoutPanel_Inner.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxInterneEvents
            // 
            this.groupBoxInterneEvents.Controls.Add(this.labelInternLabelHeader);
            this.groupBoxInterneEvents.Controls.Add(this.labelInternEmailHeader);
            this.groupBoxInterneEvents.Controls.Add(this.comboBoxComunicationFailure);
            this.groupBoxInterneEvents.Controls.Add(this.labelEMailIntern3);
            this.groupBoxInterneEvents.Controls.Add(this.comboBoxRestart);
            this.groupBoxInterneEvents.Controls.Add(this.labelEMailIntern2);
            this.groupBoxInterneEvents.Controls.Add(this.comboBoxVoltageLoss);
            this.groupBoxInterneEvents.Controls.Add(this.labelEMailIntern1);
            this.groupBoxInterneEvents.Dock = DockStyle.Fill;
            this.groupBoxInterneEvents.Location = new System.Drawing.Point(3, 3);
            this.groupBoxInterneEvents.Name = "groupBoxInterneEvents";
            this.groupBoxInterneEvents.Size = new System.Drawing.Size(207, 121);
            this.groupBoxInterneEvents.TabIndex = 11;
            this.groupBoxInterneEvents.TabStop = false;
            this.groupBoxInterneEvents.Text = "groupBoxInterneEvents";
            // 
            // labelInternLabelHeader
            // 
            this.labelInternLabelHeader.AutoSize = true;
            this.labelInternLabelHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelInternLabelHeader.Location = new System.Drawing.Point(6, 24);
            this.labelInternLabelHeader.Name = "labelInternLabelHeader";
            this.labelInternLabelHeader.Size = new System.Drawing.Size(139, 13);
            this.labelInternLabelHeader.TabIndex = 0;
            this.labelInternLabelHeader.Text = "labelInternLabelHeader";
            // 
            // labelInternEmailHeader
            // 
            this.labelInternEmailHeader.AutoSize = true;
            this.labelInternEmailHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelInternEmailHeader.Location = new System.Drawing.Point(146, 22);
            this.labelInternEmailHeader.Name = "labelInternEmailHeader";
            this.labelInternEmailHeader.Size = new System.Drawing.Size(138, 13);
            this.labelInternEmailHeader.TabIndex = 1;
            this.labelInternEmailHeader.Text = "labelInternEmailHeader";
            // 
            // comboBoxComunicationFailure
            // 
            this.comboBoxComunicationFailure.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.comboBoxComunicationFailure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxComunicationFailure.FormattingEnabled = true;
            this.comboBoxComunicationFailure.Location = new System.Drawing.Point(102, 94);
            this.comboBoxComunicationFailure.Name = "comboBoxComunicationLoss";
            this.comboBoxComunicationFailure.Size = new System.Drawing.Size(99, 21);
            this.comboBoxComunicationFailure.TabIndex = 7;
            // 
            // labelEMailIntern3
            // 
            this.labelEMailIntern3.AutoSize = true;
            this.labelEMailIntern3.Location = new System.Drawing.Point(6, 97);
            this.labelEMailIntern3.Name = "labelEMailIntern3";
            this.labelEMailIntern3.Size = new System.Drawing.Size(88, 13);
            this.labelEMailIntern3.TabIndex = 6;
            this.labelEMailIntern3.Text = "labelEMailIntern3";
            // 
            // comboBoxRestart
            // 
            this.comboBoxRestart.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.comboBoxRestart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRestart.FormattingEnabled = true;
            this.comboBoxRestart.Location = new System.Drawing.Point(102, 67);
            this.comboBoxRestart.Name = "comboBoxRestart";
            this.comboBoxRestart.Size = new System.Drawing.Size(99, 21);
            this.comboBoxRestart.TabIndex = 5;
            // 
            // labelEMailIntern2
            // 
            this.labelEMailIntern2.AutoSize = true;
            this.labelEMailIntern2.Location = new System.Drawing.Point(6, 70);
            this.labelEMailIntern2.Name = "labelEMailIntern2";
            this.labelEMailIntern2.Size = new System.Drawing.Size(88, 13);
            this.labelEMailIntern2.TabIndex = 4;
            this.labelEMailIntern2.Text = "labelEMailIntern2";
            // 
            // comboBoxVoltageLoss
            // 
            this.comboBoxVoltageLoss.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.comboBoxVoltageLoss.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxVoltageLoss.FormattingEnabled = true;
            this.comboBoxVoltageLoss.Location = new System.Drawing.Point(102, 40);
            this.comboBoxVoltageLoss.Name = "comboBoxVoltageLoss";
            this.comboBoxVoltageLoss.Size = new System.Drawing.Size(99, 21);
            this.comboBoxVoltageLoss.TabIndex = 3;
            // 
            // labelEMailIntern1
            // 
            this.labelEMailIntern1.AutoSize = true;
            this.labelEMailIntern1.Location = new System.Drawing.Point(6, 43);
            this.labelEMailIntern1.Name = "labelEMailIntern1";
            this.labelEMailIntern1.Size = new System.Drawing.Size(88, 13);
            this.labelEMailIntern1.TabIndex = 2;
            this.labelEMailIntern1.Text = "labelEMailIntern1";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(87, 7);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 10;
            this.buttonCancel.Text = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(6, 7);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 12;
            this.buttonOk.Text = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // groupBoxInfo
            // 
            this.groupBoxInfo.Controls.Add(this.textBoxInfo);
            this.groupBoxInfo.Dock = DockStyle.Fill;
            this.groupBoxInfo.Location = new System.Drawing.Point(3, 3);
            this.groupBoxInfo.Name = "groupBoxInfo";
            this.groupBoxInfo.Size = new System.Drawing.Size(208, 81);
            this.groupBoxInfo.TabIndex = 13;
            this.groupBoxInfo.TabStop = false;
            this.groupBoxInfo.Text = "groupBoxInfo";
            // 
            // textBoxInfo
            // 
            this.textBoxInfo.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.textBoxInfo.Location = new System.Drawing.Point(6, 19);
            this.textBoxInfo.Multiline = true;
            this.textBoxInfo.Name = "textBoxInfo";
            this.textBoxInfo.ReadOnly = true;
            this.textBoxInfo.Size = new System.Drawing.Size(196, 56);
            this.textBoxInfo.TabIndex = 4;
            // 
            // tableLayoutPanel_Outer
            // 
            this.tableLayoutPanel_Outer.ColumnCount = 2;
            this.tableLayoutPanel_Outer.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_Outer.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_Outer.Controls.Add(this.tableLayoutPanel_Inner, 1, 0);
            this.tableLayoutPanel_Outer.Controls.Add(this.groupBoxInterneEvents, 0, 0);
            this.tableLayoutPanel_Outer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_Outer.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel_Outer.Name = "tableLayoutPanel_Outer";
            this.tableLayoutPanel_Outer.RowCount = 1;
            this.tableLayoutPanel_Outer.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_Outer.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel_Outer.Size = new System.Drawing.Size(427, 127);
            this.tableLayoutPanel_Outer.TabIndex = 14;
            // 
            // tableLayoutPanel_Inner
            // 
            this.tableLayoutPanel_Inner.ColumnCount = 1;
            this.tableLayoutPanel_Inner.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_Inner.Controls.Add(this.panel1, 0, 1);
            this.tableLayoutPanel_Inner.Controls.Add(this.groupBoxInfo, 0, 0);
            this.tableLayoutPanel_Inner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_Inner.Location = new System.Drawing.Point(213, 0);
            this.tableLayoutPanel_Inner.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel_Inner.Name = "tableLayoutPanel_Inner";
            this.tableLayoutPanel_Inner.RowCount = 2;
            this.tableLayoutPanel_Inner.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_Inner.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel_Inner.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel_Inner.Size = new System.Drawing.Size(214, 127);
            this.tableLayoutPanel_Inner.TabIndex = 14;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.panel1.Controls.Add(this.buttonCancel);
            this.panel1.Controls.Add(this.buttonOk);
            this.panel1.Location = new System.Drawing.Point(43, 93);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(171, 34);
            this.panel1.TabIndex = 15;
            // 
            // EmailGeneral
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel_Outer);
            this.MinimumSize = new System.Drawing.Size(427, 127);
            this.Name = "EmailGeneral";
            this.Size = new System.Drawing.Size(427, 127);
            this.groupBoxInterneEvents.ResumeLayout(false);
            this.groupBoxInterneEvents.PerformLayout();
            this.groupBoxInfo.ResumeLayout(false);
            this.groupBoxInfo.PerformLayout();
            this.tableLayoutPanel_Outer.ResumeLayout(false);
            this.tableLayoutPanel_Inner.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
