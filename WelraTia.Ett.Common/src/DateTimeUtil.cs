/*
 * Builds fixed-width timestamp strings, from years down to ten-thousandths of a second, from a
 * given or the current local time.
 */
using System;

namespace WelraTia.Ett.Common
{
    static class DateTimeUtil
    {

        public static string GetTimestamp(DateTime value)
        {
            return value.ToString("yyyyMMddHHmmssffff");
        }

        public static string GetTimestamp()
        {
            return GetTimestamp(DateTime.Now);
        }
    }
}
