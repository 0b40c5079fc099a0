/*
 * Hosts the DmxSettings view, docked to fill a window that has no icon, no taskbar entry and no
 * minimize or maximize buttons. The window translates its own texts, places itself relative to its
 * owner when shown, and stays registered with WindowManager while open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WelraTia.Ett.Logic.Presenter;
using ZALNOVIO.ALBEZO.Language;

namespace WelraTia.Ett.Gui.DmxWindows
{
    public class DmxSettingsForm : Form
	{
        private DmxSettings dmxSettings1;
        private System.ComponentModel.IContainer components = null;

		public DmxSettingsForm()
		{
			InitializeComponent();
            Translate();
        }        

        private void Translate()
        {
            ETTTranslator translatoer = ETTTranslator.Instance;
            string nameSpace = ETTTranslator.NameSpace(System.Reflection.MethodBase.GetCurrentMethod());
            translatoer.Translate(nameSpace, this);            
        }

        protected override void OnShown(EventArgs e)
        {
 	        base.OnShown(e);

            // The designer sets StartPosition to Manual, so positioning applies whenever there is
            // an owner. The owner's count of owned forms is passed along with both windows'
            // bounds.
            if (Owner != null && StartPosition == FormStartPosition.Manual)
            {
                this.Location = WindowPositionHelper.CalculatePos(Owner.Left, Owner.Width, this.Width,
                                                                  Owner.Top, Owner.Height, this.Height,
                                                                  Owner.OwnedForms.Length);
            }

            // Registration on first show is paired with removal in OnClosed.
            WindowManager.Instance.AddWindow(this);
        }

        protected override void OnClosed (EventArgs e)
		{
			WindowManager.Instance.RemoveWindow(this);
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
            this.dmxSettings1 = new WelraTia.Ett.Gui.DmxWindows.DmxSettings();
            this.SuspendLayout();
            // 
            // dmxSettings1
            // 
            this.dmxSettings1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dmxSettings1.Location = new System.Drawing.Point(0, 0);
            this.dmxSettings1.Name = "dmxSettings1";
            this.dmxSettings1.Size = new System.Drawing.Size(444, 133);
            this.dmxSettings1.TabIndex = 0;
            // 
            // DmxSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(444, 133);
            this.Controls.Add(this.dmxSettings1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(460, 171);
            this.Name = "DmxSettingsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "DmxSettingsForm";
            this.ResumeLayout(false);
        }
    }
}
