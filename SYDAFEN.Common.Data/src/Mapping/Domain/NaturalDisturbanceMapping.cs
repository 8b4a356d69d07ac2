/*
 * Converts natural disturbance records between the domain model and the data entity, in both
 * directions. Mappings pairs each source and target type combination with the matching method.
 * Each method casts its two object arguments, lets the CommentedMapping base copy its share, then
 * copies the disturbance's own scalar fields one by one. The entity-to-domain direction does all
 * of its copying between TrackingOff and TrackingOn on the domain object.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Data.Entity;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    internal class NaturalDisturbanceMapping : CommentedMapping
    {
        /// <summary>
        /// The getter is expression-bodied, so each read builds a new dictionary with a
        /// MapKeyComparer. The first type in a MapKey is the source and the second is the target,
        /// which matches the argument order of the method it points to.
        /// </summary>
        public override IDictionary<MapKey, Converter> Mappings => new Dictionary<MapKey, Converter>(
            new MapKeyComparer())
        {
            {
                new MapKey(typeof(SYDAFEN.Common.Domain.Data.NaturalDisturbance), typeof(Data.Entity.NaturalDisturbance)),
                DomainToEntity
            },
            {
                new MapKey(typeof(Data.Entity.NaturalDisturbance), typeof(SYDAFEN.Common.Domain.Data.NaturalDisturbance)),
                EntityToDomain
            }
        };

        public void DomainToEntity(object domain, object entity)
        {
            // These are direct casts, so an argument of any other type throws InvalidCastException
            // before anything is copied.
            var domainEntity = (SYDAFEN.Common.Domain.Data.NaturalDisturbance) domain;
            var dataTransferEntity = (Data.Entity.NaturalDisturbance) entity;

            // The base copy runs before the disturbance fields, so if it sets any of the same
            // members, the assignments below win.
            base.DomainToEntity(domainEntity, dataTransferEntity);
            dataTransferEntity.SuccessionHistoryId = domainEntity.SuccessionHistoryId;
            dataTransferEntity.Code = domainEntity.Code;
            dataTransferEntity.Year = domainEntity.Year;
            dataTransferEntity.DisturbancePercent = domainEntity.DisturbancePercent;
            dataTransferEntity.MortalityPercent = domainEntity.MortalityPercent;
            dataTransferEntity.MortalityBasis = domainEntity.MortalityBasis;
        }

        public void EntityToDomain(object entity, object domain)
        {
            var dataTransferEntity = (Data.Entity.NaturalDisturbance) entity;
            var domainEntity = (SYDAFEN.Common.Domain.Data.NaturalDisturbance) domain;

            // Tracking is off for the base copy and for every field assignment below, and is
            // turned back on only after MortalityBasis is set.
            domainEntity.TrackingOff();
            base.EntityToDomain(dataTransferEntity, domainEntity);
            domainEntity.SuccessionHistoryId = dataTransferEntity.SuccessionHistoryId;
            domainEntity.Code = dataTransferEntity.Code;
            domainEntity.Year = dataTransferEntity.Year;
            domainEntity.DisturbancePercent = dataTransferEntity.DisturbancePercent;
            domainEntity.MortalityPercent = dataTransferEntity.MortalityPercent;
            domainEntity.MortalityBasis = dataTransferEntity.MortalityBasis;
            domainEntity.TrackingOn();
        }
    }
}
