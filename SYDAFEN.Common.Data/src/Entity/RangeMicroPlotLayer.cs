/*
 * Holds one layer of a range micro-plot: a layer code, an optional weight and the RangeMicroPlotId
 * it belongs to. Map reads the key, Code and Weight after the base columns. The proxy pair reads
 * or writes those properties, plus Id and the RangeMicroPlot navigation, by name. No constructor
 * is declared, so RangeMicroPlot stays null until the set proxy or other code assigns it.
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
    internal class RangeMicroPlotLayer : EntityData
    {
        [Field(Length = 2)]
        [LookupSource("MicroPlotLayer")]
        public string Code { get; set; }
        public RangeMicroPlot RangeMicroPlot { get; set; }
        [Field(Ordinal = 1)]
        public Guid RangeMicroPlotId { get; set; }
        [Field]
        public float? Weight { get; set; }

        /// <summary>
        /// For example, if base.Map returns 2, RangeMicroPlotId comes from results[2], Code from
        /// results[3] and Weight from results[4], and 5 is returned for any further reads.
        /// </summary>
        public override int Map(object[] results)
        {
            var count = base.Map(results);
            RangeMicroPlotId = (Guid)results[count++];
            // Code is cast without DbNullable, so only a string or a null reference succeeds here;
            // Weight below goes through DbNullable before its float? cast.
            Code = (string)results[count++];
            Weight = (float?)results[count++].DbNullable();
            return count;
        }
        /// <summary>
        /// A null obj returns null, and a name outside the five cases falls to
        /// ProxyData.GetProxyOutOfRange with result left null.
        /// </summary>
        private static object ORM_GetProxy(object obj, string name)
        {
            object result = null;
            if (obj != null)
                switch (name)
                {
                    case nameof(Id):
                        result = ((RangeMicroPlotLayer)obj).Id;
                        break;
                    case nameof(Code):
                        result = ((RangeMicroPlotLayer)obj).Code;
                        break;
                    case nameof(Weight):
                        result = ((RangeMicroPlotLayer)obj).Weight;
                        break;
                    case nameof(RangeMicroPlot):
                        result = ((RangeMicroPlotLayer)obj).RangeMicroPlot;
                        break;
                    case nameof(RangeMicroPlotId):
                        result = ((RangeMicroPlotLayer)obj).RangeMicroPlotId;
                        break;
                    default:
                        ProxyData.GetProxyOutOfRange(name, obj);
                        break;
                }

            return result;
        }
        /// <summary>
        /// When obj is null a new layer is created, so a call with no pairs still returns a fresh
        /// instance with every property at its default.
        /// </summary>
        private static RangeMicroPlotLayer ORM_SetProxy(object obj, IEnumerable<NameValue> nameValues)
        {
            var result = obj != null ? (RangeMicroPlotLayer)obj : new RangeMicroPlotLayer();
            nameValues.ForEach(nameValue =>
            {
                switch (nameValue.Name)
                {
                    case nameof(Id):
                        result.Id = (Guid)(object)nameValue.Value;
                        break;
                    case nameof(Code):
                        result.Code = (string)(object)nameValue.Value;
                        break;
                    case nameof(Weight):
                        result.Weight = (float?)(object)nameValue.Value;
                        break;
                    case nameof(RangeMicroPlot):
                        result.RangeMicroPlot = (RangeMicroPlot)(object)nameValue.Value;
                        break;
                    case nameof(RangeMicroPlotId):
                        result.RangeMicroPlotId = (Guid)(object)nameValue.Value;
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
