/*
 * Pairs a gateway UDP message with the IP address it came from.
 */
using WelraTia.Ett.EtsConnector;
using System.Net;

namespace Zalnovio.Aldavex.ValbeVel
{
    public class UdpMessageAndIp
    {
        public IPAddress SrcIPAddress { get; set; }
        public MessageGateUdp SrcMsg { get; set; }

        /// <summary>
        /// Stores the address and message as given, without checking either for null.
        /// </summary>
        public UdpMessageAndIp(IPAddress iPAddres, MessageGateUdp srcMsg, bool active)
        {
            SrcIPAddress=iPAddres;
            SrcMsg = srcMsg;
        }
    }
}
