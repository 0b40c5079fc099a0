namespace WelraTia.Ett.Gui
{
    partial class AddKnxGroupForm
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
            this.addKnxGroup1 = new WelraTia.Ett.Gui.AddKnxGroup();
            this.SuspendLayout();
            // 
            // addKnxGroup1
            // 
            this.addKnxGroup1.Dock = System.Windows.Forms.DockStyle.Top;
            this.addKnxGroup1.Location = new System.Drawing.Point(6, 6);
            this.addKnxGroup1.Margin = new System.Windows.Forms.Padding(0);
            this.addKnxGroup1.Name = "addKnxGroup1";
            this.addKnxGroup1.Size = new System.Drawing.Size(316, 162);
            this.addKnxGroup1.TabIndex = 0;
            // 
            // AddKnxGroupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(328, 165);
            this.Controls.Add(this.addKnxGroup1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddKnxGroupForm";
            this.Padding = new System.Windows.Forms.Padding(6);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "AddKnxGroupForm";
            this.ResumeLayout(false);

        }

        #endregion

        private AddKnxGroup addKnxGroup1;
    }
}
