using System.Collections.Generic;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    /// <summary>
    /// Note: the data model contains four distance offsets that are no longer used
    /// (between the pulls, established objects, and IPC) and two azimuth offsets
    /// (between the pulls and established objects) that are no longer used.
    /// These should not be visible to the user, should equate to zero, and should be
    /// removed from the database design in a future release.
    ///
    /// tie point also contains data about the locatoin of the boot site and the true location
    /// of the object to which it points.
    ///
    /// </summary>
    internal class TiePointMapping : EntityMapping
    {
        #region Properties

        /// <summary>
        /// Registers both mapping directions. The comparer decides how the pairs of types are
        /// matched.
        /// </summary>
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                var mappings = new Dictionary<MapKey, Converter>(new MapKeyComparer())
                                   {
                                       {
                                           new MapKey(
                                           typeof(TiePoint), typeof(Entity.TiePoint)), DomainToEntity
                                           },
                                       {
                                           new MapKey(
                                           typeof(Entity.TiePoint), typeof(TiePoint)), EntityToDomain
                                           }
                                   };

                return mappings;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Maps converts the domain TiePoint object into an entity TiePoint object.
        /// </summary>
        /// <param name="domain">Domain object</param>
        /// <param name="entity">Entity object</param>
        public void DomainToEntity(object domain, object entity)
        {
            var domainObject = (TiePoint)domain;
            var entityObject = (Entity.TiePoint)entity;
            // The base copies the shared entity fields before the fields of this type.
            base.DomainToEntity(domainObject, entityObject);

            // copy the top level fields
            entityObject.FeatureToTiePointAzimuth = domainObject.FeatureToTiePointAzimuth;
            entityObject.FeatureToTiePointDistance = domainObject.FeatureToTiePointDistance;
            entityObject.GpsAzimuthOffset = domainObject.GpsAzimuthOffset;
            entityObject.GpsDistanceOffset = domainObject.GpsDistanceOffset;
            // Related objects are mapped through Mapper with the same false flag as every other
            // call, and the foreign key id is copied separately next to each one.
            entityObject.Location = Mapper.Map<Entity.Location>(domainObject.Location, false);
            entityObject.LocationId = domainObject.LocationId;
            entityObject.ReferenceFeatures = Mapper.Map<ICollection<Entity.ReferenceFeature>>(
                domainObject.ReferenceFeatures, false);
            entityObject.SiteNavigation = Mapper.Map<Entity.SiteNavigation>(
                domainObject.SiteNavigation, false);
            entityObject.SiteNavigationId = domainObject.SiteNavigationId;
        }

        /// <summary>
        /// Maps converts the entity TiePoint object into a domain TiePoint object.
        /// </summary>
        /// <param name="entity">Entity object</param>
        /// <param name="domain">Domain object</param>
        public void EntityToDomain(object entity, object domain)
        {
            var entityObject = (Entity.TiePoint)entity;
            var domainObject = (TiePoint)domain;
            // Tracking is off during the copy so that loading does not count as a change. The base
            // mapping also runs while tracking is off.
            domainObject.TrackingOff();
            base.EntityToDomain(entityObject, domainObject);

            // copy the top level fields
            domainObject.FeatureToTiePointAzimuth = entityObject.FeatureToTiePointAzimuth;
            domainObject.FeatureToTiePointDistance = entityObject.FeatureToTiePointDistance;
            domainObject.GpsAzimuthOffset = entityObject.GpsAzimuthOffset;
            domainObject.GpsDistanceOffset = entityObject.GpsDistanceOffset;
            domainObject.Location = Mapper.Map<Location>(entityObject.Location, false);
            domainObject.LocationId = entityObject.LocationId;
            // Reference features come back as a self-tracking collection keyed by id.
            domainObject.ReferenceFeatures = Mapper.Map<IIdSelfTrackingCollection<ReferenceFeature>>(
                entityObject.ReferenceFeatures, false);
            domainObject.SiteNavigation = Mapper.Map<SiteNavigation>(
                entityObject.SiteNavigation, false);
            domainObject.SiteNavigationId = entityObject.SiteNavigationId;
            // Tracking is turned back on only after the last field, so the domain object begins
            // the session unchanged.
            domainObject.TrackingOn();
        }

        #endregion Methods
    }
}
