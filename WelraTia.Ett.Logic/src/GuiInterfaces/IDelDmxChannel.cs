/*
 * Declares a view that receives its element text as one string, shows notifications and can close
 * itself.
 */
using ZALNOVIO.ALBEZO.Core;
using ZALNOVIO.ALBEZO.Language;

namespace WelraTia.Ett.Logic.GuiInterfaces
{
    public interface IDelDmxChannel
    {
        void showNotification(string p);

        void CloseWindow();

        void SetElements(string text);
    }
}
