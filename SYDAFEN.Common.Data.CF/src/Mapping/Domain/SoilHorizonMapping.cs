/*
 * Converts soil horizons both ways between the domain model and the entity, selected by the pair
 * of source and target types. Each direction calls the base EntityMapping, then copies the
 * designation, the soil sample through Mapper, and the sample key.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Data.Mapping.Core;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    internal class SoilHorizonMapping : EntityMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                // A new dictionary is built on each read, with one converter for each direction.
                var convertions = new Dictionary<MapKey, Converter>(new MapKeyComparer())
                    {
                        {new MapKey(typeof (SoilHorizon), typeof (Entity.SoilHorizon)), DomainToEntity},
                        {new MapKey(typeof (Entity.SoilHorizon), typeof (SoilHorizon)), EntityToDomain}
                    };
                return convertions;
            }
        }

        public void DomainToEntity(object domain, object entity)
        {
            var domainEntity = (SoilHorizon)domain;
            var dataTransferEntity = (Entity.SoilHorizon)entity;

            base.DomainToEntity(domainEntity, dataTransferEntity);

            dataTransferEntity.Designation = domainEntity.Designation;
            // Mapper converts the nested sample to the entity type, while the key on the next line
            // is copied as it is.
            dataTransferEntity.SoilSample = Mapper.Map<SYDAFEN.Common.Data.Entity.SoilSample>(domainEntity.SoilSample);
            dataTransferEntity.SoilSampleId = domainEntity.SoilSampleId;
        }

        public void EntityToDomain(object entity, object domain)
        {
            var dataTransferEntity = (Entity.SoilHorizon)entity;
            var domainEntity = (SoilHorizon)domain;

            // Tracking stays off from before the base call until after the last field; TrackingOn
            // is not reached if a step throws.
            domainEntity.TrackingOff();

            base.EntityToDomain(dataTransferEntity, domainEntity);

            domainEntity.Designation = dataTransferEntity.Designation;
            domainEntity.SoilSample = Mapper.Map<SYDAFEN.Common.Domain.Data.SoilSample>(dataTransferEntity.SoilSample);
            domainEntity.SoilSampleId = dataTransferEntity.SoilSampleId;

            domainEntity.TrackingOn();
        }
    }
}
