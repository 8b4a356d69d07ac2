/*
 * Maps a non-vegetated cover, meaning its category and cover percent plus its owning calibration
 * call and that call's id, between its domain and Entity types in both directions.
 * CalibrationCallMapping maps a call's covers through these converters. These converters map each
 * cover's CalibrationCall back with Mapper.Map, so the parent and child mappings call each other
 * through the mapper.
 */
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using System.Collections.Generic;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    class NonVegetatedCoverMapping : EntityMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                return new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    { new MapKey(typeof(NonVegetatedCover), typeof(Entity.NonVegetatedCover)), DomainToEntity },
                    { new MapKey(typeof(Entity.NonVegetatedCover), typeof(NonVegetatedCover)), EntityToDomain }
                };
            }
        }

        public void DomainToEntity(object domain, object entity)
        {
            var objectDomain = (NonVegetatedCover)domain;
            var objectEntity = (Entity.NonVegetatedCover)entity;
            base.DomainToEntity(objectDomain, objectEntity);
            // The parent reference is mapped through Mapper.Map, while CalibrationCallId is copied
            // directly. The id is therefore taken from the domain field, not from the mapped call.
            objectEntity.CalibrationCall = Mapper.Map<Data.Entity.CalibrationCall>(objectDomain.CalibrationCall, false);
            objectEntity.CalibrationCallId = objectDomain.CalibrationCallId;
            objectEntity.Category = objectDomain.Category;
            objectEntity.CoverPercent = objectDomain.CoverPercent;
        }

        public void EntityToDomain(object entity, object domain)
        {
            var objectEntity = (Entity.NonVegetatedCover)entity;
            var objectDomain = (NonVegetatedCover)domain;
            // The base step, the nested CalibrationCall map and the field copies all run between
            // TrackingOff and TrackingOn on the domain object. New assignments must stay inside
            // that pair.
            objectDomain.TrackingOff();
            base.EntityToDomain(objectEntity, objectDomain);
            objectDomain.CalibrationCall = Mapper.Map<CalibrationCall>(objectEntity.CalibrationCall, false);
            objectDomain.CalibrationCallId = objectEntity.CalibrationCallId;
            objectDomain.Category = objectEntity.Category;
            objectDomain.CoverPercent = objectEntity.CoverPercent;
            objectDomain.TrackingOn();
        }
    }
}
