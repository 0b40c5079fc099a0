/*
 * Declares what a free-range entry view must provide. Name, start address, size and DPT each have
 * a setter and a GetActual getter. Upper bounds exist for start and size, and flags enable or show
 * single controls or the whole form. A combo box is filled from a string array, and text can be
 * shown as a notification.
 */
using ZALNOVIO.ALBEZO.Core.Logging;
using ZALNOVIO.ALBEZO.Language;

namespace WelraTia.Ett.Logic.GuiInterfaces
{
    public interface IAddKnxFreeRange
    {
        void SetName(string name);

        void SetStartAddress(ushort p);

        void SetSize(ushort p);

        void SetDpt(string p);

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

        /// <summary>
        /// This is the only property in the contract. All other state goes through paired Set and
        /// GetActual methods.
        /// </summary>
        bool StartAddressLabelVisible
        {
            get;
            set;
        }

        /// <summary>
        /// The DPT is exposed twice: as text through GetActualDpt and as an integer selection
        /// through this pair.
        /// </summary>
        int GetDmxSelectedDpt();

        void SetDmxSelectedDpt(int p);
    }
}
