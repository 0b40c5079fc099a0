/*
 * Exception type that carries only a message string; UdpClientImpl.Send throws it in place of the
 * socket failure it caught.
 */
using System;

namespace WelraTia.Ett.Net
{
    class GeneralNetException : Exception
    {
        public string ErrorMessage
        {
            get
            {
                return Message.ToString();
            }
        }

        public GeneralNetException(string errorMessage) : base(errorMessage) { }

    }

}
