/*
 * Converts between a whole number of seconds since the epoch and a local DateTime.
 */
using System;

namespace ReCalcPackagePrice.Models
{
    /// <summary>
    /// 1970-01-01 UTC からの秒数と、ローカル時刻とを変換する
    /// </summary>
    public static class UnixTimeConverter
    {
        static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public static long ToUnixTime(DateTime dateTime)
        {
            // The cast truncates fractional seconds toward zero. ToUniversalTime treats a DateTime
            // of Unspecified kind as local.
            return (long)(dateTime.ToUniversalTime() - Epoch).TotalSeconds;
        }

        public static DateTime FromUnixTime(long unixTime)
        {
            return Epoch.AddSeconds(unixTime).ToLocalTime();
        }
    }
}
