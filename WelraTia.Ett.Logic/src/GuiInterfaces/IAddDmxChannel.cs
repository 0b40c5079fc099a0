/*
 * View contract for the add-DMX-channel dialog: name and channel entry, the channel list and its
 * selected index, notifications, list enabling, closing and text translation.
 */
using ZALNOVIO.ALBEZO.Language;

namespace WelraTia.Ett.Logic.GuiInterfaces
{
    public interface IAddDmxChannel
    {
        string GetName();
        void SetName(string name);

        void CloseWindow();

        string GetDmxChannel();

        void SetDmxChannel(string[] channel);

        int GetDmxChannelIndex();

        void showNotification(string p);
        void EnableList(bool value);
        ETTTranslatedTextCollection TranslateCollection(ETTTranslatedTextCollection m_Texte);
        void TranslateNotifications(ETTTranslatedTextCollection texte, string RegionName, string nameSpace);
    }
}
