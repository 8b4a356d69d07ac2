/*
 * Holds one soil sample taken during a PlotMeasurement, linked by PlotMeasurementId, with its
 * depths, dimensions, location, method, type and a collection of SoilHorizon rows. The constructor
 * starts Horizons as an empty list, and Map fills the scalar fields from a positional result row
 * after the base class columns. The static proxy methods get or set any property by name,
 * including Horizons and the PlotMeasurement reference, which Map does not set.
 */
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using System;
using System.Collections.Generic;

namespace SYDAFEN.Common.Data.Entity
{
	[Serializable]
    [Entity]
    internal class SoilSample : EntityData
    {
        /// <summary>
        /// Starting with an empty list means Horizons is not null on a new instance, including one
        /// created by ORM_SetProxy, until a Horizons pair replaces it.
        /// </summary>
        public SoilSample()
        {
            Horizons = new List<SoilHorizon>();
        }

        #region Properties
        [Field]
        public float? BottomDepth { get; set; }

        [Field]
        public string HorizonMeasurementType { get; set; }

        [Reference]
        public ICollection<SoilHorizon> Horizons { get; set; }

        [Field]
        public int? Length { get; set; }

        [LookupSource("SoilPitLocation")]
        [Field(Length = 3)]
        public string Location { get; set; }

        [LookupSource("SoilSampleMethod")]
        [Field(Length = 1)]
        public string Method { get; set; }

        [Field]
        public int Number { get; set; }

        [Reference]
        public PlotMeasurement PlotMeasurement { get; set; }

        [Field(Ordinal = 1)]
        public Guid PlotMeasurementId { get; set; }

        [LookupSource("SoilSampleType")]
        [Field(Length = 2)]
        public string SampleType { get; set; }

        [Field]
        public float? TopDepth { get; set; }

        [Field]
        public int? Volume { get; set; }

        [Field]
        public int? Width { get; set; }
        #endregion

        #region Mapper
        /// <summary>
        /// Reads eleven columns after base.Map: the key, then the ten other scalar fields in
        /// alphabetical order, so results must supply them in that order. If base.Map returns 1,
        /// Width is read from results[11] and 12 is returned.
        /// </summary>
        public override int Map(object[] results)
        {
            var i = base.Map(results);
            PlotMeasurementId = (Guid)results[i++];
            // Unboxing to float? accepts only a boxed float or null, so a column delivered as
            // double would throw InvalidCastException.
            BottomDepth = (float?)results[i++].DbNullable();
            HorizonMeasurementType = (string)results[i++].DbNullable();
            Length = (int?)results[i++].DbNullable();
            Location = (string)results[i++].DbNullable();
            Method = (string)results[i++].DbNullable();
            // Number is not nullable and is unboxed directly, so the column must hold an int; a
            // DBNull there throws.
            Number = (int)results[i++];
            SampleType = (string)results[i++].DbNullable();
            TopDepth = (float?)results[i++].DbNullable();
            Volume = (int?)results[i++].DbNullable();
            Width = (int?)results[i++].DbNullable();
            return i;
        }
        #endregion

        #region ProxyData
        /// <summary>
        /// Horizons is returned as the entity's own collection reference, so changes made through
        /// the result show up on the entity.
        /// </summary>
        static object ORM_GetProxy(object obj, string name)
        {
            object value = null;
            if (obj != null)
            {
                var thisObj = (SoilSample)obj;
                switch (name)
                {
                    case nameof(Id): value = thisObj.Id; break;
                    case nameof(BottomDepth): value = thisObj.BottomDepth; break;
                    case nameof(HorizonMeasurementType): value = thisObj.HorizonMeasurementType; break;
                    case nameof(Horizons): value = thisObj.Horizons; break;
                    case nameof(Length): value = thisObj.Length; break;
                    case nameof(Location): value = thisObj.Location; break;
                    case nameof(Method): value = thisObj.Method; break;
                    case nameof(Number): value = thisObj.Number; break;
                    case nameof(PlotMeasurement): value = thisObj.PlotMeasurement; break;
                    case nameof(PlotMeasurementId): value = thisObj.PlotMeasurementId; break;
                    case nameof(SampleType): value = thisObj.SampleType; break;
                    case nameof(TopDepth): value = thisObj.TopDepth; break;
                    case nameof(Volume): value = thisObj.Volume; break;
                    case nameof(Width): value = thisObj.Width; break;
                    // The switch covers Id plus all thirteen declared properties. Any other name
                    // goes to the out-of-range handler, and null is returned if that call returns.
                    default: ProxyData.GetProxyOutOfRange(name, thisObj); break;
                }
            }
            return value;
        }

        static SoilSample ORM_SetProxy(
            object obj,
            IEnumerable<NameValue> nameValues)
        {
            var entity = obj != null ?
                    (SoilSample)obj :
                    new SoilSample();
            // Pairs are applied in order, so a name that appears twice keeps its last value.
            nameValues.ForEach(
                nameValue =>
                {
                    switch (nameValue.Name)
                    {
                        case nameof(Id): entity.Id = (Guid)nameValue.Value; break;
                        case nameof(BottomDepth): entity.BottomDepth = (float?)nameValue.Value; break;
                        case nameof(HorizonMeasurementType): entity.HorizonMeasurementType = (string)nameValue.Value; break;
                        // The incoming collection replaces the list set by the constructor; a null
                        // value leaves Horizons null.
                        case nameof(Horizons): entity.Horizons = (ICollection<SoilHorizon>)nameValue.Value; break;
                        case nameof(Length): entity.Length = (int?)nameValue.Value; break;
                        case nameof(Location): entity.Location = (string)nameValue.Value; break;
                        case nameof(Method): entity.Method = (string)nameValue.Value; break;
                        // A null value for Number, Id or PlotMeasurementId throws on unboxing,
                        // since those properties are not nullable.
                        case nameof(Number): entity.Number = (int)nameValue.Value; break;
                        case nameof(PlotMeasurement): entity.PlotMeasurement = (PlotMeasurement)nameValue.Value; break;
                        case nameof(PlotMeasurementId): entity.PlotMeasurementId = (Guid)nameValue.Value; break;
                        case nameof(TopDepth): entity.TopDepth = (float?)nameValue.Value; break;
                        case nameof(SampleType): entity.SampleType = (string)nameValue.Value; break;
                        case nameof(Volume): entity.Volume = (int?)nameValue.Value; break;
                        case nameof(Width): entity.Width = (int?)nameValue.Value; break;
                        default: ProxyData.SetProxyOutOfRange(nameValue, entity); break;
                    }
                });
            return entity;
        }
        #endregion
    }
}
