namespace WelraTia.Ett.Gui
{
    partial class GatewayModeSelectorForm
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
            this.gatewayModeSelector1 = new WelraTia.Ett.Gui.GatewayModeSelector();
            this.SuspendLayout();
            // 
            // gatewayModeSelector1
            // 
            this.gatewayModeSelector1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gatewayModeSelector1.Location = new System.Drawing.Point(0, 0);
            this.gatewayModeSelector1.Name = "gatewayModeSelector1";
            this.gatewayModeSelector1.Size = new System.Drawing.Size(422, 153);
            this.gatewayModeSelector1.TabIndex = 0;
            // 
            // GatewayModeSelectorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(422, 153);
            this.Controls.Add(this.gatewayModeSelector1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GatewayModeSelectorForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "GatewayModeSelectorForm";
            this.ResumeLayout(false);
        }

        #endregion

        private GatewayModeSelector gatewayModeSelector1;
    }
}
