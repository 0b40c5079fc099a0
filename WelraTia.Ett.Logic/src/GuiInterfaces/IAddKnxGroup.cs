/*
 * Declares what a group-address entry view must provide. The main, mid and sub parts each have a
 * setter, a GetActual getter and a SetMaxValue bound. Name and DPT are set and read as text, with
 * the DPT also held as an integer selection. Flags enable or show single controls, and a
 * notification call shows text.
 */
namespace WelraTia.Ett.Logic.GuiInterfaces
{
    public interface IAddKnxGroup
    {
        void SetName(string name);

        void SetSubAdress(ushort p);

        void SetMidAdress(ushort p);

        void SetMainAdress(ushort p);

        /// <summary>
        /// Mid and sub parts can each be enabled and shown separately. The main part has only the
        /// form-wide EnableUi.
        /// </summary>
        void EnableMidGrUi(bool p);

        ushort GetActualMainGr();

        ushort GetActualSubGr();

        ushort GetActualMidGr();

        void SetDpt(string p);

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

        void BuildComboBox(string[] typArray);

        string GetActualDpt();

        string GetActualName();

        void showNotification(string p);

        /// <summary>
        /// The integer selection sits beside the string DPT, so a caller can read the choice either
        /// way.
        /// </summary>
        void SetDmxSelectedDpt(int p);

        int GetDmxSelectedDpt();
    }
}
