using System;

namespace Daldevel.Utils
{
    public static class DateUtils
    {
        private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public static DateTime ConvertUtcToLocalTime(DateTime utcDateTime)
        {
            return DateTime.SpecifyKind(utcDateTime, DateTimeKind.Utc).ToLocalTime();
        }

        public static DateTime? ConvertUtcToLocalTime(DateTime? utcDateTime)
        {
            return utcDateTime.HasValue ? ConvertUtcToLocalTime(utcDateTime.Value) : (DateTime?)null;
        }

        /// <summary>
        /// The last tick of the day.
        /// </summary>
        public static DateTime GetEndOfDay(this DateTime date)
        {
            return date.Date.AddDays(1).AddTicks(-1);
        }

        /// <summary>
        /// The last tick of the last day of the month.
        /// </summary>
        public static DateTime GetEndOfMonth(DateTime date)
        {
            return new DateTime(date.Year, date.Month, 1, 0, 0, 0, date.Kind).AddMonths(1).AddTicks(-1);
        }

        public static DateTime GetStartOfDay(this DateTime date)
        {
            return date.Date;
        }

        /// <summary>
        /// Whole seconds since 1970-01-01 UTC.
        /// </summary>
        public static long GetUnixTimestampNow()
        {
            return (long)(DateTime.UtcNow - UnixEpoch).TotalSeconds;
        }
    }
}
