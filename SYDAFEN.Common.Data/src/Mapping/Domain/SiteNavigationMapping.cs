/*
 * Copies a site navigation record between its domain form and its database entity form, in both
 * directions. The Mappings getter registers DomainToEntity and EntityToDomain under the two
 * type-pair keys. Each converter receives a source and a target that already exist and fills the
 * target in place. Azimuth and distance values are copied as they are, while related objects and
 * child collections are handed to Mapper.Map so their own registered mappings convert them. On the
 * way back into the domain object, change tracking is switched off for the whole copy and switched
 * on again at the end.
 */
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using System.Collections.Generic;
using SiteNavigation = SYDAFEN.Common.Domain.Data.SiteNavigation;
using EntitySiteNavigation = SYDAFEN.Common.Data.Entity.SiteNavigation;
using IntegratedPlotCenter = SYDAFEN.Common.Domain.Data.IntegratedPlotCenter;
using EntityIntegratedPlotCenter = SYDAFEN.Common.Data.Entity.IntegratedPlotCenter;
using Location = SYDAFEN.Common.Domain.Data.Location;
using EntityLocation = SYDAFEN.Common.Data.Entity.Location;
using ReferencePoint = SYDAFEN.Common.Domain.Data.ReferencePoint;
using EntityReferencePoint = SYDAFEN.Common.Data.Entity.ReferencePoint;
using SiteVisit = SYDAFEN.Common.Domain.Data.SiteVisit;
using EntitySiteVisit = SYDAFEN.Common.Data.Entity.SiteVisit;
using TiePoint = SYDAFEN.Common.Domain.Data.TiePoint;
using EntityTiePoint = SYDAFEN.Common.Data.Entity.TiePoint;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    internal class SiteNavigationMapping : CommentedMapping
    {
        /// <summary>
        /// Builds a fresh dictionary on every read, keyed with MapKeyComparer. Each key pairs a
        /// source type with a target type in the same order as its converter's two parameters.
        /// </summary>
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                return new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    { new MapKey(typeof(SiteNavigation), typeof(EntitySiteNavigation)), DomainToEntity },
                    { new MapKey(typeof(EntitySiteNavigation), typeof(SiteNavigation)), EntityToDomain }
                };
            }
        }

        /// <summary>
        /// Both arguments must already be instances of the named types. A wrong type fails at the
        /// cast with InvalidCastException before anything is written.
        /// </summary>
        public void DomainToEntity(object domain, object entity)
        {
            var domainSiteNavigation = (SiteNavigation)domain;
            var entitySiteNavigation = (EntitySiteNavigation)entity;

            // The base class's DomainToEntity runs first, so the members set below are written
            // after whatever it copies.
            base.DomainToEntity(domainSiteNavigation, entitySiteNavigation);

            // Child collections are overwritten with whatever Mapper.Map returns rather than
            // edited in place.
            entitySiteNavigation.IntegratedPlotCenters = Mapper.Map<ICollection<EntityIntegratedPlotCenter>>(domainSiteNavigation.IntegratedPlotCenters, false);
            entitySiteNavigation.Location = Mapper.Map<EntityLocation>(domainSiteNavigation.Location, false);
            // The foreign key is copied straight from the source's own LocationId, not read back
            // from the Location object mapped on the line above. The object and the id therefore
            // come from separate source fields.
            entitySiteNavigation.LocationId = domainSiteNavigation.LocationId;
            entitySiteNavigation.ReferencePoints = Mapper.Map<ICollection<EntityReferencePoint>>(domainSiteNavigation.ReferencePoints, false);
            entitySiteNavigation.AccessPointToIpcAzimuth = domainSiteNavigation.AccessPointToIpcAzimuth;
            entitySiteNavigation.AccessPointToIpcDistance = domainSiteNavigation.AccessPointToIpcDistance;
            entitySiteNavigation.ReferencePointToIpcAzimuth = domainSiteNavigation.ReferencePointToIpcAzimuth;
            entitySiteNavigation.ReferencePointToIpcDistance = domainSiteNavigation.ReferencePointToIpcDistance;
            entitySiteNavigation.SiteVisit = Mapper.Map<EntitySiteVisit>(domainSiteNavigation.SiteVisit, false);
            entitySiteNavigation.SiteVisitId = domainSiteNavigation.SiteVisitId;
            entitySiteNavigation.TiePoints = Mapper.Map<ICollection<EntityTiePoint>>(domainSiteNavigation.TiePoints, false);
            entitySiteNavigation.TiePointToIpcAzimuth = domainSiteNavigation.TiePointToIpcAzimuth;
            entitySiteNavigation.TiePointToIpcDistance = domainSiteNavigation.TiePointToIpcDistance;
        }

        /// <summary>
        /// Tracking is turned off before the base class copies its members and turned on only after
        /// the last assignment, so the whole copy, base part included, happens in the untracked
        /// window. TrackingOn is reached only if every step completes without throwing.
        /// </summary>
        public void EntityToDomain(object entity, object domain)
        {
            var entitySiteNavigation = (EntitySiteNavigation)entity;
            var domainSiteNavigation = (SiteNavigation)domain;

            domainSiteNavigation.TrackingOff();

            base.EntityToDomain(entitySiteNavigation, domainSiteNavigation);

            // Entity collections come back as IIdSelfTrackingCollection values produced by
            // Mapper.Map.
            domainSiteNavigation.IntegratedPlotCenters = Mapper.Map<IIdSelfTrackingCollection<IntegratedPlotCenter>>(entitySiteNavigation.IntegratedPlotCenters, false);
            domainSiteNavigation.Location = Mapper.Map<Location>(entitySiteNavigation.Location, false);
            domainSiteNavigation.LocationId = entitySiteNavigation.LocationId;
            domainSiteNavigation.ReferencePoints = Mapper.Map<IIdSelfTrackingCollection<ReferencePoint>>(entitySiteNavigation.ReferencePoints, false);
            domainSiteNavigation.AccessPointToIpcAzimuth = entitySiteNavigation.AccessPointToIpcAzimuth;
            domainSiteNavigation.AccessPointToIpcDistance = entitySiteNavigation.AccessPointToIpcDistance;
            domainSiteNavigation.ReferencePointToIpcAzimuth = entitySiteNavigation.ReferencePointToIpcAzimuth;
            domainSiteNavigation.ReferencePointToIpcDistance = entitySiteNavigation.ReferencePointToIpcDistance;
            domainSiteNavigation.SiteVisit = Mapper.Map<SiteVisit>(entitySiteNavigation.SiteVisit, false);
            domainSiteNavigation.SiteVisitId = entitySiteNavigation.SiteVisitId;
            domainSiteNavigation.TiePoints = Mapper.Map<IIdSelfTrackingCollection<TiePoint>>(entitySiteNavigation.TiePoints, false);
            domainSiteNavigation.TiePointToIpcAzimuth = entitySiteNavigation.TiePointToIpcAzimuth;
            domainSiteNavigation.TiePointToIpcDistance = entitySiteNavigation.TiePointToIpcDistance;

            domainSiteNavigation.TrackingOn();
        }
    }
}
