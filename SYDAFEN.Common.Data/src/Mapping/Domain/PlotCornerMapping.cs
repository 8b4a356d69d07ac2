/*
 * Maps a plot corner, meaning its number, azimuth and distance plus the owning plot measurement
 * and its id, between its domain and Entity types in both directions. Each converter runs the
 * EntityMapping base step first. The PlotMeasurement reference is converted through Mapper.Map,
 * and every other field is a direct copy. Only the entity-to-domain direction wraps its writes in
 * TrackingOff and TrackingOn.
 */
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using System.Collections.Generic;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    class PlotCornerMapping : EntityMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                return new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    { new MapKey(typeof(PlotCorner), typeof(Entity.PlotCorner)), DomainToEntity },
                    { new MapKey(typeof(Entity.PlotCorner), typeof(PlotCorner)), EntityToDomain }
                };
            }
        }

        public void DomainToEntity(object domain, object entity)
        {
            var objectDomain = (PlotCorner)domain;
            var objectEntity = (Entity.PlotCorner)entity;
            base.DomainToEntity(objectDomain, objectEntity);
            objectEntity.PlotMeasurementId = objectDomain.PlotMeasurementId;
            // PlotMeasurementId is set before the navigation object is mapped, and the two come
            // from separate domain fields. Changing one of them does not update the other.
            objectEntity.PlotMeasurement = Mapper.Map<Data.Entity.PlotMeasurement>(objectDomain.PlotMeasurement, false);
            objectEntity.Azimuth = objectDomain.Azimuth;
            objectEntity.Distance = objectDomain.Distance;
            objectEntity.Number = objectDomain.Number;
        }

        public void EntityToDomain(object entity, object domain)
        {
            var objectEntity = (Entity.PlotCorner)entity;
            var objectDomain = (PlotCorner)domain;
            // Every write, including the base step and the nested PlotMeasurement map, falls
            // between TrackingOff and TrackingOn. Keep added fields inside that pair.
            objectDomain.TrackingOff();
            base.EntityToDomain(objectEntity, objectDomain);
            objectDomain.PlotMeasurementId = objectEntity.PlotMeasurementId;
            objectDomain.PlotMeasurement = Mapper.Map<PlotMeasurement>(objectEntity.PlotMeasurement, false);
            objectDomain.Azimuth = objectEntity.Azimuth;
            objectDomain.Distance = objectEntity.Distance;
            objectDomain.Number = objectEntity.Number;
            objectDomain.TrackingOn();
        }
    }
}
