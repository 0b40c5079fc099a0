namespace WelraTia.Ett.Gui
{
    partial class AddKnxFreeRangeForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.addKnxFreeRange1 = new WelraTia.Ett.Gui.AddKnxFreeRange();
            this.SuspendLayout();
            // 
            // addKnxFreeRange1
            // 
            this.addKnxFreeRange1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.addKnxFreeRange1.Location = new System.Drawing.Point(6, 6);
            this.addKnxFreeRange1.Name = "addKnxFreeRange1";
            this.addKnxFreeRange1.Size = new System.Drawing.Size(245, 163);
            this.addKnxFreeRange1.TabIndex = 0;
            // 
            // AddKnxFreeRangeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(257, 175);
            this.Controls.Add(this.addKnxFreeRange1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddKnxFreeRangeForm";
            this.Padding = new System.Windows.Forms.Padding(6);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "AddKnxFreeRangeForm";
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        #endregion

        private AddKnxFreeRange addKnxFreeRange1;
    }
}
