/*
 * Declares the main form surface with control enabling, start arguments, caption access, program
 * close, translation, notification and busy cursor.
 */
namespace WelraTia.Ett.Logic.GuiInterfaces
{
    public interface IFormGui
    {
        void DisableControls();

        void EnableControls();

        /// <summary>
        /// Returns the start arguments as a string array.
        /// </summary>
        string[] GetArgs();

        string GetActualCaption();

        void SetCaption(string caption);

        void ProgramClose();

        /// <summary>
        /// Textausgabe aller Ui-Elemente aller UCs
        /// </summary>
        void Translate();

        void ShowNotification(string p);

        void BusyMouse(bool p);
    }
}
