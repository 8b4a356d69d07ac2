/*
 * Converts a tree cover origin record (origin, regeneration, year and its succession history id)
 * between its domain object and its entity. Mappings registers one converter per direction. Each
 * converter runs an inherited base copy and then the four field assignments. Loading writes
 * everything between TrackingOff and TrackingOn.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Data.Entity.Core;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    internal class TreeCoverOriginMapping : CommentedMapping
    {
        #region IEntityMapping Members

        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                return new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    {
                        new MapKey(typeof(TreeCoverOrigin), typeof(Entity.TreeCoverOrigin)),
                        DomainToEntity
                    },
                    {
                        new MapKey(typeof(Entity.TreeCoverOrigin), typeof(TreeCoverOrigin)),
                        EntityToDomain
                    }
                };
            }
        }

        #endregion

        #region Mapping Methods

        public void DomainToEntity(object domain, object entity)
        {
            var source = (TreeCoverOrigin)domain;
            var target = (Entity.TreeCoverOrigin)entity;

            // The IdSelfTracking and EntityData casts make the base call bind by these general
            // types rather than by the record's own types.
            base.DomainToEntity(source as IdSelfTracking, target as EntityData);

            target.SuccessionHistoryId = source.SuccessionHistoryId;
            target.Origin = source.Origin;
            target.Regeneration = source.Regeneration;
            target.Year = source.Year;
        }

        public void EntityToDomain(object entity, object domain)
        {
            var source = (Entity.TreeCoverOrigin)entity;
            var target = (TreeCoverOrigin)domain;

            // The base copy and the four assignments all run with tracking off, until TrackingOn
            // below.
            target.TrackingOff();

            // The load direction casts the same way, picking the inherited overload for EntityData
            // and IdSelfTracking.
            base.EntityToDomain(source as EntityData, target as IdSelfTracking);

            target.SuccessionHistoryId = source.SuccessionHistoryId;
            target.Origin = source.Origin;
            target.Regeneration = source.Regeneration;
            target.Year = source.Year;

            target.TrackingOn();
        }

        #endregion

    }
}
