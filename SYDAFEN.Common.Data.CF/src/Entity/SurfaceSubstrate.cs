/*
 * Records one surface substrate observation on a transect of a plot measurement: station number,
 * depth, and a limit and substrate type coded through lookups. Map reads the plot measurement id
 * and the transect id first, then the four nullable columns, all after the base columns. The
 * private static proxies read or write these values by name.
 */
using SYDAFEN.Common.Data.CRUD.Read.Model.Core;
using SYDAFEN.Common.Data.Entity.Core;
using SYDAFEN.Common.Domain.Attributes;
using SYDAFEN.Common.ORM.Attribute;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using System;
using System.Collections.Generic;

namespace SYDAFEN.Common.Data.Entity
{
    [EntityAttribute]
    internal class SurfaceSubstrate : EntityData
    {
        [FieldAttribute]
        public int? Depth { get; set; }

        [FieldAttribute(Length = 10)]
        [LookupSource("SubstrateLimit")]
        public string Limit { get; set; }

        /// <summary>
        /// Map reads only PlotMeasurementId for this navigation. TransectId has no navigation
        /// property in this class.
        /// </summary>
        [ReferenceAttribute]
        public PlotMeasurement PlotMeasurement { get; set; }

        [FieldAttribute(Ordinal = 1)]
        public Guid PlotMeasurementId { get; set; }

        [FieldAttribute]
        public int? StationNumber { get; set; }

        [FieldAttribute(Length = 10)]
        [LookupSource("SubstrateType")]
        public string SubstrateType { get; set; }

        /// <summary>
        /// Ordinal 2 puts TransectId second, after PlotMeasurementId, in Map. Both are non-nullable
        /// Guids unboxed without DbNullable, so a DBNull in either slot throws.
        /// </summary>
        [FieldAttribute(Ordinal = 2)]
        public Guid TransectId { get; set; }

        public override int Map(Object[] results)
        {
            // Reads begin at the slot base.Map returns. Starting at 2, the six reads use slots 2
            // to 7, and 8 is returned.
            var index = base.Map(results);
            this.PlotMeasurementId = (Guid)results[index++];
            this.TransectId = (Guid)results[index++];
            // From this read on, DbNullable lets null depth, limit, station and type values arrive
            // as null.
            this.Depth = (int?)results[index++].DbNullable();
            this.Limit = (string)results[index++].DbNullable();
            this.StationNumber = (int?)results[index++].DbNullable();
            this.SubstrateType = (string)results[index++].DbNullable();
            return index;
        }

        private static Object ORM_GetProxy(Object obj, string name)
        {
            Object value = null;

            // A null obj returns null. An unknown name goes to ProxyData.GetProxyOutOfRange, and
            // value stays null if that call returns.
            if (obj != null)
            {
                var entity = (SurfaceSubstrate)obj;

                switch (name)
                {
                    case "Id":
                        value = entity.Id;
                        break;
                    case "Depth":
                        value = entity.Depth;
                        break;
                    case "Limit":
                        value = entity.Limit;
                        break;
                    case "PlotMeasurement":
                        value = entity.PlotMeasurement;
                        break;
                    case "PlotMeasurementId":
                        value = entity.PlotMeasurementId;
                        break;
                    case "StationNumber":
                        value = entity.StationNumber;
                        break;
                    case "TransectId":
                        value = entity.TransectId;
                        break;
                    case "SubstrateType":
                        value = entity.SubstrateType;
                        break;
                    default:
                        ProxyData.GetProxyOutOfRange(name, entity);
                        break;
                }
            }

            return value;
        }

        private static SurfaceSubstrate ORM_SetProxy(Object obj, IEnumerable<NameValue> nameValues)
        {
            // A null obj creates a new SurfaceSubstrate, so this method both creates and updates.
            // Pairs are applied in order, and the last one for a name wins.
            var entity = (obj != null) ? (SurfaceSubstrate)obj : new SurfaceSubstrate();

            nameValues.ForEach(nameValue =>
            {
                switch (nameValue.Name)
                {
                    // Id, PlotMeasurementId and TransectId unbox to Guid and so reject a null
                    // value, while the int? and string cases accept null.
                    case "Id":
                        entity.Id = (Guid)nameValue.Value;
                        break;
                    case "Depth":
                        entity.Depth = (int?)nameValue.Value;
                        break;
                    case "Limit":
                        entity.Limit = (string)nameValue.Value;
                        break;
                    case "PlotMeasurement":
                        entity.PlotMeasurement = (PlotMeasurement)nameValue.Value;
                        break;
                    case "PlotMeasurementId":
                        entity.PlotMeasurementId = (Guid)nameValue.Value;
                        break;
                    case "StationNumber":
                        entity.StationNumber = (int?)nameValue.Value;
                        break;
                    case "TransectId":
                        entity.TransectId = (Guid)nameValue.Value;
                        break;
                    case "SubstrateType":
                        entity.SubstrateType = (string)nameValue.Value;
                        break;
                    // A name that matches no case is skipped here: the entity is left as it was
                    // and ProxyData is not called.
                    default:
                        break;
                }
            });

            return entity;
        }
    }
}
