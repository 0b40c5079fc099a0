/*
 * User control that only builds its designer parts: a context menu with one AddItem entry.
 */
namespace WelraTia.Ett.Gui
{
    public partial class KnxContextMenu : System.Windows.Forms.UserControl
    {
        #region "Konstruktor"
        public KnxContextMenu()
        {
            InitializeComponent();
            
        }
        #endregion
    }
}
