/*
 * Exception whose ErrorMessage returns the text passed to the constructor, read back through the
 * base Message.
 */
using System;

namespace WelraTia.Ett.Logic
{
    class GeneralLogicException : Exception
    {
        public string ErrorMessage
        {
            get
            {
                return base.Message.ToString();
            }
        }
        public GeneralLogicException(string errorMessage)
            : base(errorMessage)
        {

        }
    }
}
