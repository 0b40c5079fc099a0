/*
 * Declares limit parameters as read/write values. They cover limit, hysteresis, cyclic sending,
 * send on change, power-up and power-down delays and DMX channel.
 */
namespace WelraTia.Ett.Logic.GuiInterfaces
{
    public interface ILimitParams
    {
        int LimitValue { get; set; }

        int Hysteresis { get; set; }

        int CyclicSending { get; set; }

        bool SendOnChange { get; set; }

        int PowerUpDelay { get; set; }

        int PowerDownDelay { get; set; }

        /// <summary>
        /// Both option lists are arrays, with the choices held as the Selected ints below.
        /// </summary>
        string[] ExtLimitsArray { get; set; }

        string[] LimitFunctions { get; set; }

        int ExtLimitsSelected { get; set; }

        int LimitFunctionsSelected { get; set; }

        int DmxChannel { get; set; }
    }
}
