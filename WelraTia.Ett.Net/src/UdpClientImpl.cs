/*
 * Sends IPv4 UDP datagrams, either to one endpoint or as broadcasts. Send uses a socket per call,
 * turns a send failure into GeneralNetException and logs success through ETTLog.
 * SendBroadcastPacket targets loopback or walks every network interface, derives each subnet's
 * broadcast address with GetBroadcastAddress and passes it to SendBroadcastPacketToBroadcastIp,
 * which opens and closes its own socket; broadcast errors are swallowed.
 */
using ZALNOVIO.ALBEZO.Core.Logging;
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;


namespace WelraTia.Ett.Net
{
    public class UdpClientImpl
    {
        private ZALNOVIO.ALBEZO.Core.Logging.ETTLog m_Logger = ETTLog.Instance;

        public void Send(byte[] msg, IPAddress address, int port)
        {
            bool stop = false;
            using (Socket client = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
            {
                IPEndPoint EndPoint = new IPEndPoint(address, port);

                // The body runs once: success sets stop, and a failure leaves by throwing
                // GeneralNetException that carries only ex.Message.
                while (!stop)
                {
                    try
                    {
                        client.SendTo(msg, EndPoint);
                        stop = true;
                    }
                    catch (Exception ex)
                    {
                        throw new GeneralNetException(ex.Message);
                    }
                }
            }

            String message = String.Format("{0}::{1} {2}",
                this.GetType().Name, new StackFrame().GetMethod().Name, "UDP msg sent: " + address + ":" + port);
            this.m_Logger.WriteLine(ETTLogLevel.Info, message);

        }



        public void SendBroadcastPacket(Int32 destinationPort, byte[] content, bool local)
        {
            try
            {
                if (local)
                {
                    SendBroadcastPacketToBroadcastIp(IPAddress.Loopback, destinationPort, content);
                    return;
                }
                // iterate all available network cards
                NetworkInterface[] networkInterfacesies = NetworkInterface.GetAllNetworkInterfaces();

                // Caught by the empty catch below like any other failure, so callers are not told
                // that nothing was sent.
                if (networkInterfacesies.Length == 0)
                {
                    throw new Exception("no network interfaces found");
                }

                // The try wraps the whole loop, so the first failed send skips all remaining
                // interfaces and addresses.
                foreach (NetworkInterface networkInterface in networkInterfacesies)
                {
                    UnicastIPAddressInformationCollection unicastAddresses = networkInterface.GetIPProperties().UnicastAddresses;
                    foreach (UnicastIPAddressInformation unicastAddress in unicastAddresses)
                    {
                        IPAddress address = unicastAddress.Address;
                        IPAddress ipv4Mask = unicastAddress.IPv4Mask;
                        if (address != null && ipv4Mask != null)
                        {
                            IPAddress broadcastAddress = GetBroadcastAddress(address, ipv4Mask);
                            if (broadcastAddress != null)
                            {
                                SendBroadcastPacketToBroadcastIp(broadcastAddress, destinationPort, content);
                            }
                        }
                    }
                }
            }
            catch
            {
                //eat everything
            }
        }

        private static IPAddress GetBroadcastAddress(IPAddress ipAddress, IPAddress subnetMask)
        {
            byte[] ipAdressBytes = ipAddress.GetAddressBytes();
            byte[] subnetMaskBytes = subnetMask.GetAddressBytes();

            if (ipAdressBytes.Length == subnetMaskBytes.Length)
            {
                byte[] broadcastAddress = new byte[ipAdressBytes.Length];
                for (int i = 0; i < broadcastAddress.Length; i++)
                    broadcastAddress[i] = (byte)(ipAdressBytes[i] | (subnetMaskBytes[i] ^ 255));
                return new IPAddress(broadcastAddress);
            }
            return null;
        }


        /// <summary>
        /// The Broadcast option must be on before SendTo, since a socket refuses to send to a
        /// broadcast address without it; finally closes the socket even when SendTo throws, and the
        /// exception still reaches the caller.
        /// </summary>
        private static void SendBroadcastPacketToBroadcastIp(IPAddress broadcastIp, Int32 destinationPort, byte[] content)
        {
            Socket broadcastSocket = null;

            try
            {
                IPEndPoint broadCastEndpoint = new IPEndPoint(broadcastIp, destinationPort);
                broadcastSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                broadcastSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);

                broadcastSocket.SendTo(content, broadCastEndpoint);
            }
            finally
            {
                if (broadcastSocket != null)
                {
                    broadcastSocket.Close();
                }
            }
        }
    }
}
