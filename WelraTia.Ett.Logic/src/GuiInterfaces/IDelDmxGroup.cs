/*
 * Declares a view that gets its element text as a string, shows notifications and closes.
 */
namespace WelraTia.Ett.Logic.GuiInterfaces
{
    public interface IDelDmxGroup
    {
        void SetElements(string text);

        void showNotification(string p);
        void CloseWindow();
    }
}
