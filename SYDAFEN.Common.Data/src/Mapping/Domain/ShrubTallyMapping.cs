/*
 * Translates shrub tally records between the domain model and the data entity. The two methods in
 * Mappings mirror each other: each casts the arguments, runs the EntityMapping base copy, then
 * copies basal diameter class, Extance, frequency, number and species as plain values. The parent
 * PlotMeasurement goes through Mapper.Map in both directions, so a tally conversion also converts
 * its plot measurement, while PlotMeasurementId is copied on its own. Writes to the domain object
 * are bracketed by TrackingOff and TrackingOn.
 */
using System.Collections.Generic;

using SYDAFEN.Common.Data.Entity;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    internal class ShrubTallyMapping : EntityMapping
    {
        public override IDictionary<MapKey, Converter> Mappings => new Dictionary<MapKey, Converter>(
            new MapKeyComparer())
        {
            {
                new MapKey(typeof(SYDAFEN.Common.Domain.Data.ShrubTally), typeof(Data.Entity.ShrubTally)),
                DomainToEntity
            },
            {
                new MapKey(typeof(Data.Entity.ShrubTally), typeof(SYDAFEN.Common.Domain.Data.ShrubTally)),
                EntityToDomain
            }
        };

        public void DomainToEntity(object domain, object entity)
        {
            // A domain object of another type throws InvalidCastException here, before the entity
            // is touched.
            var domainEntity = (SYDAFEN.Common.Domain.Data.ShrubTally)domain;
            var dataTransferEntity = (Data.Entity.ShrubTally)entity;

            base.DomainToEntity(domainEntity, dataTransferEntity);
            dataTransferEntity.BasalDiameterClass = domainEntity.BasalDiameterClass;
            dataTransferEntity.Extance = domainEntity.Extance;
            dataTransferEntity.Frequency = domainEntity.Frequency;
            dataTransferEntity.Number = domainEntity.Number;
            // The PlotMeasurement reference is converted to the entity type, while
            // PlotMeasurementId on the next line is taken from the domain field, so the two are
            // set independently.
            dataTransferEntity.PlotMeasurement = Mapper.Map<Data.Entity.PlotMeasurement>(domainEntity.PlotMeasurement);
            dataTransferEntity.PlotMeasurementId = domainEntity.PlotMeasurementId;
            dataTransferEntity.Species = domainEntity.Species;
        }

        public void EntityToDomain(object entity, object domain)
        {
            var dataTransferEntity = (Data.Entity.ShrubTally)entity;
            var domainEntity = (SYDAFEN.Common.Domain.Data.ShrubTally)domain;

            // Everything up to TrackingOn, including the nested PlotMeasurement mapping, runs with
            // tracking off on this tally.
            domainEntity.TrackingOff();
            base.EntityToDomain(dataTransferEntity, domainEntity);
            domainEntity.BasalDiameterClass = dataTransferEntity.BasalDiameterClass;
            domainEntity.Extance = dataTransferEntity.Extance;
            domainEntity.Frequency = dataTransferEntity.Frequency;
            domainEntity.Number = dataTransferEntity.Number;
            domainEntity.PlotMeasurement = Mapper.Map<SYDAFEN.Common.Domain.Data.PlotMeasurement>(dataTransferEntity.PlotMeasurement);
            domainEntity.PlotMeasurementId = dataTransferEntity.PlotMeasurementId;
            domainEntity.Species = dataTransferEntity.Species;
            domainEntity.TrackingOn();
        }
    }
}
