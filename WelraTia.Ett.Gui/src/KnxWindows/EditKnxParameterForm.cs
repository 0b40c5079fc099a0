/*
 * A fixed-size dialog whose whole client area is filled by one EditKnxParameter panel. When shown
 * with an owner and manual start position, it places itself relative to the owner, using the
 * owner's count of owned forms. It registers with WindowManager when shown and unregisters when
 * closed.
 */
using System;
using System.Windows.Forms;
using WelraTia.Ett.Logic.Presenter;
using ZALNOVIO.ALBEZO.Language;

namespace WelraTia.Ett.Gui.KnxWindows
{
    public class EditKnxParameterForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private EditKnxParameter editKnxParameter1;

        public EditKnxParameterForm()
        {
            InitializeComponent();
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
                // The position comes from the owner's bounds, this form's size and the owner's
                // number of owned forms, and is applied only with an owner and manual placement.
                Location = WindowPositionHelper.CalculatePos(Owner.Left, Owner.Width, Width, Owner.Top, Owner.Height, Height, Owner.OwnedForms.Length);
            }

            // response at open window
            WindowManager.Instance.AddWindow(this);
        }
      

        /// <summary>
        /// Pairs with AddWindow in OnShown, so the form is unregistered once it closes.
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

        /// <summary>
        /// The panel is docked to fill a client area of 303 by 174 with no padding.
        /// </summary>
        private void InitializeComponent()
        {
            this.editKnxParameter1 = new WelraTia.Ett.Gui.KnxWindows.EditKnxParameter();
            this.SuspendLayout();
            // 
            // editKnxParameter1
            // 
            this.editKnxParameter1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editKnxParameter1.Location = new System.Drawing.Point(0, 0);
            this.editKnxParameter1.Name = "editKnxParameter1";
            this.editKnxParameter1.Size = new System.Drawing.Size(303, 174);
            // 
            // EditKnxParameterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(303, 174);
            this.Controls.Add(this.editKnxParameter1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditKnxParameterForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "EditKnxParameterForm";
            this.ResumeLayout(false);
        }

        
        #endregion
    }
}
