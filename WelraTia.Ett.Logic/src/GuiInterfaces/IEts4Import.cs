/*
 * Declares a read-only path and headline flag, a read/write filter and separator, notifications,
 * and calls that disable XML or CSV controls.
 */
namespace WelraTia.Ett.Logic.GuiInterfaces
{
    public interface IEts4Import
    {
        string FilePath { get; }

        string FileFilter { get; set; }

        void ShowNotification(string p);

        void ShowInfoNotification(string caption, string p);

        void DisableControlsXml();

        void DisableControlsCsv();

        /// <summary>
        /// The headline checkbox is set here, while HeadLine below only reads it.
        /// </summary>
        void CheckHeadline(bool check);

        Seperator Seperator { get; set; }

        bool HeadLine { get; }
    }
}
