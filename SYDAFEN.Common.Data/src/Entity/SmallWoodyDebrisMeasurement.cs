/*
 * Holds one small woody debris measurement for a plot measurement, with a decay class code and a
 * list of SmallWoodyDebrisTally children. Map reads only PlotMeasurementId and DecayClass after
 * the base columns, leaving the tallies and the PlotMeasurement navigation as they were. The proxy
 * pair gets or sets these properties and Id by name, and it creates a new instance with an empty
 * tally list when no object is given.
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
    [Serializable]
    internal class SmallWoodyDebrisMeasurement : EntityData
    {
        /// <summary>
        /// The ICollection is backed by a List, so tallies can be added right after construction;
        /// the set proxy may replace it with any ICollection or with null.
        /// </summary>
        public SmallWoodyDebrisMeasurement()
        {
            SmallWoodyDebrisTallies = new List<SmallWoodyDebrisTally>();
        }
        [Field(Length = 1)]
        [LookupSource("DecayClass")]
        public string DecayClass { get; set; }
        [Reference]
        public PlotMeasurement PlotMeasurement { get; set; }
        [Field(Ordinal = 1)]
        public Guid PlotMeasurementId { get; set; }
        [Reference]
        public ICollection<SmallWoodyDebrisTally> SmallWoodyDebrisTallies { get; set; }

        /// <summary>
        /// For example, if base.Map returns 2, PlotMeasurementId is results[2] and DecayClass
        /// results[3], and 4 is returned; the list from the constructor is left untouched.
        /// </summary>
        public override int Map(object[] results)
        {
            var count = base.Map(results);
            PlotMeasurementId = (Guid)results[count++];
            DecayClass = (string)results[count++].DbNullable();
            return count;
        }
        /// <summary>
        /// A null obj or an unmatched name returns null; unmatched names are also passed to
        /// ProxyData.GetProxyOutOfRange.
        /// </summary>
        private static object ORM_GetProxy(object obj, string name)
        {
            object result = null;
            if (obj != null)
                switch (name)
                {
                    case nameof(Id):
                        result = ((SmallWoodyDebrisMeasurement)obj).Id;
                        break;
                    case nameof(DecayClass):
                        result = ((SmallWoodyDebrisMeasurement)obj).DecayClass;
                        break;
                    case nameof(PlotMeasurement):
                        result = ((SmallWoodyDebrisMeasurement)obj).PlotMeasurement;
                        break;
                    case nameof(PlotMeasurementId):
                        result = ((SmallWoodyDebrisMeasurement)obj).PlotMeasurementId;
                        break;
                    case nameof(SmallWoodyDebrisTallies):
                        result = ((SmallWoodyDebrisMeasurement)obj).SmallWoodyDebrisTallies;
                        break;
                    default:
                        ProxyData.GetProxyOutOfRange(name, obj);
                        break;
                }

            return result;
        }
        private static SmallWoodyDebrisMeasurement ORM_SetProxy(object obj, IEnumerable<NameValue> nameValues)
        {
            var result = obj != null ? (SmallWoodyDebrisMeasurement)obj : new SmallWoodyDebrisMeasurement();
            nameValues.ForEach(nameValue =>
            {
                switch (nameValue.Name)
                {
                    case nameof(Id):
                        result.Id = (Guid)(object)nameValue.Value;
                        break;
                    case nameof(DecayClass):
                        result.DecayClass = (string)(object)nameValue.Value;
                        break;
                    case nameof(PlotMeasurement):
                        result.PlotMeasurement = (PlotMeasurement)(object)nameValue.Value;
                        break;
                    case nameof(PlotMeasurementId):
                        result.PlotMeasurementId = (Guid)(object)nameValue.Value;
                        break;
                    case nameof(SmallWoodyDebrisTallies):
                        // Assigns the given collection itself in place of the constructor's list,
                        // so a reference held to the old list no longer reflects this entity's
                        // tallies.
                        result.SmallWoodyDebrisTallies = (ICollection<SmallWoodyDebrisTally>)(object)nameValue.Value;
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
