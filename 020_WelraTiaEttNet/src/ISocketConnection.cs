/*
 * Contract to connect a socket to an address, then exchange raw bytes.
 */
using System.Net;
namespace WelraTia.Ett.Net
{
    interface ISocketConnection
    {
        bool connect(IPAddress ip, SocketAddress socket);
        bool write(byte[] bytesToWrite);
        byte[] read();

    }
}
