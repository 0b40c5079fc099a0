/*
 * A fixed dialog that hosts a DecoupleSubGroup docked to fill its padded client area. When shown
 * with an owner and manual start position, it places itself relative to the owner, taking the
 * owner's count of owned forms into account. It registers with WindowManager when shown and
 * removes itself again when closed.
 */
using System;
using System.Windows.Forms;
using WelraTia.Ett.Logic.Presenter;
using ZALNOVIO.ALBEZO.Language;

namespace WelraTia.Ett.Gui.DmxWindows
{
    /// <summary>
    /// Form to decouple a subgroup or subfolder.
    /// </summary>
    public class DecoupleSubGroupForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Gui.DmxWindows.DecoupleSubGroup decoupleSubGroup1;

        public DecoupleSubGroupForm()
        {
            InitializeComponent();
            // Translation runs after the controls exist, since it works on them.
            Translate();
        }

        private void Translate()
        {
            ZALNOVIO.ALBEZO.Language.ETTTranslator.Instance.Translate(ZALNOVIO.ALBEZO.Language.ETTTranslator.NameSpace(System.Reflection.MethodInfo.GetCurrentMethod()), this);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            if (Owner != null && StartPosition == FormStartPosition.Manual)
            {
                // This applies only with an owner and manual placement, which the designer sets.
                // The position comes from the owner's bounds, this form's size and how many forms
                // the owner already owns.
                Location = WindowPositionHelper.CalculatePos(Owner.Left, Owner.Width, Width, Owner.Top, Owner.Height, Height, Owner.OwnedForms.Length);
            }

            // response at open window
            WindowManager.Instance.AddWindow(this);
        }
      

        /// <summary>
        /// Pairs with the AddWindow call in OnShown, so the form is unregistered once it closes.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            // response at close window 
            WindowManager.Instance.RemoveWindow(this);
        }

        #region Vom Komponenten-Designer generierter Code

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
            this.decoupleSubGroup1 = new WelraTia.Ett.Gui.DmxWindows.DecoupleSubGroup();
            this.SuspendLayout();
            // 
            // decoupleSubGroup1
            // 
            this.decoupleSubGroup1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.decoupleSubGroup1.Location = new System.Drawing.Point(6, 6);
            this.decoupleSubGroup1.Name = "decoupleSubGroup1";
            this.decoupleSubGroup1.Size = new System.Drawing.Size(336, 192);
            this.decoupleSubGroup1.TabIndex = 0;
            // 
            // DecoupleSubGroupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(348, 204);
            this.Controls.Add(this.decoupleSubGroup1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DecoupleSubGroupForm";
            this.Padding = new System.Windows.Forms.Padding(6);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "DecoupleSubGroupForm";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
