/*
 * Holds one shrub tally for a plot measurement: lookup-coded basal diameter class, extance and
 * species, an optional frequency and a required Number. Map fills these from a positional row
 * after base.Map. The proxy pair reads or writes each of them, plus Id and the PlotMeasurement
 * navigation, by name. No constructor is declared and Map does not read PlotMeasurement, so that
 * navigation stays null until it is assigned.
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
    [Entity]
    internal class ShrubTally : EntityData
    {
        [Field]
        [LookupSource("BasalDiameterClass")]
        public string BasalDiameterClass { get; set; }
        [Field]
        [LookupSource("ShrubExtance")]
        public string Extance { get; set; }
        [Field]
        public int? Frequency { get; set; }
        [Field]
        public int Number { get; set; }
        [Reference]
        public PlotMeasurement PlotMeasurement { get; set; }
        [Field(Ordinal = 1)]
        public Guid PlotMeasurementId { get; set; }
        [Field]
        [LookupSource("ShrubSpecies")]
        public string Species { get; set; }
        /// <summary>
        /// For example, if base.Map returns 2, PlotMeasurementId is results[2], BasalDiameterClass
        /// results[3], Extance results[4], Frequency results[5], Number results[6] and Species
        /// results[7], and Map returns 8.
        /// </summary>
        public override int Map(object[] results)
        {
            var count = base.Map(results);
            PlotMeasurementId = (Guid)results[count++];
            BasalDiameterClass = (string)results[count++].DbNullable();
            Extance = (string)results[count++].DbNullable();
            // DbNullable feeds the int? cast, so the value must be a boxed Int32 or null; a boxed
            // long here throws InvalidCastException.
            Frequency = (int?)results[count++].DbNullable();
            // Number is the only non-key field read without DbNullable, so every row must carry an
            // integer for it.
            Number = (int)results[count++];
            Species = (string)results[count++].DbNullable();
            return count;
        }
        /// <summary>
        /// A switch on a string compares with ordinary string equality, so names must match the
        /// nameof values exactly, including case; a null obj or an unmatched name gives null.
        /// </summary>
        private static object ORM_GetProxy(object obj, string name)
        {
            object result = null;
            if (obj != null)
                switch (name)
                {
                    case nameof(Id):
                        result = ((ShrubTally)obj).Id;
                        break;
                    case nameof(BasalDiameterClass):
                        result = ((ShrubTally)obj).BasalDiameterClass;
                        break;
                    case nameof(Extance):
                        result = ((ShrubTally)obj).Extance;
                        break;
                    case nameof(Frequency):
                        result = ((ShrubTally)obj).Frequency;
                        break;
                    case nameof(Number):
                        result = ((ShrubTally)obj).Number;
                        break;
                    case nameof(PlotMeasurement):
                        result = ((ShrubTally)obj).PlotMeasurement;
                        break;
                    case nameof(PlotMeasurementId):
                        result = ((ShrubTally)obj).PlotMeasurementId;
                        break;
                    case nameof(Species):
                        result = ((ShrubTally)obj).Species;
                        break;
                    default:
                        ProxyData.GetProxyOutOfRange(name, obj);
                        break;
                }

            return result;
        }
        /// <summary>
        /// An existing obj is changed in place and returned; a null obj yields a new ShrubTally
        /// filled only from the supplied pairs.
        /// </summary>
        private static ShrubTally ORM_SetProxy(object obj, IEnumerable<NameValue> nameValues)
        {
            var result = obj != null ? (ShrubTally)obj : new ShrubTally();
            nameValues.ForEach(nameValue =>
            {
                switch (nameValue.Name)
                {
                    case nameof(Id):
                        result.Id = (Guid)(object)nameValue.Value;
                        break;
                    case nameof(BasalDiameterClass):
                        result.BasalDiameterClass = (string)(object)nameValue.Value;
                        break;
                    case nameof(Extance):
                        result.Extance = (string)(object)nameValue.Value;
                        break;
                    case nameof(Frequency):
                        result.Frequency = (int?)(object)nameValue.Value;
                        break;
                    case nameof(Number):
                        // A null value here or for either Guid property throws
                        // NullReferenceException on unboxing, whereas Frequency and the string
                        // properties accept null.
                        result.Number = (int)(object)nameValue.Value;
                        break;
                    case nameof(PlotMeasurement):
                        result.PlotMeasurement = (PlotMeasurement)(object)nameValue.Value;
                        break;
                    case nameof(PlotMeasurementId):
                        result.PlotMeasurementId = (Guid)(object)nameValue.Value;
                        break;
                    case nameof(Species):
                        result.Species = (string)(object)nameValue.Value;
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
