namespace WelraTia.Ett.Gui.SettingsWindows
{
    partial class LimitParamsForm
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
            this.limitParams1 = new WelraTia.Ett.Gui.SettingsWindows.LimitParams();
            this.SuspendLayout();
            // 
            // limitParams1
            // 
            this.limitParams1.CyclicSending = 1;
            this.limitParams1.ExtLimitsSelected = -1;
            this.limitParams1.Hysteresis = 1;
            this.limitParams1.LimitFunctionsSelected = -1;
            this.limitParams1.LimitValue = 1;
            this.limitParams1.Location = new System.Drawing.Point(12, 12);
            this.limitParams1.Name = "limitParams1";
            this.limitParams1.PowerDownDelay = 1;
            this.limitParams1.PowerUpDelay = 1;
            this.limitParams1.SendOnChange = false;
            this.limitParams1.Size = new System.Drawing.Size(415, 438);
            this.limitParams1.TabIndex = 0;
            // 
            // LimitParamsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 446);
            this.Controls.Add(this.limitParams1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LimitParamsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "LimitParamsForm";
            this.ResumeLayout(false);

        }

        #endregion

        private LimitParams limitParams1;
    }
}
