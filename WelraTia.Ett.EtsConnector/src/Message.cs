using System;
using WelraTia.Ett.Common;

namespace WelraTia.Ett.EtsConnector
{
    /// <summary>
    ///   Base class for all Exceptions of the plug-in.
    /// </summary>
    internal class GeneralEtsConnectorException : Exception
    {
        #region properties

        /// <summary>
        ///   Gets the error message.
        /// </summary>
        /// <value>The error message.</value>
        public string ErrorMessage
        {
            // Returns the message passed in at construction.
            get { return base.Message.ToString(); }
        }

        #endregion

        #region methods

        /// <summary>
        ///   Construct a GeneralEtsConnectorException Exception.
        /// </summary>
        /// <param name = "errorMessage"></param>
        public GeneralEtsConnectorException(string errorMessage)
            : base(errorMessage)
        {
        }

        #endregion
    }

    internal class Message
    {
        public Message() { }
    }
}
