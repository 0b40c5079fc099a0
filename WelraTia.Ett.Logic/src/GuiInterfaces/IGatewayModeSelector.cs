/*
 * Declares a mode selection view with element text, notifications, close and the chosen mode as a
 * bool.
 */
namespace WelraTia.Ett.Logic.GuiInterfaces
{
    public interface IGatewayModeSelector
    {
        void SetElements(string text);

        void ShowNotification(string p);

        void CloseWindow();

        bool GetMasterMode();

        /// <summary>
        /// The view also offers save dialogs, so the save path and a cancel result are available.
        /// </summary>
        CustomDialogResult ShowYesNoCancel(string p, string p_2);

        string GetFileSavePath();

        void ShowSaveAsDialog(bool canOverride);
    }
}
