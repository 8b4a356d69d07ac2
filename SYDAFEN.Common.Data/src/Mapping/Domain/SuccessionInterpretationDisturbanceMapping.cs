/*
 * Copies a disturbance entry of a succession interpretation between its domain and entity forms,
 * in both directions. Unlike the commented mappings, it derives from EntityMapping, whose
 * DomainToEntity and EntityToDomain run before the disturbance and rank are copied. The parent
 * succession interpretation goes through Mapper.Map, and its id is copied separately. The domain
 * copy runs with change tracking off.
 */
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using System.Collections.Generic;
using EntitySuccessionInterpretationDisturbance = SYDAFEN.Common.Data.Entity.SuccessionInterpretationDisturbance;
using EntitySuccessionInterpretation = SYDAFEN.Common.Data.Entity.SuccessionInterpretation;
using SuccessionInterpretationDisturbance = SYDAFEN.Common.Domain.Data.SuccessionInterpretationDisturbance;
using SuccessionInterpretation = SYDAFEN.Common.Domain.Data.SuccessionInterpretation;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    internal class SuccessionInterpretationDisturbanceMapping : EntityMapping
    {
        /// <summary>
        /// Rebuilt on every read with MapKeyComparer. Each type pair is ordered like its
        /// converter's parameters.
        /// </summary>
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                return new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    { new MapKey(typeof(SuccessionInterpretationDisturbance), typeof(EntitySuccessionInterpretationDisturbance)), DomainToEntity },
                    { new MapKey(typeof(EntitySuccessionInterpretationDisturbance), typeof(SuccessionInterpretationDisturbance)), EntityToDomain }
                };
            }
        }

        /// <summary>
        /// Fills an existing entity from a domain object. A wrong argument type fails at the cast
        /// before anything is written.
        /// </summary>
        public void DomainToEntity(object domain, object entity)
        {
            var domainSuccessionInterpretationDisturbance = (SuccessionInterpretationDisturbance)domain;
            var entitySuccessionInterpretationDisturbance = (EntitySuccessionInterpretationDisturbance)entity;

            base.DomainToEntity(domainSuccessionInterpretationDisturbance, entitySuccessionInterpretationDisturbance);

            entitySuccessionInterpretationDisturbance.Disturbance = domainSuccessionInterpretationDisturbance.Disturbance;
            // Rank is copied as it is; no ordering or uniqueness among a parent's disturbances is
            // enforced here.
            entitySuccessionInterpretationDisturbance.Rank = domainSuccessionInterpretationDisturbance.Rank;
            // The parent is mapped and its id copied from separate source members, so the two are
            // not reconciled with each other here.
            entitySuccessionInterpretationDisturbance.SuccessionInterpretation = Mapper.Map<EntitySuccessionInterpretation>(domainSuccessionInterpretationDisturbance.SuccessionInterpretation, false);
            entitySuccessionInterpretationDisturbance.SuccessionInterpretationId = domainSuccessionInterpretationDisturbance.SuccessionInterpretationId;
        }

        public void EntityToDomain(object entity, object domain)
        {
            var entitySuccessionInterpretationDisturbance = (EntitySuccessionInterpretationDisturbance)entity;
            var domainSuccessionInterpretationDisturbance = (SuccessionInterpretationDisturbance)domain;

            // Tracking is off for the base call and every assignment. TrackingOn at the end runs
            // only if none of them throws.
            domainSuccessionInterpretationDisturbance.TrackingOff();

            base.EntityToDomain(entitySuccessionInterpretationDisturbance, domainSuccessionInterpretationDisturbance);

            domainSuccessionInterpretationDisturbance.Disturbance = entitySuccessionInterpretationDisturbance.Disturbance;
            domainSuccessionInterpretationDisturbance.Rank = entitySuccessionInterpretationDisturbance.Rank;
            domainSuccessionInterpretationDisturbance.SuccessionInterpretation = Mapper.Map<SuccessionInterpretation>(entitySuccessionInterpretationDisturbance.SuccessionInterpretation, false);
            domainSuccessionInterpretationDisturbance.SuccessionInterpretationId = entitySuccessionInterpretationDisturbance.SuccessionInterpretationId;

            domainSuccessionInterpretationDisturbance.TrackingOn();
        }
    }
}
