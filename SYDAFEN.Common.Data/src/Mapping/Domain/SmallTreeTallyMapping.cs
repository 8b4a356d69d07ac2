/*
 * Copies a small-tree tally between its domain and entity forms, in both directions. Tally values
 * are copied directly, and the owning plot measurement goes through Mapper.Map alongside its
 * separately copied id. Its base is RequiredCommentedMapping, whose DomainToEntity and
 * EntityToDomain run before the tally's own members. The domain copy runs with change tracking
 * off.
 */
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using System.Collections.Generic;
using SmallTreeTally = SYDAFEN.Common.Domain.Data.SmallTreeTally;
using EntitySmallTreeTally = SYDAFEN.Common.Data.Entity.SmallTreeTally;
using PlotMeasurement = SYDAFEN.Common.Domain.Data.PlotMeasurement;
using EntityPlotMeasurement = SYDAFEN.Common.Data.Entity.PlotMeasurement;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    internal class SmallTreeTallyMapping : RequiredCommentedMapping
    {
        /// <summary>
        /// Rebuilt on each read. Each key's type order matches its converter's parameter order.
        /// </summary>
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                return new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    { new MapKey(typeof(SmallTreeTally), typeof(EntitySmallTreeTally)), DomainToEntity },
                    { new MapKey(typeof(EntitySmallTreeTally), typeof(SmallTreeTally)), EntityToDomain }
                };
            }
        }

        public void DomainToEntity(object domain, object entity)
        {
            var domainSmallTreeTally = (SmallTreeTally)domain;
            var entitySmallTreeTally = (EntitySmallTreeTally)entity;

            base.DomainToEntity(domainSmallTreeTally, entitySmallTreeTally);

            entitySmallTreeTally.Class = domainSmallTreeTally.Class;
            entitySmallTreeTally.GridId = domainSmallTreeTally.GridId;
            entitySmallTreeTally.TreeCount = domainSmallTreeTally.TreeCount;
            entitySmallTreeTally.TreeSpecies = domainSmallTreeTally.TreeSpecies;
            // PlotMeasurement and PlotMeasurementId are copied from separate source members, so
            // the mapped object and the id are not checked against each other.
            entitySmallTreeTally.PlotMeasurement = Mapper.Map<EntityPlotMeasurement>(domainSmallTreeTally.PlotMeasurement, false);
            entitySmallTreeTally.PlotMeasurementId = domainSmallTreeTally.PlotMeasurementId;
        }

        public void EntityToDomain(object entity, object domain)
        {
            var entitySmallTreeTally = (EntitySmallTreeTally)entity;
            var domainSmallTreeTally = (SmallTreeTally)domain;

            // Tracking stays off through the base call and every assignment. It comes back on only
            // if none of them throws.
            domainSmallTreeTally.TrackingOff();

            base.EntityToDomain(entitySmallTreeTally, domainSmallTreeTally);

            domainSmallTreeTally.Class = entitySmallTreeTally.Class;
            domainSmallTreeTally.GridId = entitySmallTreeTally.GridId;
            domainSmallTreeTally.TreeCount = entitySmallTreeTally.TreeCount;
            domainSmallTreeTally.TreeSpecies = entitySmallTreeTally.TreeSpecies;
            domainSmallTreeTally.PlotMeasurement = Mapper.Map<PlotMeasurement>(entitySmallTreeTally.PlotMeasurement, false);
            domainSmallTreeTally.PlotMeasurementId = entitySmallTreeTally.PlotMeasurementId;

            domainSmallTreeTally.TrackingOn();
        }
    }
}
