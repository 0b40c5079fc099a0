/*
 * Exception that both message gates throw when parsing a received buffer fails, carrying the
 * original error text in ErrorMessage.
 */
using System;

namespace WelraTia.Albezo.EtsConnector
{
    class GeneralEtsConnectorException : Exception
    {
        public string ErrorMessage
        {
            get { return base.Message.ToString(); }
        }

        public GeneralEtsConnectorException(string errorMessage)
            : base(errorMessage)
        { }
    }
}
