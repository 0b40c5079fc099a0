/*
 * Holds one menu entry's ID and display text in public fields set by the constructor.
 */
namespace ZALNOVIO.ALBEZO.DMX.Gateway3.Project.jQuery
{
    public class DMXGw3MenuItem
    {
        public string ID;
        public string Text;
        public DMXGw3MenuItem(string _ID, string _Text)
        {
            ID = _ID;
            Text = _Text;
        }
    }
}
