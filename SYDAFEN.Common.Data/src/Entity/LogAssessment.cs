/*
 * Maps one log assessment row. Each row belongs to a tree measurement and records the log's
 * number, whether it is the last log, and an optional grade, percent sound, length and defects.
 * Map fills the properties from a result row by position. The two static proxy methods read or
 * write one property at a time by name, and any unknown name is handed to ProxyData. New instances
 * created through ORM_SetProxy start with PercentSound at 100.
 */
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using System;
using System.Collections.Generic;

namespace SYDAFEN.Common.Data.Entity
{
    // Inherits EntityData
    [Entity]
    internal class LogAssessment : EntityData
    {
        /// <summary>
        /// Map reads the row in this Ordinal order, after Id at index 0, with the order hard-coded,
        /// so changing an Ordinal here means changing Map to match.
        /// </summary>
        [Field(Ordinal = 2)]
        public Int32 LogNumber { get; set; }
        [Field(Ordinal = 3)]
        public Boolean IsLastLog { get; set; }

        // Assessment data points

        [Field(Ordinal = 4, Length = 10)]
        public String Grade { get; set; }
        [Field(Ordinal = 5)]
        public Int32? PercentSound { get; set; }
        
        [Field(Ordinal = 6)]
        public Single? Length { get; set; }
        
        [Field(Ordinal = 7, Length = 255)]
        public String Defects { get; set; }

        // Foreign Keys

        [Field(Ordinal = 1)]
        public Guid TreeMeasurementId { get; set; }
        /// <summary>
        /// Navigation object paired with TreeMeasurementId; ORM_SetProxy sets each of the two on
        /// its own, so setting one does not update the other.
        /// </summary>
        [Reference]
        public TreeMeasurement TreeMeasurement { get; set; }

        // Mapping And Setup

        public override int Map(object[] results)
        {
            // Reads eight columns, Id and then the fields in Ordinal order, without calling
            // base.Map, and returns 8, the number of columns consumed.
            Int32 ordinal = 0;
            Id = (Guid)results[ordinal++];
            // These columns are unboxed straight to non-nullable types, so each must hold a boxed
            // value of exactly that type; a null here throws.
            TreeMeasurementId = (Guid)results[ordinal++];
            LogNumber = (Int32)results[ordinal++];
            IsLastLog = (Boolean)results[ordinal++];
            
            // Assessment fields
            Grade = (String)results[ordinal++].DbNullable();
            // Columns whose properties accept null go through DbNullable before the cast, unlike
            // the four leading columns.
            PercentSound = (Int32?)results[ordinal++].DbNullable();
            Length = (Single?)results[ordinal++].DbNullable();
            Defects = (String)results[ordinal++].DbNullable();

            return ordinal;
        }

        /// <summary>
        /// Returns the named property's value boxed as Object, or null when obj is null; obj must
        /// be a LogAssessment or the cast throws.
        /// </summary>
        private static Object ORM_GetProxy(Object obj, String name)
        {
            Object proxyValue = null;
            if (obj != null)
            {
                LogAssessment entity = (LogAssessment)obj;
                switch (name)
                {
                    case "Id":
                        proxyValue = entity.Id;
                        break;
                    case "Defects":
                        proxyValue = entity.Defects;
                        break;
                    case "Grade":
                        proxyValue = entity.Grade;
                        break;
                    case "IsLastLog":
                        proxyValue = entity.IsLastLog;
                        break;
                    case "Length":
                        proxyValue = entity.Length;
                        break;
                    case "LogNumber":
                        proxyValue = entity.LogNumber;
                        break;
                    case "PercentSound":
                        proxyValue = entity.PercentSound;
                        break;
                    case "TreeMeasurement":
                        proxyValue = entity.TreeMeasurement;
                        break;
                    case "TreeMeasurementId":
                        proxyValue = entity.TreeMeasurementId;
                        break;
                    default:
                        // Will throw an exception
                        ProxyData.GetProxyOutOfRange(name, entity);
                        break;
                }
            }
            return proxyValue;
        }

        /// <summary>
        /// Fills obj, or a new LogAssessment when obj is null, from each name and value pair in
        /// turn, so a repeated name ends with its last value. Names not supplied keep their current
        /// values, so a new entity keeps PercentSound at 100 and the other properties at their
        /// defaults.
        /// </summary>
        private static LogAssessment ORM_SetProxy(Object obj, IEnumerable<NameValue> nameValues)
        {
            LogAssessment entity = (obj == null) ? new LogAssessment() { PercentSound = 100 } : (LogAssessment)obj;
            nameValues.ForEach(nameValue =>
            {
                switch (nameValue.Name)
                {
                    case "Id":
                        // Id, IsLastLog, LogNumber and TreeMeasurementId are unboxed to
                        // non-nullable types, so a null value for them throws, while Length,
                        // PercentSound and the strings accept null.
                        entity.Id = (Guid)nameValue.Value;
                        break;
                    case "Defects":
                        entity.Defects = (string)nameValue.Value;
                        break;
                    case "Grade":
                        entity.Grade = (string)nameValue.Value;
                        break;
                    case "IsLastLog":
                        entity.IsLastLog = (Boolean)nameValue.Value;
                        break;
                    case "Length":
                        entity.Length = (Single?)nameValue.Value;
                        break;
                    case "LogNumber":
                        entity.LogNumber = (Int32)nameValue.Value;
                        break;
                    case "PercentSound":
                        entity.PercentSound = (Int32?)nameValue.Value;
                        break;
                    case "TreeMeasurement":
                        entity.TreeMeasurement = (TreeMeasurement)nameValue.Value;
                        break;
                    case "TreeMeasurementId":
                        entity.TreeMeasurementId = (Guid)nameValue.Value;
                        break;
                    default:
                        // Will throw an exception
                        ProxyData.SetProxyOutOfRange(nameValue, entity);
                        break;
                }
            });
            return entity;
        }
    }
}
