using System;
using System.Windows.Forms;
using WelraTia.Ett.Logic;
using WelraTia.Ett.Logic.Presenter;

namespace WelraTia.Ett.Gui
{
    /// <summary>
    /// Klasse des Dialogs zum Hinzufügen von freien KNX Gruppen.
    /// </summary>
    public partial class AddKnxFreeRangeForm : Form
    {
        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="AddKnxFreeRangeForm"/> Klasse.
        /// </summary>
        public AddKnxFreeRangeForm()
        {
            InitializeComponent();
            Translate();
        }

        private void Translate()
        {
            ZALNOVIO.ALBEZO.Language.ETTTranslator tran = ZALNOVIO.ALBEZO.Language.ETTTranslator.Instance;
            String space = ZALNOVIO.ALBEZO.Language.ETTTranslator.NameSpace(System.Reflection.MethodBase.GetCurrentMethod());
            tran.Translate(space, this);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Positionieren des Fensters, wenn Owner auch ein Fenster ist
            if (Owner != null && StartPosition == FormStartPosition.Manual)
            {
                // Runs only with an owner and the Manual start position set in the designer. The
                // owner's count of owned forms is passed along, so the position can vary with it.
                Location = WindowPositionHelper.CalculatePos(Owner.Left, Owner.Width, Width, Owner.Top, Owner.Height, Height, Owner.OwnedForms.Length);
            }
            // Registered once the form is shown and removed again in OnClosed, so WindowManager
            // sees only shown dialogs.
            WindowManager.Instance.AddWindow(this);
        }

        protected override void OnClosed(EventArgs e)
        {
            WindowManager.Instance.RemoveWindow(this);
        }
    }
}
