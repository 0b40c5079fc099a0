/*
 * Wraps one EditDmxGroup control in a fixed-size dialog with no maximize or minimize box, no icon
 * and no taskbar entry. After building and translating its controls, it waits until first show to
 * position itself against its owner and register with WindowManager. It unregisters when closed.
 */
using WelraTia.Ett.Logic.Presenter;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WelraTia.Ett.Gui
{
    /// <summary>
    /// <c>EditDmxGroupForm</c> ist Klasse der GUI-Nstanz zum Editieren der Gruppendaten eines <see cref="DmxChannel"/>-Objektes.
    /// </summary>
    public class EditDmxGroupForm : Form
    {
        private EditDmxGroup editDmxGroup1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Konstruktor <c>EditDmxGroupForm</c>.
        /// </summary>
        public EditDmxGroupForm()
        {
            // Translate follows InitializeComponent so the controls, whose designer texts are just
            // their own names, already exist.
            InitializeComponent();
            Translate();
        }


        private void Translate()
        {
            ZALNOVIO.ALBEZO.Language.ETTTranslator.Instance.Translate(ZALNOVIO.ALBEZO.Language.ETTTranslator.NameSpace(System.Reflection.MethodBase.GetCurrentMethod()), this);
        }

        /// <summary>
        /// Positioning only happens when there is an owner and StartPosition is Manual, as the
        /// designer sets it. The owner's count of owned forms goes into CalculatePos along with
        /// both windows' bounds.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            if (this.Owner != null && this.StartPosition == FormStartPosition.Manual)
            {
                Location = WindowPositionHelper.CalculatePos(this.Owner.Left, this.Owner.Width, this.Width,
                                                         this.Owner.Top, this.Owner.Height, this.Height,
                                                         this.Owner.OwnedForms.Length);
            }
            WindowManager.Instance.AddWindow(this);
        }

        /// <summary>
        /// Undoes the AddWindow call made in OnShown.
        /// </summary>
        protected override void OnClosed(EventArgs e)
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

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            { 
                editDmxGroup1 = new EditDmxGroup();
                SuspendLayout();
                // 
                // editDmxGroup1
                // 
                editDmxGroup1.Dock = DockStyle.Fill;
                editDmxGroup1.Location = new Point(6, 6);
                editDmxGroup1.Name = "editDmxGroup1";
                editDmxGroup1.Size = new Size(314, 101);
                editDmxGroup1.TabIndex = 0;
                // 
                // EditDmxGroupForm
                // 
                AutoScaleDimensions = new SizeF(6F, 13F);
                AutoScaleMode = AutoScaleMode.Font;
                ClientSize = new Size(326, 113);
                Controls.Add(editDmxGroup1);
                FormBorderStyle = FormBorderStyle.FixedDialog;
                MaximizeBox = false;
                MinimizeBox = false;
                Name = "EditDmxGroupForm";
                Padding = new Padding(6);
                ShowIcon = false;
                ShowInTaskbar = false;
                StartPosition = FormStartPosition.Manual;
                Text = "EditDmxGroupForm";
                ResumeLayout(false);
            }
        }
        #endregion
    }
}
