/*
 * Holds one micro-plot keyed to a RangeMeasurement and a transect, owning a collection of
 * RangeMicroPlotLayer children. Map reads the two Ordinal keys and then Collected, ForageDegree,
 * MeasuredArea and Number after the base columns; Layers and RangeMeasurement are not read from
 * the row. The proxy pair gets or sets any property by name, and it creates a fresh instance with
 * an empty Layers collection when no object is supplied.
 */
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace SYDAFEN.Common.Data.Entity
{
    [Entity]
    [Serializable]
    internal class RangeMicroPlot : EntityData
    {
        /// <summary>
        /// Layers starts as an empty Collection so that a mapped micro-plot has no null Layers list
        /// until something assigns one.
        /// </summary>
        public RangeMicroPlot()
        {
            Layers = new Collection<RangeMicroPlotLayer>();
        }
        /// <summary>
        /// AllowsNulls = false on Collected matches Map reading it without DbNullable, while
        /// ForageDegree below, which may be empty, goes through DbNullable.
        /// </summary>
        [LookupSource("YesNo")]
        [Field(Length = 1, AllowsNulls = false)]
        public string Collected { get; set; }
        [LookupSource("HerbaceousForageDegree")]
        [Field(Length = 1)]
        public string ForageDegree { get; set; }
        [Reference]
        public ICollection<RangeMicroPlotLayer> Layers { get; set; }
        [Field]
        public float? MeasuredArea { get; set; }
        [Field]
        public int Number { get; set; }
        [Reference]
        public RangeMeasurement RangeMeasurement { get; set; }
        [Field(Ordinal = 1)]
        public Guid RangeMeasurementId { get; set; }
        [Field(Ordinal = 2)]
        public Guid TransectId { get; set; }

        /// <summary>
        /// Reads six values after the base columns. For example, if base.Map returns 2,
        /// RangeMeasurementId is results[2], TransectId results[3], Collected results[4],
        /// ForageDegree results[5], MeasuredArea results[6] and Number results[7], and Map returns
        /// 8.
        /// </summary>
        public override int Map(object[] results)
        {
            var count = base.Map(results);
            RangeMeasurementId = (Guid)results[count++];
            TransectId = (Guid)results[count++];
            // A string cast lets a null reference through, but any non-string object in this
            // column, including a database null marker, throws InvalidCastException.
            Collected = (string)results[count++];
            ForageDegree = (string)results[count++].DbNullable();
            MeasuredArea = (float?)results[count++].DbNullable();
            // Number is a non-nullable int read without DbNullable, so the column must hold a
            // boxed Int32; a boxed long or short fails the unboxing cast.
            Number = (int)results[count++];
            return count;
        }
        /// <summary>
        /// Returns null for a null obj; names that match no case go to
        /// ProxyData.GetProxyOutOfRange, and result stays null unless that call throws.
        /// </summary>
        private static object ORM_GetProxy(object obj, string name)
        {
            object result = null;
            if (obj != null)
                switch (name)
                {
                    case nameof(Id):
                        result = ((RangeMicroPlot)obj).Id;
                        break;
                    case nameof(Collected):
                        result = ((RangeMicroPlot)obj).Collected;
                        break;
                    case nameof(ForageDegree):
                        result = ((RangeMicroPlot)obj).ForageDegree;
                        break;
                    case nameof(Layers):
                        result = ((RangeMicroPlot)obj).Layers;
                        break;
                    case nameof(MeasuredArea):
                        result = ((RangeMicroPlot)obj).MeasuredArea;
                        break;
                    case nameof(Number):
                        result = ((RangeMicroPlot)obj).Number;
                        break;
                    case nameof(RangeMeasurement):
                        result = ((RangeMicroPlot)obj).RangeMeasurement;
                        break;
                    case nameof(RangeMeasurementId):
                        result = ((RangeMicroPlot)obj).RangeMeasurementId;
                        break;
                    case nameof(TransectId):
                        result = ((RangeMicroPlot)obj).TransectId;
                        break;
                    default:
                        ProxyData.GetProxyOutOfRange(name, obj);
                        break;
                }

            return result;
        }
        private static RangeMicroPlot ORM_SetProxy(object obj, IEnumerable<NameValue> nameValues)
        {
            // An existing obj is mutated in place. Otherwise the constructor's empty Layers is
            // kept unless a Layers pair replaces it with the supplied collection.
            var result = obj != null ? (RangeMicroPlot)obj : new RangeMicroPlot();
            nameValues.ForEach(nameValue =>
            {
                switch (nameValue.Name)
                {
                    case nameof(Id):
                        result.Id = (Guid)(object)nameValue.Value;
                        break;
                    case nameof(Collected):
                        result.Collected = (string)(object)nameValue.Value;
                        break;
                    case nameof(ForageDegree):
                        result.ForageDegree = (string)(object)nameValue.Value;
                        break;
                    case nameof(Layers):
                        result.Layers = (ICollection<RangeMicroPlotLayer>)(object)nameValue.Value;
                        break;
                    case nameof(MeasuredArea):
                        result.MeasuredArea = (float?)(object)nameValue.Value;
                        break;
                    case nameof(Number):
                        // Number, Id and the two key Guids need non-null values of exactly those
                        // types; only MeasuredArea and the strings accept null.
                        result.Number = (int)(object)nameValue.Value;
                        break;
                    case nameof(RangeMeasurement):
                        result.RangeMeasurement = (RangeMeasurement)(object)nameValue.Value;
                        break;
                    case nameof(RangeMeasurementId):
                        result.RangeMeasurementId = (Guid)(object)nameValue.Value;
                        break;
                    case nameof(TransectId):
                        result.TransectId = (Guid)(object)nameValue.Value;
                        break;
                    default:
                        ProxyData.SetProxyOutOfRange(nameValue, result);
                        break;
                }

            });
            return result;
        }
    }
}
