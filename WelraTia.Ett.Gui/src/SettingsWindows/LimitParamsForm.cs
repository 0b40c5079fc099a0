/*
 * A fixed-size dialog that hosts LimitParams, translates its own captions, registers with
 * WindowManager when shown and unregisters when closed.
 */
using System;
using System.Windows.Forms;
using ZALNOVIO.ALBEZO.Language;
using WelraTia.Ett.Logic.Presenter;

namespace WelraTia.Ett.Gui.SettingsWindows
{
    public partial class LimitParamsForm : Form
    {
        public LimitParamsForm()
        {
            InitializeComponent();

            Translate();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            if (Owner != null && StartPosition == FormStartPosition.Manual)
            {
                // Only for owned forms with a manual start position; the owner's bounds and its
                // count of owned forms feed the position helper.
                Location = WindowPositionHelper.CalculatePos(Owner.Left, Owner.Width, Width, Owner.Top, Owner.Height, Height, Owner.OwnedForms.Length);
            }

            WindowManager.Instance.AddWindow(this);
        }

        private void Translate()
        {
            ETTTranslator.Instance.Translate(ETTTranslator.NameSpace(System.Reflection.MethodInfo.GetCurrentMethod()), this);
        }

        protected override void OnClosed(EventArgs e)
        {
            WindowManager.Instance.RemoveWindow(this);
        }
    }
}
