/*
 * Internal exception whose ErrorMessage property hands back the message given to the constructor,
 * read through Exception.Message.
 */
using System;

namespace WelraTia.Ett.Common
{
    class GeneralCommonException : Exception
    {
        public string ErrorMessage
        {
            get
            {
                return Message.ToString();
            }
        }

        // Constructor.
        public GeneralCommonException(string errorMessage)
            : base(errorMessage)
        {
        } 
    }
}
