/*
 * Converts dates to local or universal time, treating DateTime.MinValue as "no value" and
 * returning null for it. The nullable overloads pass null through and otherwise defer to the
 * non-nullable ones, and ToNullableDate keeps only the date part.
 */
using System;

namespace SYDAFEN.Common.Utility.Extensions
{
    public static class DateTimeExtension
    {
        public static readonly DateTime JsonUtcEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public static DateTime? ToNullableLocalTime(this DateTime dateTime)
        {
            // MinValue is never converted, so an unset date stays null instead of being shifted by
            // the time zone offset.
            return dateTime != DateTime.MinValue ? dateTime.ToLocalTime() : (DateTime?)null;
        }
        public static DateTime? ToNullableLocalTime(this DateTime? dateTime)
        {
            return dateTime.HasValue ? dateTime.Value.ToNullableLocalTime() : null;
        }

        public static DateTime? ToNullableUniversalTime(this DateTime dateTime)
        {
            return dateTime != DateTime.MinValue ? dateTime.ToUniversalTime() : (DateTime?)null;
        }
        public static DateTime? ToNullableUniversalTime(this DateTime? dateTime)
        {
            return dateTime.HasValue ? dateTime.Value.ToNullableUniversalTime() : null;
        }
        public static DateTime? ToNullableDate(this DateTime? dateTime)
        {
            return dateTime.HasValue ? dateTime.Value.Date : (DateTime?)null;
        }
    }
}
