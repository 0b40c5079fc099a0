/*
 * Declares a view for area, line, device and telegram rate as read/write ints, with notifications
 * and closing.
 */
namespace WelraTia.Ett.Logic.GuiInterfaces
{
    public interface IEditKnxParameter
    {
        int Area { get; set; }
        int Line { get; set; }
        int Device { get; set; }
        int TelegramRate { get; set; }

        /// <summary>
        /// Max values are write-only bounds for the three address parts.
        /// </summary>
        int AreaMaxVal { set; }
        int LineMaxVal { set; }
        int DeviceMaxVal { set; }

        void ShowNotification(string p);

        void CloseWindow();
    }
}
