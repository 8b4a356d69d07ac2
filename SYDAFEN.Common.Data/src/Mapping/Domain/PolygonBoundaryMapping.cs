using SYDAFEN.Common.Data.Entity;
using DomainData = SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Utility.Map;
using System;
using System.Collections.Generic;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    /// <summary>
    /// Provides mappings for the <see cref="PolygonBoundary" />.
    /// </summary>
    internal class PolygonBoundaryMapping : EntityMapping
    {
        /// <summary>
        /// Gets the mappings for the <see cref="PolygonBoundaryMapping"/>.
        /// </summary>
        public override IDictionary<MapKey, Converter> Mappings => new Dictionary<MapKey, Converter>(new MapKeyComparer())
        {
            { new MapKey(typeof(DomainData.PolygonBoundary), typeof(PolygonBoundary)), DomainToEntity },
            { new MapKey(typeof(PolygonBoundary), typeof(DomainData.PolygonBoundary)), EntityToDomain }
        };

        /// <summary>
        /// Converts the specified domain object to an entity object.
        /// </summary>
        /// <param name="domain">The domain object to be converted.</param>
        /// <param name="entity">The entity object into which to convert.</param>
        public void DomainToEntity(object domain, object entity)
        {
            // Throws InvalidCastException unless given a domain and an entity PolygonBoundary.
            var src = (DomainData.PolygonBoundary)domain;
            var dest = (PolygonBoundary)entity;

            // Base properties are copied before the boundary members.
            base.DomainToEntity(src, dest);

                        #region Primary Properties

            // Azimuth and distance are copied unchanged, with no unit conversion in either
            // direction.
            dest.Azimuth = src.Azimuth;
            dest.IpcToBoundaryDistance = src.IpcToBoundaryDistance;

            #endregion

            #region Navigation Properties


            // The owning visit is mapped through the mapper, and the key is set separately below.
            dest.SiteVisit = Mapper.Map<SiteVisit>(src.SiteVisit, false);            

                        #endregion

            #region Primary Keys

            // The key comes from the source's SiteVisitId, not from the mapped SiteVisit.
            dest.SiteVisitId = src.SiteVisitId;

            #endregion
        }

        /// <summary>
        /// Converts the specified entity object to a domain object.
        /// </summary>
        /// <param name="entity">The entity object to be converted.</param>
        /// <param name="domain">The domain object into which to convert.</param>
        public void EntityToDomain(object entity, object domain)
        {
            var src = (PolygonBoundary)entity;
            var dest = (DomainData.PolygonBoundary)domain;

            // Tracking stays off through every assignment so a freshly loaded boundary does not
            // count as changed.
            dest.TrackingOff();
            base.EntityToDomain(src, dest);

                        #region Primary Properties

            dest.Azimuth = src.Azimuth;
            dest.IpcToBoundaryDistance = src.IpcToBoundaryDistance;

            #endregion

            #region Navigation Properties


            // The parent visit is mapped back into its domain type.
            dest.SiteVisit = Mapper.Map<DomainData.SiteVisit>(src.SiteVisit, false);            

                        #endregion

            #region Primary and Foreign Keys

            dest.SiteVisitId = src.SiteVisitId;

            #endregion
            
            // Tracking resumes only once all properties are set; an exception above leaves it
            // paused.
            dest.TrackingOn();
        }
    }
}
