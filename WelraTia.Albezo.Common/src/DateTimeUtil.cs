/*
 * Formats a time as an 18-digit string running from the year down to ten-thousandths of a second,
 * by default from the local clock.
 */
using System;

namespace WelraTia.Albezo.Common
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
