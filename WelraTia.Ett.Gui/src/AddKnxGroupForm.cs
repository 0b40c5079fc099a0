/*
 * A fixed dialog that hosts the AddKnxGroup control, translates its own texts, places itself next
 * to its owner when first shown and registers with the window manager until it closes.
 */
using System.Windows.Forms;
using ZALNOVIO.ALBEZO.Language;
using WelraTia.Ett.Logic.Presenter;

namespace WelraTia.Ett.Gui
{
    public partial class AddKnxGroupForm : Form
    {
        public AddKnxGroupForm()
        {
            InitializeComponent();
            Translate();
        }

        private void Translate()
        {
            ETTTranslator.Instance.Translate(ETTTranslator.NameSpace(System.Reflection.MethodBase.GetCurrentMethod()), this);
        }

        protected override void OnShown(System.EventArgs e)
        {
            base.OnShown(e);
            if (Owner != null && StartPosition == FormStartPosition.Manual)
            {
                // The count of forms the owner already owns is passed along, so each further
                // dialog can be placed differently.
                this.Location = WindowPositionHelper.CalculatePos(Owner.Left, Owner.Width, this.Width, Owner.Top, Owner.Height, this.Height, Owner.OwnedForms.Length);
            }

            WindowManager.Instance.AddWindow(this);
        }

        protected override void OnClosed(System.EventArgs e)
        {
            WindowManager.Instance.RemoveWindow(this);
        }
    }
}
