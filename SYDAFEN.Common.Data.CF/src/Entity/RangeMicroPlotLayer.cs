/*
 * Represents one layer of a range micro plot: a two-character lookup code, a nullable weight and
 * the parent's id. Map copies them from a result row in the order id, code, weight, after the base
 * columns. The private static proxies get or set a property by name, and both accept a null obj.
 */
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.Utility.BaseClass;
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Common.Data.Entity
{
	[Serializable]
    [EntityAttribute]
    internal class RangeMicroPlotLayer : EntityData
    {
        [FieldAttribute(Length = 2)]
        [LookupSource("MicroPlotLayer")]
        public String Code { get; set; }

        [FieldAttribute(Ordinal = 1)]
        public Guid RangeMicroPlotId { get; set; }

        [FieldAttribute]
        public Single? Weight { get; set; }

        /// <summary>
        /// Map does not read this property. It is filled only when assigned, for example by
        /// ORM_SetProxy under the name RangeMicroPlot.
        /// </summary>
        public RangeMicroPlot RangeMicroPlot { get; set; }

        public override Int32 Map(Object[] results)
        {
            // Reads start where base.Map stopped, and the advanced index is returned. Inserting a
            // column therefore shifts every read after it by one slot.
            var index = base.Map(results);
            this.RangeMicroPlotId = (Guid)results[index++];
            this.Code = (String)results[index++];
            this.Weight = (Single?)results[index++].DbNullable();
            return index;
        }

        private static object ORM_GetProxy(object obj, string name)
        {
            object value = null;

            // A null entity gives a null value rather than an exception. An unlisted name goes to
            // ProxyData.GetProxyOutOfRange, and value stays null if that call returns.
            if (obj != null)
            {
                var entity = (RangeMicroPlotLayer)obj;

                switch (name)
                {
                    case "Id":
                        value = entity.Id;
                        break;
                    case "Code":
                        value = entity.Code;
                        break;
                    case "Weight":
                        value = entity.Weight;
                        break;
                    case "RangeMicroPlot":
                        value = entity.RangeMicroPlot;
                        break;
                    case "RangeMicroPlotId":
                        value = entity.RangeMicroPlotId;
                        break;
                    default:
                        ProxyData.GetProxyOutOfRange(name, entity);
                        break;
                }
            }

            return value;
        }

        private static RangeMicroPlotLayer ORM_SetProxy(object obj, IEnumerable<NameValue> nameValues)
        {
            // A null obj creates a new layer, so this method also works as a factory. Each pair is
            // cast to its property's type, and a null value for Id or RangeMicroPlotId fails the
            // Guid unboxing.
            var entity = (obj != null) ? (RangeMicroPlotLayer)obj : new RangeMicroPlotLayer();

            nameValues.ForEach(nameValue =>
            {
                switch (nameValue.Name)
                {
                    case "Id":
                        entity.Id = (Guid)nameValue.Value;
                        break;
                    case "Code":
                        entity.Code = (String)nameValue.Value;
                        break;
                    case "Weight":
                        entity.Weight = (Single?)nameValue.Value;
                        break;
                    case "RangeMicroPlot":
                        entity.RangeMicroPlot = (RangeMicroPlot)nameValue.Value;
                        break;
                    case "RangeMicroPlotId":
                        entity.RangeMicroPlotId = (Guid)nameValue.Value;
                        break;
                    default:
                        ProxyData.SetProxyOutOfRange(nameValue, entity);
                        break;
                }

            });

            return entity;
        }
    }
}
