/*
 * Declares a read-only file path, a write-only filter and a notification call.
 */
namespace WelraTia.Ett.Logic.GuiInterfaces
{
    public interface IEts4Export
    {
        string FilePathTextBox { get; }
        string FileFilter { set; }
        void ShowNotification(string p);
    }
}
