/*
 * Maps soil horizons between the domain model and the data entity. Each direction casts its
 * arguments, runs the EntityMapping base copy, copies Designation and SoilSampleId, and converts
 * the parent SoilSample reference through Mapper.Map. The domain side is written with tracking
 * turned off.
 */
using System.Collections.Generic;

using SYDAFEN.Common.Data.Entity;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    internal class SoilHorizonMapping : EntityMapping
    {
        /// <summary>
        /// The dictionary is rebuilt on each access. The two keys differ only in type order, and
        /// MapKeyComparer decides how a lookup matches them.
        /// </summary>
        public override IDictionary<MapKey, Converter> Mappings => new Dictionary<MapKey, Converter>(
            new MapKeyComparer())
        {
            {
                new MapKey(typeof(SYDAFEN.Common.Domain.Data.SoilHorizon), typeof(Data.Entity.SoilHorizon)),
                DomainToEntity
            },
            {
                new MapKey(typeof(Data.Entity.SoilHorizon), typeof(SYDAFEN.Common.Domain.Data.SoilHorizon)),
                EntityToDomain
            }
        };

        public void DomainToEntity(object domain, object entity)
        {
            var domainEntity = (SYDAFEN.Common.Domain.Data.SoilHorizon)domain;
            var dataTransferEntity = (Data.Entity.SoilHorizon)entity;

            base.DomainToEntity(domainEntity, dataTransferEntity);
            dataTransferEntity.Designation = domainEntity.Designation;
            // The sample reference is converted to the entity type, while SoilSampleId is copied
            // separately from the domain field.
            dataTransferEntity.SoilSample = Mapper.Map<Data.Entity.SoilSample>(domainEntity.SoilSample);
            dataTransferEntity.SoilSampleId = domainEntity.SoilSampleId;
        }

        public void EntityToDomain(object entity, object domain)
        {
            var dataTransferEntity = (Data.Entity.SoilHorizon)entity;
            var domainEntity = (SYDAFEN.Common.Domain.Data.SoilHorizon)domain;

            // Tracking is turned off before the base copy and the nested SoilSample mapping, and
            // back on after SoilSampleId.
            domainEntity.TrackingOff();
            base.EntityToDomain(dataTransferEntity, domainEntity);
            domainEntity.Designation = dataTransferEntity.Designation;
            domainEntity.SoilSample = Mapper.Map<SYDAFEN.Common.Domain.Data.SoilSample>(dataTransferEntity.SoilSample);
            domainEntity.SoilSampleId = dataTransferEntity.SoilSampleId;
            domainEntity.TrackingOn();
        }
    }
}
