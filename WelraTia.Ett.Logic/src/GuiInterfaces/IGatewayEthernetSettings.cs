/*
 * Declares gateway Ethernet settings as read/write transmit, DHCP and BootP flags. IP address,
 * mask, gateway and name are strings, not parsed addresses.
 */
using ZALNOVIO.ALBEZO.Language;

namespace WelraTia.Ett.Logic.GuiInterfaces
{
    public interface IGatewayEthernetSettings
    {
        bool Transmit { get; set; }

        bool Dhcp { get; set; }

        bool BootP { get; set; }

        string GwName { get; set; }

        string IpAddress { get; set; }

        string Mask { get; set; }

        string IpGateway { get; set; }

        /// <summary>
        /// Anzeigen eines Hinweis im GUI
        /// </summary>
        void ShowNotification(string text, string caption);

        /// <summary>
        /// Takes a text collection and a region name, matching the translator calls in the other
        /// views.
        /// </summary>
        void RemoteTextTranslator(ETTTranslatedTextCollection _Texte, string RegionName);
    }
}
