/*
 * Hosts one EditDmxChannel control docked to fill a padded window and adjusts the window's shape
 * from that control's IsMaster state. The constructor builds the controls and hands the form to
 * the ETTTranslator. It then shrinks the form to a fixed dialog when the control is not a master.
 * On first show the form is placed against its owner and registered with WindowManager, and
 * closing unregisters it, so OnShown and OnClosed work as a pair.
 */
using WelraTia.Ett.Logic.Presenter;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WelraTia.Ett.Gui
{
    /// <summary>
    /// Klasse <c>EditDmxChannelForm</c>.
    /// Beinhaltet das <see cref="EditDmxChannel"/> GUI-Element, um <see cref="DmxChannel"/>-Objekte anzulegen
    /// und zu bearbeiten.
    /// </summary>
    public class EditDmxChannelForm : Form
    {
        private EditDmxChannel editDmxChannel1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Konstruktor <c>EditDmxChannelForm</c>.
        /// </summary>
        public EditDmxChannelForm()
        {
            // InitializeComponent must run first: it creates editDmxChannel1, which both Translate
            // and the IsMaster check below rely on.
            InitializeComponent();
            Translate();

            if (!editDmxChannel1.IsMaster)
            {
                SlaveOptic();
            }
        }

        /// <summary>
        /// MinimumSize is lowered before Size because the designer minimum of 459x400 would
        /// otherwise clamp the 300-high size back up to 400. The child's minimum drops from 429x300
        /// to 429x100 to fit.
        /// </summary>
        private void SlaveOptic()
        {
            MinimumSize = new Size(459, 300);
            Size = new Size(459, 300);
            editDmxChannel1.MinimumSize = new Size(429, 100);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
        }


        private void Translate()
        {
            ZALNOVIO.ALBEZO.Language.ETTTranslator.Instance.Translate(ZALNOVIO.ALBEZO.Language.ETTTranslator.NameSpace(System.Reflection.MethodBase.GetCurrentMethod()), this);
        }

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
                editDmxChannel1 = new EditDmxChannel();
                SuspendLayout();
                // 
                // editDmxChannel1
                // 
                editDmxChannel1.DimDown = 1;
                editDmxChannel1.DimUp = 1;
                editDmxChannel1.Dock = DockStyle.Fill;
                editDmxChannel1.InitValue = 0;
                editDmxChannel1.Location = new Point(6, 6);
                editDmxChannel1.MinimumSize = new Size(429, 300);
                editDmxChannel1.Name = "editDmxChannel1";
                editDmxChannel1.Size = new Size(431, 610);
                editDmxChannel1.TabIndex = 0;
                // 
                // EditDmxChannelForm
                // 
                AutoScaleDimensions = new SizeF(6F, 13F);
                AutoScaleMode = AutoScaleMode.Font;
                ClientSize = new Size(443, 622);
                Controls.Add(editDmxChannel1);
                MaximumSize = new Size(459, 660);
                MinimumSize = new Size(459, 400);
                Name = "EditDmxChannelForm";
                Padding = new Padding(6);
                ShowIcon = false;
                ShowInTaskbar = false;
                StartPosition = FormStartPosition.Manual;
                Text = "EditDmxChannelForm";
                ResumeLayout(false);
            }
        }
        #endregion
    }
}
