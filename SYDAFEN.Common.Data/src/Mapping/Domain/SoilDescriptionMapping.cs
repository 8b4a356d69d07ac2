/*
 * Copies one soil description between its domain and entity forms, in both directions. Mappings
 * registers the two converters by type pair. Each converter copies the scalar soil measurements
 * directly and maps the owning soil feature assessment through Mapper.Map. The base class
 * RequiredCommentedMapping handles its own members first in each direction. The domain copy runs
 * with change tracking switched off.
 */
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using System.Collections.Generic;
using SoilDescription = SYDAFEN.Common.Domain.Data.SoilDescription;
using EntitySoilDescription = SYDAFEN.Common.Data.Entity.SoilDescription;
using SoilFeatureAssessment = SYDAFEN.Common.Domain.Data.SoilFeatureAssessment;
using EntitySoilFeatureAssessment = SYDAFEN.Common.Data.Entity.SoilFeatureAssessment;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    internal class SoilDescriptionMapping : RequiredCommentedMapping
    {
        /// <summary>
        /// Rebuilt on every read, keyed with MapKeyComparer on (source type, target type) pairs.
        /// </summary>
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                return new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    { new MapKey(typeof(SoilDescription), typeof(EntitySoilDescription)), DomainToEntity },
                    { new MapKey(typeof(EntitySoilDescription), typeof(SoilDescription)), EntityToDomain }
                };
            }
        }

        /// <summary>
        /// The casts fail with InvalidCastException if either argument is not the expected type.
        /// The entity is filled in place.
        /// </summary>
        public void DomainToEntity(object domain, object entity)
        {
            var domainSoilDescription = (SoilDescription)domain;
            var entitySoilDescription = (EntitySoilDescription)entity;

            base.DomainToEntity(domainSoilDescription, entitySoilDescription);

            // The total coarse-fragment percentage and its cobble, gravel and stone parts are
            // copied as four independent values. Nothing here checks that the parts add up to the
            // total.
            entitySoilDescription.CoarseFragmentsCobblePercent = domainSoilDescription.CoarseFragmentsCobblePercent;
            entitySoilDescription.CoarseFragmentsGravelPercent = domainSoilDescription.CoarseFragmentsGravelPercent;
            entitySoilDescription.CoarseFragmentsPercent = domainSoilDescription.CoarseFragmentsPercent;
            entitySoilDescription.CoarseFragmentsStonePercent = domainSoilDescription.CoarseFragmentsStonePercent;
            entitySoilDescription.Depth = domainSoilDescription.Depth;
            entitySoilDescription.Horizon = domainSoilDescription.Horizon;
            entitySoilDescription.HorizonDescription = domainSoilDescription.HorizonDescription;
            entitySoilDescription.IsOrganic = domainSoilDescription.IsOrganic;
            entitySoilDescription.SoilColor = domainSoilDescription.SoilColor;
            // The owning assessment and its id are copied from separate source members rather than
            // one being derived from the other.
            entitySoilDescription.SoilFeatureAssessment = Mapper.Map<EntitySoilFeatureAssessment>(domainSoilDescription.SoilFeatureAssessment, false);
            entitySoilDescription.SoilFeatureAssessmentId = domainSoilDescription.SoilFeatureAssessmentId;
            entitySoilDescription.SoilTexture = domainSoilDescription.SoilTexture;
        }

        public void EntityToDomain(object entity, object domain)
        {
            var entitySoilDescription = (EntitySoilDescription)entity;
            var domainSoilDescription = (SoilDescription)domain;

            // Turned off before the base call so that the base's assignments fall inside the
            // untracked window too. TrackingOn below is reached only if no step throws.
            domainSoilDescription.TrackingOff();

            base.EntityToDomain(entitySoilDescription, domainSoilDescription);

            domainSoilDescription.CoarseFragmentsCobblePercent = entitySoilDescription.CoarseFragmentsCobblePercent;
            domainSoilDescription.CoarseFragmentsGravelPercent = entitySoilDescription.CoarseFragmentsGravelPercent;
            domainSoilDescription.CoarseFragmentsPercent = entitySoilDescription.CoarseFragmentsPercent;
            domainSoilDescription.CoarseFragmentsStonePercent = entitySoilDescription.CoarseFragmentsStonePercent;
            domainSoilDescription.Depth = entitySoilDescription.Depth;
            domainSoilDescription.Horizon = entitySoilDescription.Horizon;
            domainSoilDescription.HorizonDescription = entitySoilDescription.HorizonDescription;
            domainSoilDescription.IsOrganic = entitySoilDescription.IsOrganic;
            domainSoilDescription.SoilColor = entitySoilDescription.SoilColor;
            // Mapped back with the domain SoilFeatureAssessment type as target, mirroring the
            // entity conversion in DomainToEntity.
            domainSoilDescription.SoilFeatureAssessment = Mapper.Map<SoilFeatureAssessment>(entitySoilDescription.SoilFeatureAssessment, false);
            domainSoilDescription.SoilFeatureAssessmentId = entitySoilDescription.SoilFeatureAssessmentId;
            domainSoilDescription.SoilTexture = entitySoilDescription.SoilTexture;

            domainSoilDescription.TrackingOn();
        }
    }
}
