/*
 * View contract for the add-DMX-group dialog: a type list box and its selection, the start
 * channel, enabling, notifications, closing and translation.
 */
using ZALNOVIO.ALBEZO.Language;

namespace WelraTia.Ett.Logic.GuiInterfaces
{
    public interface IAddDmxGroup
    {
        void BuildListBox(string[] typArray);

        void showNotification(string p);
        void EnableUi(bool bol);

        string GetSelListBoxElement();
        void SetStartChannel(ushort p);

        void CloseWindow();

        ushort GetStartChannel();

        int GetSelListBoxElementIndex();
        ETTTranslatedTextCollection TranslateCollection(ETTTranslatedTextCollection m_Texte);
    }
}
