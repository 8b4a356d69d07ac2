/*
 * Copies an integrated plot center between its domain and entity forms. Its GPS and pin-to-IPC
 * offsets and the processed GPS file name are copied directly. Its location and site navigation go
 * through Mapper.Map as nested objects. Mappings pairs each direction's type key with the matching
 * converter, and each converter first lets EntityMapping copy the shared fields.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    internal class IntegratedPlotCenterMapping : EntityMapping
    {
        #region Properties

        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                // The dictionary is rebuilt on every get; the domain-to-entity key points at
                // DomainToEntity and the reverse key at EntityToDomain.
                var mappings = new Dictionary<MapKey, Converter>(new MapKeyComparer())
                                   {
                                       {
                                           new MapKey(
                                           typeof(IntegratedPlotCenter),
                                           typeof(Entity.IntegratedPlotCenter)), DomainToEntity
                                           },
                                       {
                                           new MapKey(
                                           typeof(Entity.IntegratedPlotCenter),
                                           typeof(IntegratedPlotCenter)), EntityToDomain
                                           }
                                   };

                return mappings;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Maps converts the domain IntegratedPlotCenter object into an entity IntegratedPlotCenter
        /// object.
        /// </summary>
        /// <param name="domain">Domain object</param>
        /// <param name="entity">Entity object</param>
        public void DomainToEntity(object domain, object entity)
        {
            // Each cast throws InvalidCastException when objects of other types are passed in.
            var domainObject = (IntegratedPlotCenter)domain;
            var entityObject = (Entity.IntegratedPlotCenter)entity;
            base.DomainToEntity(domainObject, entityObject);

            // copy the top level fields
            entityObject.GpsAzimuthOffset = domainObject.GpsAzimuthOffset;
            entityObject.GpsDistanceOffset = domainObject.GpsDistanceOffset;
            // The entity property is spelled Filename with a lower-case n, unlike the domain's
            // FileName; the same pair is swapped back in EntityToDomain.
            entityObject.GpsProcessedFilename = domainObject.GpsProcessedFileName;

            // Both the mapped Location and LocationId are set, and SiteNavigation below follows
            // the same pattern.
            entityObject.Location = Mapper.Map<Entity.Location>(domainObject.Location, false);
            entityObject.LocationId = domainObject.LocationId;

            entityObject.PinToIpcAzimuthOffset = domainObject.PinToIpcAzimuthOffset;
            entityObject.PinToIpcDistanceOffset = domainObject.PinToIpcDistanceOffset;

            entityObject.SiteNavigation = Mapper.Map<Entity.SiteNavigation>(
                domainObject.SiteNavigation, false);
            entityObject.SiteNavigationId = domainObject.SiteNavigationId;
        }

        /// <summary>
        /// Maps converts the entity IntegratedPlotCenter object into a domain IntegratedPlotCenter
        /// object.
        /// </summary>
        /// <param name="entity">Entity object</param>
        /// <param name="domain">Domain object</param>
        public void EntityToDomain(object entity, object domain)
        {
            var entityObject = (Entity.IntegratedPlotCenter)entity;
            var domainObject = (IntegratedPlotCenter)domain;
            // Tracking goes off before the base copy and back on after SiteNavigationId, so every
            // assignment in between, base fields included, is made with tracking off.
            domainObject.TrackingOff();
            base.EntityToDomain(entityObject, domainObject);

            // copy the top level fields
            domainObject.GpsAzimuthOffset = entityObject.GpsAzimuthOffset;
            domainObject.GpsDistanceOffset = entityObject.GpsDistanceOffset;
            domainObject.GpsProcessedFileName = entityObject.GpsProcessedFilename;

            // Named in full as SYDAFEN.Common.Domain.Data.Location, the target here is the domain
            // type, not Entity.Location.
            domainObject.Location = Mapper.Map<SYDAFEN.Common.Domain.Data.Location>(
                entityObject.Location, false);
            domainObject.LocationId = entityObject.LocationId;

            domainObject.PinToIpcAzimuthOffset = entityObject.PinToIpcAzimuthOffset;
            domainObject.PinToIpcDistanceOffset = entityObject.PinToIpcDistanceOffset;

            domainObject.SiteNavigation = Mapper.Map<SiteNavigation>(
                entityObject.SiteNavigation, false);
            domainObject.SiteNavigationId = entityObject.SiteNavigationId;
            domainObject.TrackingOn();
        }

        #endregion Methods
    }
}
