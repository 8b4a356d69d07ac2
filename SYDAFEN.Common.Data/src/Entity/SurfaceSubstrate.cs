/*
 * Holds one surface substrate record for a plot measurement: depth, limit, station number and
 * substrate type, tied to a plot measurement and a transect by their keys. Map reads the two keys
 * first, then the remaining fields alphabetically, from a positional result array after the base
 * columns. ORM_GetProxy and ORM_SetProxy get and set properties by string name. Unlike the other
 * two entities, the setter has no default case.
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
    internal class SurfaceSubstrate : EntityData
    {
        [Field]
        public int? Depth { get; set; }

        [Field(Length = 10)]
        [LookupSource("SubstrateLimit")]
        public string Limit { get; set; }

        [Reference]
        public PlotMeasurement PlotMeasurement { get; set; }

        /// <summary>
        /// Ordinal = 1 and Ordinal = 2 on the two keys match the order Map reads them:
        /// PlotMeasurementId, then TransectId.
        /// </summary>
        [Field(Ordinal = 1)]
        public Guid PlotMeasurementId { get; set; }

        [Field]
        public int? StationNumber { get; set; }

        [Field(Length = 10)]
        [LookupSource("SubstrateType")]
        public string SubstrateType { get; set; }

        [Field(Ordinal = 2)]
        public Guid TransectId { get; set; }

        /// <summary>
        /// Reads six columns after the base ones and returns the next index. If base.Map returns 2,
        /// the keys come from results[2] and results[3], Depth to SubstrateType from results[4] to
        /// results[7], and 8 is returned.
        /// </summary>
        public override int Map(object[] results)
        {
            var index = base.Map(results);

            // Both keys are unboxed directly to Guid with no DbNullable step, so these columns
            // must hold Guids.
            PlotMeasurementId = (Guid)results[index++];
            TransectId = (Guid)results[index++];
            Depth = (int?)results[index++].DbNullable();
            Limit = (string)results[index++].DbNullable();
            StationNumber = (int?)results[index++].DbNullable();
            SubstrateType = (string)results[index++].DbNullable();

            return index;
        }

        private static object ORM_GetProxy(object obj, string name)
        {
            if (obj == null)
                return null;

            var entity = (SurfaceSubstrate)obj;
            switch (name)
            {
                case "Id": return entity.Id;
                case "Depth": return entity.Depth;
                case "Limit": return entity.Limit;
                case "PlotMeasurement": return entity.PlotMeasurement;
                case "PlotMeasurementId": return entity.PlotMeasurementId;
                case "StationNumber": return entity.StationNumber;
                case "TransectId": return entity.TransectId;
                case "SubstrateType": return entity.SubstrateType;
            }

            ProxyData.GetProxyOutOfRange(name, entity);
            return null;
        }

        private static SurfaceSubstrate ORM_SetProxy(object obj, IEnumerable<NameValue> nameValues)
        {
            // A null object yields a new instance; otherwise the passed one is updated in place. A
            // null Id, PlotMeasurementId or TransectId value fails the Guid unboxing.
            var entity = obj != null ? (SurfaceSubstrate)obj : new SurfaceSubstrate();

            nameValues.ForEach(nameValue =>
            {
                // A name with no case falls through the switch and is ignored. Nothing is called
                // for it, unlike the ProxyData.SetProxyOutOfRange path in the other entities.
                switch (nameValue.Name)
                {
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
                }
            });

            return entity;
        }
    }
}
