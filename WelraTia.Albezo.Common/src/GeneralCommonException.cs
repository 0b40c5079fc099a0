/*
 * An internal exception whose ErrorMessage mirrors Message; TypeConvert.Int32ToByte throws it when
 * any of the upper three bytes is nonzero.
 */
using System;

namespace WelraTia.Albezo.Common
{
    class GeneralCommonException : Exception
    {
        public GeneralCommonException(String errorMessage)
            : base(errorMessage)
        {
        }

        public String ErrorMessage
        {
            get { return Message.ToString(); }
        }
    }
}
