/*
 * Declares the same free-range view members as IAddKnxFreeRange, with one addition, CloseWindow.
 * The start address setter is named SetStartAdress here.
 */
using ZALNOVIO.ALBEZO.Language;

namespace WelraTia.Ett.Logic.GuiInterfaces
{
    public interface IEditKnxFreeRange
    {
        void SetName(string name);

        void SetStartAdress(ushort p);

        void SetSize(ushort p);

        void SetDpt(string dpt);

        ushort GetActualStartAdress();

        ushort GetActualSize();

        string GetActualDpt();

        string GetActualName();

        void SetStartAdressMaxValue(ushort p);

        void SetSizeMaxValue(ushort p);

        void EnableSizeUi(bool sub);

        void EnableDptUi(bool typ);

        void EnableOkBtnUi(bool ok);

        void EnableNameUi(bool name);

        void EnableUi(bool p);

        void SetVisibleSizeUi(bool mid);

        void SetVisibleDptUi(bool typ);

        void BuildComboBox(string[] typArray);

        void showNotification(string p);

        void CloseWindow();

        bool StartAddressLabelVisible
        {
            get;
            set;
        }

        /// <summary>
        /// As in the add view, the DPT is available both as text and as an integer selection.
        /// </summary>
        void SetDmxSelectedDpt(int p);

        int GetDmxSelectedDpt();
    }
}
