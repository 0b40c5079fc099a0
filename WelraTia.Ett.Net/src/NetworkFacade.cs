/*
 * Concrete INetworkFacade whose five members each throw NotImplementedException, so any call
 * through it fails at run time and no search, socket or HTTP work is done.
 */
using ZALNOVIO.ALBEZO.Core.Logging;
using System;
using System.Collections.Generic;
using System.Net;

namespace WelraTia.Ett.Net
{
    /// <summary>
    /// Declares no fields and keeps no connection state between calls.
    /// </summary>
    class NetworkFacade : INetworkFacade
    {

        public Dictionary<IPAddress, string> serchDevices()
        {
            throw new NotImplementedException();
        }


        public bool connectSocket(IPAddress ip, SocketAddress socket)
        {
            throw new NotImplementedException();
        }

        public bool write(byte[] bytesToWrite)
        {
            throw new NotImplementedException();
        }

        public byte[] read()
        {
            throw new NotImplementedException();
        }

        public bool connectHttp(Uri uri, string user, string password)
        {
            throw new NotImplementedException();
        }
    }
}
