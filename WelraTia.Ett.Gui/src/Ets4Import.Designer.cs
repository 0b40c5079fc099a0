namespace WelraTia.Ett.Gui
{
    partial class Ets4Import
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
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
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox_Format = new System.Windows.Forms.GroupBox();
            this.radioButton_CSV = new System.Windows.Forms.RadioButton();
            this.radioButton_XML = new System.Windows.Forms.RadioButton();
            this.groupBox_CsvFormat = new System.Windows.Forms.GroupBox();
            this.checkBox_ExpMitKopf = new System.Windows.Forms.CheckBox();
            this.radioButton_1x2 = new System.Windows.Forms.RadioButton();
            this.radioButton_1x3 = new System.Windows.Forms.RadioButton();
            this.radioButton_2x1 = new System.Windows.Forms.RadioButton();
            this.radioButton_3x1 = new System.Windows.Forms.RadioButton();
            this.groupBox_CsvSeperator = new System.Windows.Forms.GroupBox();
            this.radioButton_Semikolon = new System.Windows.Forms.RadioButton();
            this.radioButton_Komma = new System.Windows.Forms.RadioButton();
            this.radioButton_Tabulator = new System.Windows.Forms.RadioButton();
            this.groupBox_ImportFilename = new System.Windows.Forms.GroupBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.button_OpenFileDialog = new System.Windows.Forms.Button();
            this.button_Help = new System.Windows.Forms.Button();
            this.button_Start = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.openFileDialog_ImportFile = new System.Windows.Forms.OpenFileDialog();
            this.groupBox_Format.SuspendLayout();
            this.groupBox_CsvFormat.SuspendLayout();
            this.groupBox_CsvSeperator.SuspendLayout();
            this.groupBox_ImportFilename.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_Format
            // 
            this.groupBox_Format.Controls.Add(this.radioButton_CSV);
            this.groupBox_Format.Controls.Add(this.radioButton_XML);
            this.groupBox_Format.Location = new System.Drawing.Point(3, 3);
            this.groupBox_Format.Name = "groupBox_Format";
            this.groupBox_Format.Size = new System.Drawing.Size(375, 52);
            this.groupBox_Format.TabIndex = 0;
            this.groupBox_Format.TabStop = false;
            this.groupBox_Format.Text = "groupBox_Format";
            // 
            // radioButton_CSV
            // 
            this.radioButton_CSV.AutoSize = true;
            this.radioButton_CSV.Location = new System.Drawing.Point(119, 19);
            this.radioButton_CSV.Name = "radioButton_CSV";
            this.radioButton_CSV.Size = new System.Drawing.Size(106, 17);
            this.radioButton_CSV.TabIndex = 1;
            this.radioButton_CSV.TabStop = true;
            this.radioButton_CSV.Text = "radioButton_CSV";
            this.radioButton_CSV.UseVisualStyleBackColor = true;
            // 
            // radioButton_XML
            // 
            this.radioButton_XML.AutoSize = true;
            this.radioButton_XML.Location = new System.Drawing.Point(6, 19);
            this.radioButton_XML.Name = "radioButton_XML";
            this.radioButton_XML.Size = new System.Drawing.Size(107, 17);
            this.radioButton_XML.TabIndex = 0;
            this.radioButton_XML.TabStop = true;
            this.radioButton_XML.Text = "radioButton_XML";
            this.radioButton_XML.UseVisualStyleBackColor = true;
            this.radioButton_XML.CheckedChanged += new System.EventHandler(this.radioButton_XML_CheckedChanged);
            // 
            // groupBox_CsvFormat
            // 
            this.groupBox_CsvFormat.Controls.Add(this.checkBox_ExpMitKopf);
            this.groupBox_CsvFormat.Controls.Add(this.radioButton_1x2);
            this.groupBox_CsvFormat.Controls.Add(this.radioButton_1x3);
            this.groupBox_CsvFormat.Controls.Add(this.radioButton_2x1);
            this.groupBox_CsvFormat.Controls.Add(this.radioButton_3x1);
            this.groupBox_CsvFormat.Location = new System.Drawing.Point(3, 61);
            this.groupBox_CsvFormat.Name = "groupBox_CsvFormat";
            this.groupBox_CsvFormat.Size = new System.Drawing.Size(375, 144);
            this.groupBox_CsvFormat.TabIndex = 1;
            this.groupBox_CsvFormat.TabStop = false;
            this.groupBox_CsvFormat.Text = "groupBox_CsvFormat";
            // 
            // checkBox_ExpMitKopf
            // 
            this.checkBox_ExpMitKopf.AutoSize = true;
            this.checkBox_ExpMitKopf.Location = new System.Drawing.Point(6, 122);
            this.checkBox_ExpMitKopf.Name = "checkBox_ExpMitKopf";
            this.checkBox_ExpMitKopf.Size = new System.Drawing.Size(134, 17);
            this.checkBox_ExpMitKopf.TabIndex = 6;
            this.checkBox_ExpMitKopf.Text = "checkBox_ExpMitKopf";
            this.checkBox_ExpMitKopf.UseVisualStyleBackColor = true;
            this.checkBox_ExpMitKopf.CheckedChanged += new System.EventHandler(this.checkBox_ExpMitKopf_CheckedChanged);
            // 
            // radioButton_1x2
            // 
            this.radioButton_1x2.AutoSize = true;
            this.radioButton_1x2.Location = new System.Drawing.Point(6, 88);
            this.radioButton_1x2.Name = "radioButton_1x2";
            this.radioButton_1x2.Size = new System.Drawing.Size(102, 17);
            this.radioButton_1x2.TabIndex = 5;
            this.radioButton_1x2.TabStop = true;
            this.radioButton_1x2.Text = "radioButton_1x2";
            this.radioButton_1x2.UseVisualStyleBackColor = true;
            // 
            // radioButton_1x3
            // 
            this.radioButton_1x3.AutoSize = true;
            this.radioButton_1x3.Location = new System.Drawing.Point(6, 65);
            this.radioButton_1x3.Name = "radioButton_1x3";
            this.radioButton_1x3.Size = new System.Drawing.Size(102, 17);
            this.radioButton_1x3.TabIndex = 4;
            this.radioButton_1x3.TabStop = true;
            this.radioButton_1x3.Text = "radioButton_1x3";
            this.radioButton_1x3.UseVisualStyleBackColor = true;
            // 
            // radioButton_2x1
            // 
            this.radioButton_2x1.AutoSize = true;
            this.radioButton_2x1.Location = new System.Drawing.Point(6, 42);
            this.radioButton_2x1.Name = "radioButton_2x1";
            this.radioButton_2x1.Size = new System.Drawing.Size(102, 17);
            this.radioButton_2x1.TabIndex = 3;
            this.radioButton_2x1.TabStop = true;
            this.radioButton_2x1.Text = "radioButton_2x1";
            this.radioButton_2x1.UseVisualStyleBackColor = true;
            // 
            // radioButton_3x1
            // 
            this.radioButton_3x1.AutoSize = true;
            this.radioButton_3x1.Location = new System.Drawing.Point(6, 19);
            this.radioButton_3x1.Name = "radioButton_3x1";
            this.radioButton_3x1.Size = new System.Drawing.Size(102, 17);
            this.radioButton_3x1.TabIndex = 2;
            this.radioButton_3x1.TabStop = true;
            this.radioButton_3x1.Text = "radioButton_3x1";
            this.radioButton_3x1.UseVisualStyleBackColor = true;
            // 
            // groupBox_CsvSeperator
            // 
            this.groupBox_CsvSeperator.Controls.Add(this.radioButton_Semikolon);
            this.groupBox_CsvSeperator.Controls.Add(this.radioButton_Komma);
            this.groupBox_CsvSeperator.Controls.Add(this.radioButton_Tabulator);
            this.groupBox_CsvSeperator.Location = new System.Drawing.Point(3, 211);
            this.groupBox_CsvSeperator.Name = "groupBox_CsvSeperator";
            this.groupBox_CsvSeperator.Size = new System.Drawing.Size(375, 50);
            this.groupBox_CsvSeperator.TabIndex = 2;
            this.groupBox_CsvSeperator.TabStop = false;
            this.groupBox_CsvSeperator.Text = "groupBox_CsvSeperator";
            // 
            // radioButton_Semikolon
            // 
            this.radioButton_Semikolon.AutoSize = true;
            this.radioButton_Semikolon.Location = new System.Drawing.Point(241, 19);
            this.radioButton_Semikolon.Name = "radioButton_Semikolon";
            this.radioButton_Semikolon.Size = new System.Drawing.Size(134, 17);
            this.radioButton_Semikolon.TabIndex = 2;
            this.radioButton_Semikolon.TabStop = true;
            this.radioButton_Semikolon.Text = "radioButton_Semikolon";
            this.radioButton_Semikolon.UseVisualStyleBackColor = true;
            this.radioButton_Semikolon.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButton_Komma
            // 
            this.radioButton_Komma.AutoSize = true;
            this.radioButton_Komma.Location = new System.Drawing.Point(119, 19);
            this.radioButton_Komma.Name = "radioButton_Komma";
            this.radioButton_Komma.Size = new System.Drawing.Size(120, 17);
            this.radioButton_Komma.TabIndex = 1;
            this.radioButton_Komma.TabStop = true;
            this.radioButton_Komma.Text = "radioButton_Komma";
            this.radioButton_Komma.UseVisualStyleBackColor = true;
            this.radioButton_Komma.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButton_Tabulator
            // 
            this.radioButton_Tabulator.AutoSize = true;
            this.radioButton_Tabulator.Location = new System.Drawing.Point(6, 19);
            this.radioButton_Tabulator.Name = "radioButton_Tabulator";
            this.radioButton_Tabulator.Size = new System.Drawing.Size(130, 17);
            this.radioButton_Tabulator.TabIndex = 0;
            this.radioButton_Tabulator.TabStop = true;
            this.radioButton_Tabulator.Text = "radioButton_Tabulator";
            this.radioButton_Tabulator.UseVisualStyleBackColor = true;
            this.radioButton_Tabulator.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // groupBox_ImportFilename
            // 
            this.groupBox_ImportFilename.Controls.Add(this.textBox1);
            this.groupBox_ImportFilename.Location = new System.Drawing.Point(3, 267);
            this.groupBox_ImportFilename.Name = "groupBox_ImportFilename";
            this.groupBox_ImportFilename.Size = new System.Drawing.Size(294, 48);
            this.groupBox_ImportFilename.TabIndex = 3;
            this.groupBox_ImportFilename.TabStop = false;
            this.groupBox_ImportFilename.Text = "groupBox_ImportFilename";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(6, 19);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(282, 20);
            this.textBox1.TabIndex = 0;
            // 
            // button_OpenFileDialog
            // 
            this.button_OpenFileDialog.Location = new System.Drawing.Point(303, 283);
            this.button_OpenFileDialog.Name = "button_OpenFileDialog";
            this.button_OpenFileDialog.Size = new System.Drawing.Size(75, 23);
            this.button_OpenFileDialog.TabIndex = 4;
            this.button_OpenFileDialog.Text = "button_OpenFileDialog";
            this.button_OpenFileDialog.UseVisualStyleBackColor = true;
            this.button_OpenFileDialog.Click += new System.EventHandler(this.button_OpenFileDialog_Click);
            // 
            // button_Help
            // 
            this.button_Help.Location = new System.Drawing.Point(3, 321);
            this.button_Help.Name = "button_Help";
            this.button_Help.Size = new System.Drawing.Size(75, 23);
            this.button_Help.TabIndex = 5;
            this.button_Help.Text = "button_Help";
            this.button_Help.UseVisualStyleBackColor = true;
            this.button_Help.Click += new System.EventHandler(this.button_Help_Click);
            // 
            // button_Start
            // 
            this.button_Start.Location = new System.Drawing.Point(222, 321);
            this.button_Start.Name = "button_Start";
            this.button_Start.Size = new System.Drawing.Size(75, 23);
            this.button_Start.TabIndex = 6;
            this.button_Start.Text = "button_Start";
            this.button_Start.UseVisualStyleBackColor = true;
            this.button_Start.Click += new System.EventHandler(this.button_Start_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Location = new System.Drawing.Point(303, 321);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 7;
            this.button_Cancel.Text = "button_Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // openFileDialog_ImportFile
            // 
            this.openFileDialog_ImportFile.FileName = "ImportFile";
            // 
            // Ets4Import
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_Start);
            this.Controls.Add(this.button_Help);
            this.Controls.Add(this.button_OpenFileDialog);
            this.Controls.Add(this.groupBox_ImportFilename);
            this.Controls.Add(this.groupBox_CsvSeperator);
            this.Controls.Add(this.groupBox_CsvFormat);
            this.Controls.Add(this.groupBox_Format);
            this.Name = "Ets4Import";
            this.Size = new System.Drawing.Size(383, 352);
            this.groupBox_Format.ResumeLayout(false);
            this.groupBox_Format.PerformLayout();
            this.groupBox_CsvFormat.ResumeLayout(false);
            this.groupBox_CsvFormat.PerformLayout();
            this.groupBox_CsvSeperator.ResumeLayout(false);
            this.groupBox_CsvSeperator.PerformLayout();
            this.groupBox_ImportFilename.ResumeLayout(false);
            this.groupBox_ImportFilename.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox_Format;
        private System.Windows.Forms.RadioButton radioButton_CSV;
        private System.Windows.Forms.RadioButton radioButton_XML;
        private System.Windows.Forms.GroupBox groupBox_CsvFormat;
        private System.Windows.Forms.CheckBox checkBox_ExpMitKopf;
        private System.Windows.Forms.RadioButton radioButton_1x2;
        private System.Windows.Forms.RadioButton radioButton_1x3;
        private System.Windows.Forms.RadioButton radioButton_2x1;
        private System.Windows.Forms.RadioButton radioButton_3x1;
        private System.Windows.Forms.GroupBox groupBox_CsvSeperator;
        private System.Windows.Forms.RadioButton radioButton_Semikolon;
        private System.Windows.Forms.RadioButton radioButton_Komma;
        private System.Windows.Forms.RadioButton radioButton_Tabulator;
        private System.Windows.Forms.GroupBox groupBox_ImportFilename;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button button_OpenFileDialog;
        private System.Windows.Forms.Button button_Help;
        private System.Windows.Forms.Button button_Start;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.OpenFileDialog openFileDialog_ImportFile;


    }
}
