/*
 * Signature for handlers that receive GUI communication events.
 */
namespace WelraTia.Ett.Logic.GuiInterfaces
{
    public delegate void CommunicationHandler(object sender, ComunicationEventArgs e);
}
