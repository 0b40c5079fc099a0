/*
 * Contract that combines device search into an address-to-string map, a socket connection with raw
 * byte write and read, and an HTTP connection with credentials.
 */
using System;
using System.Collections.Generic;
using System.Net;
namespace WelraTia.Ett.Net
{
    interface INetworkFacade
    {
        Dictionary<IPAddress, String> serchDevices(); 

        //connect
        //connect via socket
        bool connectSocket(IPAddress ip, SocketAddress socket);

        bool write(byte[] bytesToWrite);
        byte[] read();

        //via http
        bool connectHttp(Uri uri, string user, string password);
    }
}
