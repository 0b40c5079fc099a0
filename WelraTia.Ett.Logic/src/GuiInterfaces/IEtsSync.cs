/*
 * Declares a sync progress view with close/OK button switches, normal and red info updates,
 * notifications and info text translation.
 */
using ZALNOVIO.ALBEZO.Language;

namespace WelraTia.Ett.Logic.GuiInterfaces
{
    public interface IEtsSync
    {
        bool EnableCloseButton { get; set; }

        bool EnableOkButton { get; set; }

        /// <summary>
        /// Each update pairs an int with a message. The red variant takes the same shape.
        /// </summary>
        void RefreshInfo(int value, string info);

        void RefreshRedInfo(int p, string p_2);

        void ShowNotification(string text, string caption);

        void ShowNotification(string errorMsg);

        void TranslateInfoTexte(ETTTranslatedTextCollection texte, string p, string p_2);
    }
}
