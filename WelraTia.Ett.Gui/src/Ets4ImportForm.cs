/*
 * A fixed dialog that hosts the Ets4Import control and translates its texts. When shown it places
 * itself beside its owner and registers with WindowManager, and it unregisters when closed.
 */
using ZALNOVIO.ALBEZO.Language;
using WelraTia.Ett.Logic.Presenter;
using System;
using System.Windows.Forms;

namespace WelraTia.Ett.Gui
{
    public partial class Ets4ImportForm : Form
    {
        public Ets4ImportForm()
        {
            InitializeComponent();
            Translate();
        }

        private void Translate()
        {
            ETTTranslator.Instance.Translate(ETTTranslator.NameSpace(System.Reflection.MethodBase.GetCurrentMethod()), this);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            if (Owner != null && StartPosition == FormStartPosition.Manual)
            {
                // Used only when there is an owner and a manual start position. The owner's
                // bounds, this form's size and the owner's number of owned forms are passed to
                // CalculatePos.
                Location = WindowPositionHelper.CalculatePos(Owner.Left, Owner.Width, Width,
                                                             Owner.Top, Owner.Height, Height,
                                                             Owner.OwnedForms.Length);
            }

            WindowManager.Instance.AddWindow(this);
        }

        protected override void OnClosed(EventArgs e)
        {
            // Pairs with the AddWindow call in OnShown.
            WindowManager.Instance.RemoveWindow(this);
        }
    }
}
