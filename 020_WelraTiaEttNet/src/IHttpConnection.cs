/*
 * Contract for opening an HTTP connection to a URI using user credentials.
 */
using System;

namespace WelraTia.Ett.Net
{
    interface IHttpConnection
    {
        bool connect(Uri uri, string user, string password);
    }
}
