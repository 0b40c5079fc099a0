/*
 * Declares a group-address edit view with main, mid and sub setters, getters and max bounds,
 * enable and visibility flags, name, notification and close. The DPT is handled only as an index
 * here.
 */
using ZALNOVIO.ALBEZO.Language;

namespace WelraTia.Ett.Logic.GuiInterfaces
{
    public interface IEditKnxGroup
    {
        void SetName(string name);

        void SetSubAddress(ushort p);

        void SetMidAddress(ushort p);

        void SetMainAddress(ushort p);

        void EnableMidGrUi(bool p);

        ushort GetActualMainGr();

        ushort GetActualSubGr();

        ushort GetActualMidGr();

        int GetDmxSelectedDpt();

        void SetMainMaxValue(ushort p);

        void SetMidMaxValue(ushort p);

        void SetSubMaxValue(ushort p);

        void EnableSubGrUi(bool sub);

        void EnableDptUi(bool typ);

        void EnableOkBtnUi(bool ok);

        void EnableNameUi(bool name);

        void EnableUi(bool p);

        void SetVisibleMidGrUi(bool mid);

        void SetVisibleDptUi(bool typ);

        void SetVisibleSubGrUi(bool sub);

        string GetActualName();

        void showNotification(string p);

        void CloseWindow();

        void SetDmxSelectedDpt(int p);

        /// <summary>
        /// The DPT options are passed in as a string array, and the choice is made through
        /// Get/SetDmxSelectedDpt. There is no string DPT getter or combo-box builder.
        /// </summary>
        void SetDmxDpt(string[] p);
    }
}
