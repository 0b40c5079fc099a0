/*
 * Wraps one EditDmxObject control in a fixed-size dialog without maximize or minimize box, icon or
 * taskbar entry. The constructor builds and then translates the controls. On first show the dialog
 * places itself relative to its owner and joins WindowManager, and it leaves again on close.
 */
using WelraTia.Ett.Logic.Presenter;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WelraTia.Ett.Gui
{
    /// <summary>
    /// <c>EditDmxObjectForm</c> ist Klasse der GUI-Nstanz zum Editieren der KNX-Eigenschaften
    /// eines <see cref="DmxChannel"/>-Objektes.
    /// </summary>
    public class EditDmxObjectForm : Form
    {
        private EditDmxObject editDmxObject1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Konstruktor <c>EditDmxObjectForm</c>.
        /// </summary>
        public EditDmxObjectForm()
        {
            // InitializeComponent runs first because Translate works on the controls it creates.
            InitializeComponent();
            Translate();
        }


        private void Translate()
        {
            ZALNOVIO.ALBEZO.Language.ETTTranslator.Instance.Translate(ZALNOVIO.ALBEZO.Language.ETTTranslator.NameSpace(System.Reflection.MethodBase.GetCurrentMethod()), this);
        }

        /// <summary>
        /// CalculatePos receives the owner's and this form's horizontal and vertical bounds plus
        /// how many forms the owner already owns. It runs only with an owner and a Manual start
        /// position, which the designer sets.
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
        /// Pairs with the AddWindow call in OnShown.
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
                editDmxObject1 = new EditDmxObject();
                SuspendLayout();
                // 
                // editDmxObject1
                // 
                editDmxObject1.Dock = DockStyle.Fill;
                editDmxObject1.Location = new Point(6, 6);
                editDmxObject1.Name = "editDmxObject1";
                editDmxObject1.Size = new Size(306, 243);
                editDmxObject1.TabIndex = 0;
                // 
                // EditDmxObjectForm
                // 
                AutoScaleDimensions = new SizeF(6F, 13F);
                AutoScaleMode = AutoScaleMode.Font;
                ClientSize = new Size(318, 255);
                Controls.Add(editDmxObject1);
                FormBorderStyle = FormBorderStyle.FixedDialog;
                MaximizeBox = false;
                MinimizeBox = false;
                Name = "EditDmxObjectForm";
                Padding = new Padding(6);
                ShowIcon = false;
                ShowInTaskbar = false;
                StartPosition = FormStartPosition.Manual;
                Text = "EditDmxObjectForm";
                ResumeLayout(false);
            }
        }
        #endregion
    }
}
