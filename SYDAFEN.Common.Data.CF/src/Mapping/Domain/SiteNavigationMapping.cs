/*
 * Converts site navigation records between the domain object and the data entity in both
 * directions. Azimuths, distances and ids are copied directly, while plot centers, reference
 * points, tie points, location and site visit are passed to Mapper.Map, which picks the converter
 * registered for the source and target types. The entity side uses ICollection and the domain side
 * IIdSelfTrackingCollection, so each direction asks Mapper for a different target type.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Data.Entity;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    /// <summary>
    /// Mapping to/from SiteNavigation (Objects)
    /// </summary>
    /// <seealso cref="Common.Domain.Data.SiteNavigation" />
    internal class SiteNavigationMapping : CommentedMapping
    {
        #region Converter mapping

        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                // Each key pairs the source type with the target type, one entry per direction,
                // and keys are compared through MapKeyComparer; the dictionary is rebuilt on each
                // get.
                Dictionary<MapKey, Converter> map = new Dictionary<MapKey, Converter>(new MapKeyComparer())
                    {
                        {
                            new MapKey(typeof (Common.Domain.Data.SiteNavigation), typeof (Data.Entity.SiteNavigation)),
                            DomainToEntity
                            },
                        {
                            new MapKey(typeof (Data.Entity.SiteNavigation), typeof (Common.Domain.Data.SiteNavigation)),
                            EntityToDomain
                            }
                    };
                return map;
            }
        }

        #endregion

        #region Mapping functions

        public void DomainToEntity(object domain, object entity)
        {
            var toDo = (Common.Domain.Data.SiteNavigation) domain;
            var toDi = (Data.Entity.SiteNavigation) entity;

            base.DomainToEntity(toDo, toDi);
            toDi.IntegratedPlotCenters = Mapper.Map<ICollection<IntegratedPlotCenter>>(toDo.IntegratedPlotCenters);
            // Both the Location object and LocationId are written, and likewise SiteVisit and
            // SiteVisitId, so the entity carries each reference together with its key; keep each
            // pair in step when changing either.
            toDi.Location = Mapper.Map<Location>(toDo.Location);
            toDi.LocationId = toDo.LocationId;
            toDi.ReferencePoints = Mapper.Map<ICollection<ReferencePoint>>(toDo.ReferencePoints);
            toDi.AccessPointToIpcAzimuth = toDo.AccessPointToIpcAzimuth;
            toDi.AccessPointToIpcDistance = toDo.AccessPointToIpcDistance;
            toDi.ReferencePointToIpcAzimuth = toDo.ReferencePointToIpcAzimuth;
            toDi.ReferencePointToIpcDistance = toDo.ReferencePointToIpcDistance;
            // The owning SiteVisit is itself mapped through Mapper.Map, while SiteVisitMapping
            // maps its SiteNavigations the same way, so the two mappings reach each other through
            // Mapper.
            toDi.SiteVisit = Mapper.Map<Data.Entity.SiteVisit>(toDo.SiteVisit);
            toDi.SiteVisitId = toDo.SiteVisitId;
            toDi.TiePoints = Mapper.Map<ICollection<TiePoint>>(toDo.TiePoints);
            toDi.TiePointToIpcAzimuth = toDo.TiePointToIpcAzimuth;
            toDi.TiePointToIpcDistance = toDo.TiePointToIpcDistance;
        }

        public void EntityToDomain(object entity, object domain)
        {
            var toDi = (Data.Entity.SiteNavigation) entity;
            var toDo = (Common.Domain.Data.SiteNavigation) domain;

            // Every assignment, including the base call, runs with tracking off; TrackingOn is
            // reached only if every step completes.
            toDo.TrackingOff();
            base.EntityToDomain(toDi, toDo);
            // Each collection becomes an IIdSelfTrackingCollection of the domain type, the
            // counterpart of the ICollection that DomainToEntity builds.
            toDo.IntegratedPlotCenters =
                Mapper.Map<IIdSelfTrackingCollection<Common.Domain.Data.IntegratedPlotCenter>>(toDi.IntegratedPlotCenters);
            toDo.Location = Mapper.Map<Common.Domain.Data.Location>(toDi.Location);
            toDo.LocationId = toDi.LocationId;
            toDo.ReferencePoints = Mapper.Map<IIdSelfTrackingCollection<Common.Domain.Data.ReferencePoint>>(toDi.ReferencePoints);
            toDo.AccessPointToIpcAzimuth = toDi.AccessPointToIpcAzimuth;
            toDo.AccessPointToIpcDistance = toDi.AccessPointToIpcDistance;
            toDo.ReferencePointToIpcAzimuth = toDi.ReferencePointToIpcAzimuth;
            toDo.ReferencePointToIpcDistance = toDi.ReferencePointToIpcDistance;
            toDo.SiteVisit = Mapper.Map<Common.Domain.Data.SiteVisit>(toDi.SiteVisit);
            toDo.SiteVisitId = toDi.SiteVisitId;
            toDo.TiePoints = Mapper.Map<IIdSelfTrackingCollection<Common.Domain.Data.TiePoint>>(toDi.TiePoints);
            toDo.TiePointToIpcAzimuth = toDi.TiePointToIpcAzimuth;
            toDo.TiePointToIpcDistance = toDi.TiePointToIpcDistance;
            toDo.TrackingOn();
        }
        #endregion
    }
}
