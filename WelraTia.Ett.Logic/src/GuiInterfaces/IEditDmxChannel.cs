/*
 * Declares a view for one DMX channel. It covers name, switch values, min and max, channel number
 * and type, and four bool flags (dimmer, switch, status, value). It also covers dim up/down, init
 * value, ramp time base, dimming times, master state and a slave toggle. The 1-bit and 1-byte dim
 * behaviours are each set as an option array with a selected index, and each is read back as an
 * int.
 */
using ZALNOVIO.ALBEZO.Core;
using ZALNOVIO.ALBEZO.Language;

namespace WelraTia.Ett.Logic.GuiInterfaces
{
    public interface IEditDmxChannel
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

        ushort GetDmxChannel();

        void SetDmxChannel(ushort channel);

        /// <summary>
        /// The type is read as text and as an index. Both getters must refer to the same entry of
        /// the array given to SetDmxChannelType.
        /// </summary>
        string GetDmxChannelType();

        int GetDmxChannelIndex();

        void SetDmxChannelType(string[] channel);

        void CloseWindow();

        void ShowNotification(string p);

        /// <summary>
        /// This overload selects by text, and the int overload further down selects by index.
        /// </summary>
        void SetDmxSelectedChannelType(string p);

        /// <summary>
        /// Each flag has a matching getter below, so the view holds the state between set and get.
        /// </summary>
        void SetDimmerBool(bool p);

        void SetSwitchBool(bool p);

        void SetStatusBool(bool p);

        void SetValueBool(bool p);

        bool GetDimmerBool();

        bool GetSwitchBool();

        bool GetValueBool();

        bool GetStatusBool();

        ETTTranslatedTextCollection TranslateCollection(ETTTranslatedTextCollection m_Texte);

        void EnableSlaveObj(bool p);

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

        void SetDmxSelectedChannelType(int p);

        /// <summary>
        /// Each behaviour list is set once as strings. The selection is set and read as an int
        /// position in that list.
        /// </summary>
        void SetDimBehave1Bit(string[] dimBehave);

        void SetDimBehave1Byte(string[] dimBehave);

        void SetDmxSelectedDimBehave1Bit(int p);

        void SetDmxSelectedDimBehave1Byte(int p);

        int GetDimBehave1Bit();

        int GetDimBehave1Byte();

        /// <summary>
        /// The ramp time base is plain text here, not an index.
        /// </summary>
        string RampTimeBase
        {
            get;
            set;
        }

        /// <summary>
        /// The dimming times are pushed as strings and have no getters.
        /// </summary>
        void DimmingTimeUp(string p);

        void DimmingTimeDown(string p);

        bool IsMaster
        {
            get;
            set;
        }


    }
}
