namespace WelraTia.Ett.Gui
{
    partial class Ets4ImportForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ets4Import1 = new WelraTia.Ett.Gui.Ets4Import();
            this.SuspendLayout();
            // 
            // ets4Import1
            // 
            this.ets4Import1.FileFilter = "XML (*.xml)|*.xml";
            this.ets4Import1.Location = new System.Drawing.Point(12, 12);
            this.ets4Import1.Name = "ets4Import1";
            this.ets4Import1.Seperator = WelraTia.Ett.Logic.Seperator.Comma;
            this.ets4Import1.Size = new System.Drawing.Size(383, 352);
            this.ets4Import1.TabIndex = 0;
            // 
            // Ets4ImportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(405, 371);
            this.Controls.Add(this.ets4Import1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Ets4ImportForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Ets4ImportForm";
            this.ResumeLayout(false);

        }

        #endregion

        private Ets4Import ets4Import1;
    }
}
