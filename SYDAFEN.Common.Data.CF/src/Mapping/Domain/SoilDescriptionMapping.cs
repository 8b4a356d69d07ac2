/*
 * Copies a soil horizon description, including its parent soil feature assessment, between its
 * domain and entity forms. Mappings registers both directions under type keys. Each converter
 * first calls RequiredCommentedMapping for the shared fields, then copies the soil fields one by
 * one.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    /// <summary>
    /// The base class is RequiredCommentedMapping, not EntityMapping, and its DomainToEntity and
    /// EntityToDomain run first in both converters here.
    /// </summary>
    internal class SoilDescriptionMapping : RequiredCommentedMapping
    {
        #region Properties

        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                // A new dictionary is built on each get, keyed through MapKeyComparer by source
                // and target type.
                var mappings = new Dictionary<MapKey, Converter>(new MapKeyComparer())
                                   {
                                       {
                                           new MapKey(
                                           typeof(SoilDescription), typeof(Entity.SoilDescription)),
                                           DomainToEntity
                                           },
                                       {
                                           new MapKey(
                                           typeof(Entity.SoilDescription), typeof(SoilDescription)),
                                           EntityToDomain
                                           }
                                   };

                return mappings;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Maps converts the domain Soil Description object into an entity Soil Description object.
        /// </summary>
        /// <param name="domain">Domain object</param>
        /// <param name="entity">Entity object</param>
        public void DomainToEntity(object domain, object entity)
        {
            var domainObject = (SoilDescription)domain;
            var entityObject = (Entity.SoilDescription)entity;
            base.DomainToEntity(domainObject, entityObject);

            // copy the top level fields
            entityObject.CoarseFragmentsCobblePercent = domainObject.CoarseFragmentsCobblePercent;
            entityObject.CoarseFragmentsGravelPercent = domainObject.CoarseFragmentsGravelPercent;
            entityObject.CoarseFragmentsPercent = domainObject.CoarseFragmentsPercent;
            entityObject.CoarseFragmentsStonePercent = domainObject.CoarseFragmentsStonePercent;
            entityObject.Depth = domainObject.Depth;
            entityObject.Horizon = domainObject.Horizon;
            entityObject.HorizonDescription = domainObject.HorizonDescription;
            entityObject.IsOrganic = domainObject.IsOrganic;
            entityObject.SoilColor = domainObject.SoilColor;
            // The parent assessment is converted through Mapper.Map, while its id is copied
            // directly, so the id is set whatever the nested map returns.
            entityObject.SoilFeatureAssessment = Mapper.Map<Entity.SoilFeatureAssessment>(
                domainObject.SoilFeatureAssessment, false);
            entityObject.SoilFeatureAssessmentId = domainObject.SoilFeatureAssessmentId;
            entityObject.SoilTexture = domainObject.SoilTexture;
        }

        /// <summary>
        /// Maps converts the entity Soil Description object into a domain Soil Description object.
        /// </summary>
        /// <param name="entity">Entity object</param>
        /// <param name="domain">Domain object</param>
        public void EntityToDomain(object entity, object domain)
        {
            var entityObject = (Entity.SoilDescription)entity;
            var domainObject = (SoilDescription)domain;
            // TrackingOff comes before the base call and TrackingOn after the last field, so the
            // base's writes also happen with tracking off.
            domainObject.TrackingOff();
            base.EntityToDomain(entityObject, domainObject);

            // copy the top level fields
            domainObject.CoarseFragmentsCobblePercent = entityObject.CoarseFragmentsCobblePercent;
            domainObject.CoarseFragmentsGravelPercent = entityObject.CoarseFragmentsGravelPercent;
            domainObject.CoarseFragmentsPercent = entityObject.CoarseFragmentsPercent;
            domainObject.CoarseFragmentsStonePercent = entityObject.CoarseFragmentsStonePercent;
            domainObject.Depth = entityObject.Depth;
            domainObject.Horizon = entityObject.Horizon;
            domainObject.HorizonDescription = entityObject.HorizonDescription;
            domainObject.IsOrganic = entityObject.IsOrganic;
            domainObject.SoilColor = entityObject.SoilColor;
            // This reverses the map in DomainToEntity: the entity assessment becomes a domain
            // SoilFeatureAssessment.
            domainObject.SoilFeatureAssessment = Mapper.Map<SoilFeatureAssessment>(
                entityObject.SoilFeatureAssessment, false);
            domainObject.SoilFeatureAssessmentId = entityObject.SoilFeatureAssessmentId;
            domainObject.SoilTexture = entityObject.SoilTexture;
            // Tracking comes back on only once SoilTexture, the last field, is set.
            domainObject.TrackingOn();
        }

        #endregion Methods
    }
}
