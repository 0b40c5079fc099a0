/*
 * Declares write-only e-mail options plus read/write SwitchOff and SwitchOn int arrays.
 */
namespace WelraTia.Ett.Logic.GuiInterfaces
{
    public interface IEmailSlave
    {
        string[] ComboboxEMail { set; }

        int[] SwitchOff { get; set; }

        int[] SwitchOn { get; set; }
    }
}
