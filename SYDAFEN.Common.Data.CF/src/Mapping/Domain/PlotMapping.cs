/*
 * Converts plots in both directions between the domain model and the data entity, with one
 * converter registered for each direction. Each converter runs the base mapping first, then copies
 * the scalar fields. It hands the site and the tree collection to Mapper for their own
 * conversions.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using System.Collections.Generic;
using SYDAFEN.Common.Data.Mapping.Core;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    internal class PlotMapping : CommentedMapping
    {
        /// <summary>
        /// Builds a new dictionary on every read.
        /// </summary>
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                var convertions = new Dictionary<MapKey, Converter>(new MapKeyComparer())
                    {
                        {new MapKey(typeof (Plot), typeof (Entity.Plot)), DomainToEntity},
                        {new MapKey(typeof (Entity.Plot), typeof (Plot)), EntityToDomain}
                    };
                return convertions;
            }
        }

        public void DomainToEntity(object domain, object entity)
        {
            var plotDomain = (Plot)domain;
            var plotEntity = (Entity.Plot)entity;

            base.DomainToEntity(plotDomain, plotEntity);

            plotEntity.Category = plotDomain.Category;
            plotEntity.Number = plotDomain.Number;
            plotEntity.Site = Mapper.Map<SYDAFEN.Common.Data.Entity.Site>(plotDomain.Site);
            plotEntity.SiteId = plotDomain.SiteId;
            plotEntity.Trees = Mapper.Map<ICollection<SYDAFEN.Common.Data.Entity.Tree>>(plotDomain.Trees);
        }

        public void EntityToDomain(object entity, object domain)
        {
            var plotEntity = (Entity.Plot)entity;
            var plotDomain = (Plot)domain;

            // Tracking is switched off before the base call and switched back on only after the
            // last assignment; if any step throws, TrackingOn is not reached.
            plotDomain.TrackingOff();

            base.EntityToDomain(plotEntity, plotDomain);

            plotDomain.Category = plotEntity.Category;
            plotDomain.Number = plotEntity.Number;
            plotDomain.Site = Mapper.Map<SYDAFEN.Common.Domain.Data.Site>(plotEntity.Site);
            plotDomain.SiteId = plotEntity.SiteId;
            // Trees come back as a self-tracking collection type rather than the entity
            // ICollection.
            plotDomain.Trees = Mapper.Map<IIdSelfTrackingCollection<SYDAFEN.Common.Domain.Data.Tree>>(plotEntity.Trees);

            plotDomain.TrackingOn();
        }
    }
}
