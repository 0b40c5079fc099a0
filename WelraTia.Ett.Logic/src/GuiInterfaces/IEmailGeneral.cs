/*
 * Declares three selected-index properties for voltage loss, restart and communication failure,
 * sharing one write-only options array.
 */
namespace WelraTia.Ett.Logic.GuiInterfaces
{
    public interface IEmailGeneral
    {
        int ComboBoxVoltageLossSelectedIndex { get; set; }

        int ComboBoxRestartSelectedIndex { get; set; }

        int ComboBoxComunicationFailureSelectedIndex { get; set; }

        string[] ComboBoxValues { set; }
    }
}
