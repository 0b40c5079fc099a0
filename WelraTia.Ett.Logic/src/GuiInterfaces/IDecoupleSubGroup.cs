/*
 * Declares a view that shows one name or an array of names in a text box and can close itself.
 */
namespace WelraTia.Ett.Logic.GuiInterfaces
{
    public interface IDecoupleSubGroup
    {
        void SetTextBox(string[] name);

        void SetTextBox(string name);

        void CloseWindow();
    }
}
