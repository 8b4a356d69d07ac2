/*
 * Converts transects between the domain type and the entity type. Mappings registers the two
 * converters, keyed by (source, target) type pair. Each direction first lets CommentedMapping copy
 * the shared commented fields, then copies azimuth, length, the four observed lengths, the site
 * visit id and the transect type. The domain-side assignments are bracketed by TrackingOff and
 * TrackingOn.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Data.Entity.Core;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    internal class TransectMapping : CommentedMapping
    {
        #region Public Properties
        /// <summary>
        /// <see cref="Mapping"/>
        /// </summary>
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                // Built anew on each access, with MapKeyComparer deciding key equality between
                // type pairs.
                Dictionary<MapKey, Converter> mappings = new Dictionary<MapKey, Converter>(new
                                                                                               MapKeyComparer());

                mappings.Add(new MapKey(typeof(Transect), typeof(Entity.Transect)), DomainToEntity);
                mappings.Add(new MapKey(typeof(Entity.Transect), typeof(Transect)), EntityToDomain);

                return mappings;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// <see cref="DomainToEntity"/>
        /// </summary>
        public void DomainToEntity(object domain, object entity)
        {
            var transect = (Transect)domain; 
            var transectEntity = (Entity.Transect) entity;

            // The casts to CommentedIdSelfTracking and CommentedEntity select the base overload,
            // which handles the fields shared by commented types before the transect-specific ones
            // below.
            base.DomainToEntity((CommentedIdSelfTracking)transect,
                                (CommentedEntity)transectEntity);

            // Only scalar values and SiteVisitId are copied; unlike the layer mapping, no related
            // object is converted through Mapper.
            transectEntity.Azimuth = transect.Azimuth;
            transectEntity.Length = transect.Length;
            transectEntity.CwdObservedLength = transect.CwdObservedLength;
            transectEntity.SubstrateObservedLength = transect.SubstrateObservedLength;
            transectEntity.SiteVisitId = transect.SiteVisitId;
            transectEntity.RangeObservedLength = transect.RangeObservedLength;
            transectEntity.SwdObservedLength = transect.SwdObservedLength;
            transectEntity.TransectType = transect.TransectType;
        }

        /// <summary>
        /// <see cref="EntityToDomain"/>
        /// </summary>
        public void EntityToDomain(object entity, object domain)
        {
            var transectEntity = (Entity.Transect)entity;
            var transect = (Transect)domain;

            // Tracking is switched off before the base step and every assignment, and switched
            // back on only after the last one, so an exception in between leaves it off.
            transect.TrackingOff();

            base.EntityToDomain((CommentedEntity)transectEntity,
                                (CommentedIdSelfTracking)transect);

            // The same eight properties are copied as in DomainToEntity, so a property added to
            // one direction must also be added to the other to survive a round trip.
            transect.Azimuth = transectEntity.Azimuth;
            transect.Length = transectEntity.Length;
            transect.CwdObservedLength = transectEntity.CwdObservedLength;
            transect.RangeObservedLength = transectEntity.RangeObservedLength;
            transect.SubstrateObservedLength = transectEntity.SubstrateObservedLength;
            transect.SiteVisitId = transectEntity.SiteVisitId;
            transect.SwdObservedLength = transectEntity.SwdObservedLength;
            transect.TransectType = transectEntity.TransectType;

            transect.TrackingOn();
        }
        #endregion
    }
}
