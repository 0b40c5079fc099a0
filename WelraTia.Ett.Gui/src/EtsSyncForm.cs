/*
 * Hosts an EtsSync control in a fixed-size dialog and ties the control's lifetime to the window.
 * Once shown, the form places itself beside its owner, registers with the window manager and then
 * starts the control's transaction. When it closes, it tells the control to close its connection
 * before the form unregisters.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZALNOVIO.ALBEZO.Language;

namespace WelraTia.Ett.Gui
{
    public class EtsSyncForm : Form
    {
        #region ###  Member  ###

        private EtsSync etsSync1;

        /// <summary>
        ///     Erforderliche Designervariable.
        /// </summary>
        private IContainer components = null;

        #endregion ###  Member  ###


        #region ###  Konstruktoren / Destrutoren  ###

        public EtsSyncForm()
        {
            //
            // Erforderlich für die Windows Form-Designerunterstützung
            //
            InitializeComponent();

            // This must run after InitializeComponent, because the translator works on the form's
            // controls, which do not exist before that call.
            Translate();
        }

        #endregion ###  Konstruktoren / Destrutoren  ###

        #region ###  Methoden  ###

        private void Translate()
        {
            var Translator = ETTTranslator.Instance;
            // The translation key comes from this Translate method itself, and the whole form is
            // passed so the translator can reach its child controls.
            var MethodName = ETTTranslator.NameSpace(System.Reflection.MethodInfo.GetCurrentMethod());
            Translator.Translate(MethodName, this);
        }

        #endregion ###  Methoden  ###

        #region ###  Events  ###

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // InitializeComponent sets StartPosition to Manual, so the repositioning really
            // depends only on whether an owner was given. The helper gets the owner's left, width,
            // top and height, this form's size, and how many forms the owner owns.
            if (Owner != null && StartPosition == FormStartPosition.Manual)
                Location = WindowPositionHelper.CalculatePos(Owner.Left, Owner.Width, Width,
                    Owner.Top, Owner.Height, Height, Owner.OwnedForms.Length);

            Logic.Presenter.WindowManager.Instance.AddWindow(this);

            // The transaction starts last, after the window has been placed and registered.
            etsSync1.InitTransaction();
        }

        protected override void OnClosed(EventArgs e)
        {
            Logic.Presenter.WindowManager.Instance.RemoveWindow(this);
        }

        #endregion ###  Events  ###

        #region ###  Code, der vom Windows Form-Designer generiert wurde  ###

        /// <summary>
        ///     Die Hauptfunktion für die Initialisierung. In dieser Funktion darf der
        ///     Code-Editor keine Änderungen vornehmen. Die Funktion sollte durch Verschieben des
        ///     zugehörigen Codes mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            etsSync1 = new EtsSync();
            SuspendLayout();
            // 
            // etsSync1
            // 
            etsSync1.EnableCloseButton = true;
            etsSync1.EnableOkButton = false;
            etsSync1.Location = new Point(12, 12);
            etsSync1.Name = "etsSync1";
            etsSync1.Size = new Size(451, 283);
            etsSync1.TabIndex = 0;
            // 
            // EtsSyncForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(471, 307);
            Controls.Add(etsSync1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "EtsSyncForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = "EtsSyncForm";
            FormClosing += new FormClosingEventHandler(EtsSyncForm_FormClosing);
            ResumeLayout(false);
        }


        #endregion

        private void etsSync1_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// FormClosing fires before OnClosed, so the control closes its connection before the form
        /// leaves the window manager.
        /// </summary>
        private void EtsSyncForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            etsSync1.CloseConnection();
        }

        /// <summary>
        ///     Die verwendeten Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (components != null)
                    components.Dispose();
            base.Dispose(disposing);
        }
    }
}
