/*
 * Dialog window hosting GatewayModeSelector that translates its own texts. When first shown it
 * places itself relative to its owner and registers with WindowManager, and it unregisters again
 * on close.
 */
using System;
using WelraTia.Ett.Logic;
using System.Reflection;
using System.Windows.Forms;
using WelraTia.Ett.Logic.Presenter;

namespace WelraTia.Ett.Gui
{
    public partial class GatewayModeSelectorForm : Form
    {
        public GatewayModeSelectorForm()
        {
            InitializeComponent();
            Translate();
        }

        private void Translate()
        {
            ZALNOVIO.ALBEZO.Language.ETTTranslator tran = ZALNOVIO.ALBEZO.Language.ETTTranslator.Instance;
            String space = ZALNOVIO.ALBEZO.Language.ETTTranslator.NameSpace(MethodBase.GetCurrentMethod());
            tran.Translate(space, this);
        }

        protected override void OnShown(EventArgs e)
        {
            // Positioning needs both an owner and the Manual start position, which the designer
            // sets. The owner's count of owned forms is passed along with both windows' bounds.
            base.OnShown(e);
            // Positionieren des Fensters, wenn Owner auch ein Fenster ist
            if (Owner != null && StartPosition == FormStartPosition.Manual)
            {
                Location = WindowPositionHelper.CalculatePos(Owner.Left, Owner.Width, Width, Owner.Top, Owner.Height, Height, Owner.OwnedForms.Length);
            }
            WindowManager.Instance.AddWindow(this);
        }

        protected override void OnClosed(EventArgs e)
        {
            // Pairs with the registration in OnShown.
            WindowManager.Instance.RemoveWindow(this);
        }
    }
}
