/*
 * Declares a view that shows one text or an array of texts and can close itself.
 */
namespace WelraTia.Ett.Logic.GuiInterfaces
{
    public interface IDeleteKnxElement
    {
        void SetTextBox(string[] text);

        void SetTextBox(string text);

        void CloseWindow();
    }
}
