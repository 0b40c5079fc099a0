/*
 * Declares a view for a DMX master channel. It holds the same name, switch values, min and max,
 * flags, dim values, ramp time base and dim behaviours as IEditDmxChannel. It has no DMX channel
 * number, no channel type list, no selected-type setters and no IsMaster.
 */
using ZALNOVIO.ALBEZO.Language;

namespace WelraTia.Ett.Logic.GuiInterfaces
{
    public interface IEditDmxMasterChannel
    {
        string GetName();

        void SetName(string name);

        ushort GetSwitchVal0();

        void SetSwitchVal0(ushort switchVal0);

        ushort GetSwitchVal1();

        void SetSwitchVal1(ushort switchVal1);

        ushort GetMinValue();

        void SetMinValue(ushort minValue);

        ushort GetMaxValue();

        void SetMaxValue(ushort maxValue);

        /// <summary>
        /// The type can be read as text and index, but this contract offers no way to set it.
        /// </summary>
        string GetDmxChannelType();

        int GetDmxChannelIndex();

        void CloseWindow();

        void showNotification(string p);

        ushort DimUp
        {
            get;
            set;
        }

        ushort DimDown
        {
            get;
            set;
        }

        ushort InitValue
        {
            get;
            set;
        }

        void EnableSlaveObj(bool p);

        void SetDimmerBool(bool p);

        void SetSwitchBool(bool p);

        void SetStatusBool(bool p);

        void SetValueBool(bool p);

        bool GetSwitchBool();

        bool GetDimmerBool();

        bool GetValueBool();

        bool GetStatusBool();

        /// <summary>
        /// Write-only strings, as in the channel view.
        /// </summary>
        void DimmingTimeUp(string p);

        void DimmingTimeDown(string p);

        void SetDimBehave1Bit(string[] dimBehave);

        void SetDimBehave1Byte(string[] dimBehave);

        string RampTimeBase
        {
            get;
            set;
        }

        int GetDimBehave1Bit();

        int GetDimBehave1Byte();

        ETTTranslatedTextCollection TranslateCollection(ETTTranslatedTextCollection m_Texte);

        void SetDmxSelectedDimBehave1Bit(int p);

        void SetDmxSelectedDimBehave1Byte(int p);
    }
}
