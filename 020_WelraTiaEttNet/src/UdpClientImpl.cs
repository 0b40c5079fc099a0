using System;
using System.Diagnostics;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using ZALNOVIO.ALBEZO.Core.Logging;

namespace WelraTia.Ett.Net
{
    /// <summary>
    /// This class implements the UdpClient side.
    /// ETT works on this principle.
    /// </summary>
    public class UdpClientImpl
    {
        //Localer Logger für Nacrichten
        private ETTLog m_Logger = ETTLog.Instance;


        /// <summary>
        /// Sends messages to the respective IP
        /// </summary>
        public void Send(byte[] msg, IPAddress address, int port)
        {
            // Only IPv4 destinations are supported. The loop runs once, because any failure is
            // thrown as GeneralNetException that keeps only the inner message.
            bool isSent = false;
            using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
            {
                IPEndPoint remoteEP = new IPEndPoint(address, port);

                while (!isSent) {
                    try {
                        socket.SendTo(msg, remoteEP);
                        isSent = true;

                    } catch(Exception e) {
                        
                        throw new GeneralNetException(e.Message);
                    }
                }
            }

            string msgInfo = string.Format("{0}::{1} {2}", GetType().Name, new StackFrame().GetMethod().Name, "UDP msg sent: " + address+ ":" +port);
            // Successful sends are logged at Warning level.
            m_Logger.WriteLine(ETTLogLevel.Warning, msgInfo);

        }
    

    /// <summary>
    /// This method sends a network packet to the broadcast ip address (sending a broadcast).
    /// </summary>
    /// <param name="destinationPort">The destination port.</param>
    /// <param name="content">The packet content.</param>
    /// <param name="local">if set to <c>true</c> the packet will be send in the local network only, otherwise in all attached networks.</param>
    public void SendBroadcastPacket(int destinationPort, byte[] content, bool local) {

        // Every failure, including a host with no network interfaces, is swallowed, so the caller
        // never learns whether anything was sent.
        try
        {
            if (local)
            {
                // in the local network the packet should be sent to the local/loop-back ip address
                SendBroadcastPacketToBroadcastIp(IPAddress.Loopback, destinationPort, content);
            }
            else
            {
                // the packet should be sent to all attached networks (including all attached adapters)

                // get all attached adapters
                NetworkInterface[] networkInterfaces = NetworkInterface.GetAllNetworkInterfaces();

                if (networkInterfaces.Length == 0)
                {
                    // no adapter could be found
                    throw new Exception("no network interfaces found");
                }

                // iterate through all network adapters/interfaces
                foreach (NetworkInterface adapter in networkInterfaces)
                {
                    // iterate through all ip addresses of one network adapter/interface
                    foreach (UnicastIPAddressInformation ipAdapterInfo in adapter.GetIPProperties().UnicastAddresses)
                    {
                        IPAddress ipAddress = ipAdapterInfo.Address;
                        // Entries without an address or IPv4 mask are skipped. An address whose
                        // byte length differs from its mask's gets a null broadcast address and is
                        // skipped as well.
                        IPAddress subnetMask = ipAdapterInfo.IPv4Mask;

                        if (ipAddress != null && subnetMask != null)
                        {
                            // get the broadcast ip address - we need this to send the broadcast package
                            IPAddress broadcastIpAddress = GetBroadcastAddress(ipAddress, subnetMask);

                            if (broadcastIpAddress != null)
                            {
                                // send broadcast
                                SendBroadcastPacketToBroadcastIp(broadcastIpAddress, destinationPort, content);
                            }
                        }
                    }
                }
            }
        }
        catch
        {
            // Get's thrown if no networks availble
        }
    }

        /// <summary>
        /// Gets the broadcast address for the specified ip address and subnetmask.
        /// </summary>
        /// <remarks>Supports only IPv4 address and subnet masks (each four numbers).</remarks>
        /// <param name="ipAddress">The ip address.</param>
        /// <param name="subnetMask">The subnet mask for the ip address.</param>
        /// <returns>
        /// The broadcast adress for the specified ip address (null if the address and the mask do not have the same length).
        /// </returns>
        private static IPAddress GetBroadcastAddress(IPAddress ipAddress, IPAddress subnetMask)
        {
            // convert ip addresses to byte arrays
            byte[] ipAddressBytes = ipAddress.GetAddressBytes();
            byte[] subnetMaskBytes = subnetMask.GetAddressBytes();

            if (ipAddressBytes.Length == subnetMaskBytes.Length)
            {
                // iterate through all bytes and calculate broadcast address
                byte[] broadcastAddress = new byte[ipAddressBytes.Length];
                for (int i = 0; i < broadcastAddress.Length; i++)
                {
                    // mask ^ 255 inverts the mask byte; OR-ing it into the address sets every host
                    // bit.
                    broadcastAddress[i] = (byte)(ipAddressBytes[i] | (subnetMaskBytes[i] ^ 255));
                }
                return new IPAddress(broadcastAddress);
            }
            
            return null;
        }

        /// <summary>
        /// Sends the data on the network using the broadcast ip address and the destination port.
        /// </summary>
        /// <param name="broadcastIp">The broadcast ip.</param>
        /// <param name="destinationPort">The destination port.</param>
        /// <param name="content">The packet content.</param>
        private static void SendBroadcastPacketToBroadcastIp(IPAddress broadcastIp, int destinationPort, byte[] content)
        {
            Socket socket = null;
            try
            {
                IPEndPoint destinationEndPoint = new IPEndPoint(broadcastIp, destinationPort);

                socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);

                // Without the Broadcast option the socket refuses to send to a broadcast address.
                socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
                socket.SendTo(content, destinationEndPoint);
            }
            finally
            {
                // Each send uses its own socket, which is closed even when SendTo throws.
                if (socket != null) { socket.Close(); }
            }
        }
      }
}
