/*
 * Copies plot tree treatment data between the domain object and the data entity, with one method
 * per direction registered in Mappings. Each method casts its object arguments to the concrete
 * types, runs the EntityMapping base copy first, and then sets SuccessionHistoryId,
 * TreatmentPercent, TreatmentType and Year. Only the entity-to-domain path turns tracking off on
 * the domain object while it writes.
 */
using System.Collections.Generic;

using SYDAFEN.Common.Data.Entity;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    internal class PlotTreeTreatmentMapping : EntityMapping
    {
        /// <summary>
        /// A fresh dictionary is built on every read of this property. The type order in the key,
        /// source then target, decides which of the two methods a lookup finds.
        /// </summary>
        public override IDictionary<MapKey, Converter> Mappings => new Dictionary<MapKey, Converter>(
            new MapKeyComparer())
        {
            {
                new MapKey(typeof(SYDAFEN.Common.Domain.Data.PlotTreeTreatment), typeof(Data.Entity.PlotTreeTreatment)),
                DomainToEntity
            },
            {
                new MapKey(typeof(Data.Entity.PlotTreeTreatment), typeof(SYDAFEN.Common.Domain.Data.PlotTreeTreatment)),
                EntityToDomain
            }
        };

        public void DomainToEntity(object domain, object entity)
        {
            // A domain argument of another type throws InvalidCastException here, before the
            // entity is touched.
            var domainEntity = (SYDAFEN.Common.Domain.Data.PlotTreeTreatment)domain;
            var dataTransferEntity = (Data.Entity.PlotTreeTreatment)entity;

            base.DomainToEntity(domainEntity, dataTransferEntity);
            dataTransferEntity.SuccessionHistoryId = domainEntity.SuccessionHistoryId;
            dataTransferEntity.TreatmentPercent = domainEntity.TreatmentPercent;
            dataTransferEntity.TreatmentType = domainEntity.TreatmentType;
            dataTransferEntity.Year = domainEntity.Year;
        }

        public void EntityToDomain(object entity, object domain)
        {
            var dataTransferEntity = (Data.Entity.PlotTreeTreatment)entity;
            var domainEntity = (SYDAFEN.Common.Domain.Data.PlotTreeTreatment)domain;
            
            // Tracking is turned off before the base copy so that it too runs untracked, and
            // TrackingOn at the end restores it.
            domainEntity.TrackingOff();
            base.EntityToDomain(dataTransferEntity, domainEntity);
            domainEntity.SuccessionHistoryId = dataTransferEntity.SuccessionHistoryId;
            domainEntity.TreatmentPercent = dataTransferEntity.TreatmentPercent;
            domainEntity.TreatmentType = dataTransferEntity.TreatmentType;
            domainEntity.Year = dataTransferEntity.Year;
            domainEntity.TrackingOn();
        }
    }
}
