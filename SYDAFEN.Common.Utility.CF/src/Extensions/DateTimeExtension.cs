/*
 * Extensions that convert DateTime values while treating DateTime.MinValue as no value. The local
 * and universal forms return null for MinValue or a missing value and otherwise convert, and the
 * nullable forms delegate to the non-nullable ones. JsonUtcEpoch holds the Unix epoch in UTC.
 */
using System;

namespace SYDAFEN.Common.Utility.Extensions
{
    public static class DateTimeExtension
    {
        public static readonly DateTime JsonUtcEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public static DateTime? ToNullableLocalTime(this DateTime dateTime)
        {
            // MinValue is checked before conversion, so it never becomes a shifted real time in
            // the output.
            return (dateTime == DateTime.MinValue) 
                ? (DateTime?)null 
                : dateTime.ToLocalTime();
        }

        public static DateTime? ToNullableLocalTime(this DateTime? dateTime)
        {
            return dateTime.HasValue
                ? dateTime.Value.ToNullableLocalTime()
                : (DateTime?)null;
        }

        public static DateTime? ToNullableUniversalTime(this DateTime dateTime)
        {
            return (dateTime == DateTime.MinValue)
                ? (DateTime?)null
                : dateTime.ToUniversalTime();
        }

        public static DateTime? ToNullableUniversalTime(this DateTime? dateTime)
        {
            return dateTime.HasValue
                ? dateTime.Value.ToNullableUniversalTime()
                : (DateTime?)null;
        }

        public static DateTime? ToNullableDate(this DateTime? dateTime)
        {
            // Drops the time of day and keeps Kind; for example, 14:30 on a given day becomes
            // midnight of that same day.
            return (dateTime.HasValue) ? dateTime.Value.Date : (DateTime?)null;
        }

    }
}
