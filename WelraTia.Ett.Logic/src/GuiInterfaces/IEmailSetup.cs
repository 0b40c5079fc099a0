/*
 * Declares a setup view with three numbered sets. Each set has port and minimum delay as ints, and
 * host, user, password, subject, sender and receiver as strings. A write-only IsMaster switch is
 * also declared.
 */
namespace WelraTia.Ett.Logic.GuiInterfaces
{
    public interface IEmailSetup
    {
        /// <summary>
        /// Write-only, so the mode flows into the view only.
        /// </summary>
        bool IsMaster { set; }

        int NumericUpDownPort1Value { get; set; }

        int NumericUpDownPort2Value { get; set; }

        int NumericUpDownMinDelay1Value { get; set; }

        int NumericUpDownMinDelay2Value { get; set; }

        int NumericUpDownMinDelay3Value { get; set; }

        int NumericUpDownPort3Value { get; set; }

        string TextBoxHost1Text { get; set; }

        string TextBoxHost2Text { get; set; }

        string TextBoxUser1Text { get; set; }

        string TextBoxUser2Text { get; set; }

        string TextBoxHost3Text { get; set; }

        string TextBoxUser3Text { get; set; }

        string TextBoxPassword1Text { get; set; }

        string TextBoxPassword2Text { get; set; }

        string TextBoxPassword3Text { get; set; }

        string TextBoxReceiver2Text { get; set; }

        string TextBoxSubject1Text { get; set; }

        string TextBoxSubject2Text { get; set; }

        string TextBoxSubject3Text { get; set; }


        string TextBoxSender1Text { get; set; }

        string TextBoxReceiver1Text { get; set; }

        string TextBoxSender2Text { get; set; }

        string TextBoxSender3Text { get; set; }

        string TextBoxReceiver3Text { get; set; }

    }
}
