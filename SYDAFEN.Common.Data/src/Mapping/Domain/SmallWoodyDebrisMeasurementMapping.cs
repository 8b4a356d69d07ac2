/*
 * Converts small woody debris measurements, together with their tallies, between domain and entity
 * form. Both directions copy DecayClass and PlotMeasurementId and send the SmallWoodyDebrisTallies
 * collection through Mapper.Map. The domain-to-entity direction then stamps each mapped tally with
 * the measurement's Id. The tally conversion maps its parent measurement back, and
 * SmallWoodyDebrisTallyMapping guards against that repeating.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Data.Entity;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    internal class SmallWoodyDebrisMeasurementMapping : EntityMapping
    {
        public override IDictionary<MapKey, Converter> Mappings => new Dictionary<MapKey, Converter>(
            new MapKeyComparer())
        {
            {
                new MapKey(typeof(SYDAFEN.Common.Domain.Data.SmallWoodyDebrisMeasurement), typeof(Data.Entity.SmallWoodyDebrisMeasurement)),
                DomainToEntity
            },
            {
                new MapKey(typeof(Data.Entity.SmallWoodyDebrisMeasurement), typeof(SYDAFEN.Common.Domain.Data.SmallWoodyDebrisMeasurement)),
                EntityToDomain
            }
        };

        public void DomainToEntity(object domain, object entity)
        {
            var domainEntity = (SYDAFEN.Common.Domain.Data.SmallWoodyDebrisMeasurement)domain;
            var dataTransferEntity = (Data.Entity.SmallWoodyDebrisMeasurement)entity;

            base.DomainToEntity(domainEntity, dataTransferEntity);
            dataTransferEntity.DecayClass = domainEntity.DecayClass;
            dataTransferEntity.PlotMeasurementId = domainEntity.PlotMeasurementId;
            // The tallies are mapped before the stamping below, because the ids are written onto
            // the entity tallies that this call produces.
            dataTransferEntity.SmallWoodyDebrisTallies = 
                Mapper.Map<ICollection<Data.Entity.SmallWoodyDebrisTally>>(domainEntity.SmallWoodyDebrisTallies);
            // Each mapped tally's SmallWoodyDebrisMeasurementId is overwritten with the domain
            // measurement's Id. For example, with Id 7 every entity tally ends up with 7, whatever
            // id its domain tally carried.
            dataTransferEntity.SmallWoodyDebrisTallies.ForEach(
                tally => tally.SmallWoodyDebrisMeasurementId = domainEntity.Id);
        }

        public void EntityToDomain(object entity, object domain)
        {
            var dataTransferEntity = (Data.Entity.SmallWoodyDebrisMeasurement)entity;
            var domainEntity = (SYDAFEN.Common.Domain.Data.SmallWoodyDebrisMeasurement)domain;

            // Tracking is off on the measurement while the base copy, the scalar fields and the
            // tally collection conversion run.
            domainEntity.TrackingOff();
            base.EntityToDomain(dataTransferEntity, domainEntity);
            domainEntity.DecayClass = dataTransferEntity.DecayClass;
            domainEntity.PlotMeasurementId = dataTransferEntity.PlotMeasurementId;
            // No id stamping happens here: the domain tallies keep the
            // SmallWoodyDebrisMeasurementId that their own mapping copies from each entity tally.
            domainEntity.SmallWoodyDebrisTallies = 
                Mapper.Map<IIdSelfTrackingCollection<SYDAFEN.Common.Domain.Data.SmallWoodyDebrisTally>>(dataTransferEntity.SmallWoodyDebrisTallies);
            domainEntity.TrackingOn();
        }
    }
}
