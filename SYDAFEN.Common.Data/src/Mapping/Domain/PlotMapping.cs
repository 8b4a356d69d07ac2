/*
 * Converts plot records in both directions between domain and entity models on top of
 * CommentedMapping, whose base step runs before the plot-specific fields. Plain values are copied
 * directly, while the owning site and the tree collection are converted with Mapper.Map. The
 * entity-to-domain path wraps its work in TrackingOff and TrackingOn. It asks Mapper for the trees
 * as an IIdSelfTrackingCollection, while the other direction asks for a plain ICollection.
 */
using System.Collections.Generic;

using IsKeyComparer = SYDAFEN.Common.Utility.Map.MapKeyComparer;
using Converter = SYDAFEN.Common.Utility.Map.Converter;
using MapKey = SYDAFEN.Common.Utility.Map.MapKey;
using Tracking = SYDAFEN.Common.Utility.Tracking;

using CommentedMapping = SYDAFEN.Common.Data.Mapping.Core.CommentedMapping;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    using Entity = SYDAFEN.Common.Data.Entity;
    using Domain = SYDAFEN.Common.Domain.Data;

    internal class PlotMapping : CommentedMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                return new Dictionary<MapKey, Converter>(comparer: new IsKeyComparer())
                {
                    { new MapKey(typeof (Domain.Plot), typeof (Entity.Plot)), DomainToEntity },
                    { new MapKey(typeof (Entity.Plot), typeof (Domain.Plot)), EntityToDomain }
                };
            }
        }

        public void DomainToEntity(object domain, object entity)
        {
            var domainModel = (Domain.Plot)domain;
            var entityModel = (Entity.Plot)entity;

            // Runs before the plot fields, so the assignments below take effect after whatever the
            // base step sets.
            base.DomainToEntity(domainModel, entityModel);

            entityModel.Category =
                domainModel.Category;

            entityModel.Number =
                domainModel.Number;

            entityModel.Site =
                Mapper.Map<Entity.Site>(
                    source: domainModel.Site);

            entityModel.SiteId =
                domainModel.SiteId;

            // The whole tree collection is converted in one Mapper.Map call into the entity's
            // ICollection type, and the result replaces the previous collection reference.
            entityModel.Trees =
                Mapper.Map<ICollection<Entity.Tree>>(
                    source: domainModel.Trees);
        }

        public void EntityToDomain(object entity, object domain)
        {
            var entityModel = (Entity.Plot)entity;
            var domainModel = (Domain.Plot)domain;

            domainModel.TrackingOff();

            base.EntityToDomain(entityModel, domainModel);

            domainModel.Category =
                entityModel.Category;

            domainModel.Number =
                entityModel.Number;

            domainModel.Site =
                Mapper.Map<Domain.Site>(
                    source: entityModel.Site);

            domainModel.SiteId =
                entityModel.SiteId;

            // Converted while tracking is still off, so the new collection is in place before
            // TrackingOn runs.
            domainModel.Trees =
                Mapper.Map<Tracking.IIdSelfTrackingCollection<Domain.Tree>>(
                    source: entityModel.Trees);

            domainModel.TrackingOn();
        }
    }
}
