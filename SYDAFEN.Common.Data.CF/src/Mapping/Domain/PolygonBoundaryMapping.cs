/*
 * Converts polygon boundaries both ways between the domain model and the entity, with one
 * converter for each direction, keyed by source and target type. Both converters start with the
 * base EntityMapping, then copy the azimuth and the distance. They pass the related site visit to
 * Mapper and copy its key alongside.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Data.Mapping.Core;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    internal class PolygonBoundaryMapping : EntityMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                var convertions = new Dictionary<MapKey, Converter>(new MapKeyComparer())
                    {
                        {new MapKey(typeof (PolygonBoundary), typeof (Entity.PolygonBoundary)), DomainToEntity},
                        {new MapKey(typeof (Entity.PolygonBoundary), typeof (PolygonBoundary)), EntityToDomain}
                    };
                return convertions;
            }
        }

        public void DomainToEntity(object domain, object entity)
        {
            var pbDomain = (PolygonBoundary)domain;
            var pbEntity = (Entity.PolygonBoundary)entity;

            base.DomainToEntity(pbDomain, pbEntity);

            pbEntity.Azimuth = pbDomain.Azimuth;
            pbEntity.IpcToBoundaryDistance = pbDomain.IpcToBoundaryDistance;
            // The nested site visit is converted through Mapper and its key is copied separately;
            // this code does not derive either one from the other.
            pbEntity.SiteVisit = Mapper.Map<SYDAFEN.Common.Data.Entity.SiteVisit>(pbDomain.SiteVisit);
            pbEntity.SiteVisitId = pbDomain.SiteVisitId;
        }

        public void EntityToDomain(object entity, object domain)
        {
            var pbEntity = (Entity.PolygonBoundary)entity;
            var pbDomain = (PolygonBoundary)domain;

            // The whole copy, base fields included, runs with tracking off; TrackingOn is skipped
            // if a step throws.
            pbDomain.TrackingOff();

            base.EntityToDomain(pbEntity, pbDomain);

            pbDomain.Azimuth = pbEntity.Azimuth;
            pbDomain.IpcToBoundaryDistance = pbEntity.IpcToBoundaryDistance;
            pbDomain.SiteVisit = Mapper.Map<SYDAFEN.Common.Domain.Data.SiteVisit>(pbEntity.SiteVisit);
            pbDomain.SiteVisitId = pbEntity.SiteVisitId;

            pbDomain.TrackingOn();
        }
    }
}
