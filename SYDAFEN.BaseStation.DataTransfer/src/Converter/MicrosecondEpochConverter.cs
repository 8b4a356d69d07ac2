/*
 * Reads and writes DateTime and nullable DateTime values as a count of milliseconds from
 * DateTimeExtension.JsonUtcEpoch.
 */
using System;
using Newtonsoft.Json;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.BaseStation.DataTransfer.Converter
{
    public class MicrosecondEpochConverter : JsonConverter
    {
        private static readonly Type DateTimeType = typeof(DateTime);
        private static readonly Type NullableDateTimeType = typeof(DateTime?);
        public override bool CanConvert(Type objectType)
        {
            return objectType == DateTimeType || objectType == NullableDateTimeType;
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // A JSON null gives null, and a number such as 1500 becomes the epoch plus 1.5
            // seconds.
            return reader.Value == null ? (DateTime?)null : DateTimeExtension.JsonUtcEpoch.AddMilliseconds(Convert.ToDouble(reader.Value));
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // Convert.ToInt64 rounds to the nearest whole millisecond, with ties to even, so 2.5
            // ms is written as 2.
            var milliseconds = Convert.ToInt64(((DateTime)value - DateTimeExtension.JsonUtcEpoch).TotalMilliseconds);
            writer.WriteValue(milliseconds);
        }
    }
}
