/*
 * Declares internal network contracts: a facade combining device search, socket connect, read and
 * write, and an HTTP connection made with user and password, plus separate socket and HTTP
 * interfaces that repeat those members; NetworkFacade implements the facade.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace WelraTia.Ett.Net
{
    interface INetworkFacade
    {

        Dictionary<IPAddress, string> serchDevices();

        bool connectSocket(IPAddress  ip, SocketAddress socket);
        bool write(byte[] bytesToWrite);
        byte[] read();

        bool connectHttp(Uri uri, string user, string password);
    }

    interface ISocketConnection
    {
        bool connect(IPAddress ip, SocketAddress socket);
        bool write(byte[] bytesToWrite);
        byte[] read();

    }

    interface IHttpConnection
    {
        bool connect(Uri uri, string user, string password);
    }

}
