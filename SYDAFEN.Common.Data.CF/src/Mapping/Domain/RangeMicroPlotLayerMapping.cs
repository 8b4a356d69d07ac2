/*
 * Converts range micro plot layers between the domain type and the entity type. Mappings registers
 * one converter per direction, keyed by the (source, target) type pair. Each converter first runs
 * the EntityMapping base step for shared fields, then copies Code, Weight, the related
 * RangeMicroPlot and its id. The nested plot goes through Mapper.Map, and the domain-side
 * assignments sit between TrackingOff and TrackingOn.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    internal class RangeMicroPlotLayerMapping : EntityMapping
    {
        #region Public Properties
        /// <summary>
        /// <see cref="Mapping"/>
        /// </summary>
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                // A fresh dictionary is built on every get, and MapKeyComparer decides when two
                // type pairs count as the same key.
                Dictionary<MapKey, Converter> mappings = new Dictionary<MapKey, Converter>(new MapKeyComparer());

                mappings.Add(new MapKey(typeof(RangeMicroPlotLayer), typeof(Entity.RangeMicroPlotLayer)), DomainToEntity);
                mappings.Add(new MapKey(typeof(Entity.RangeMicroPlotLayer), typeof(RangeMicroPlotLayer)), EntityToDomain);

                return mappings;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// <see cref="DomainToEntity"/>
        /// </summary>
        public void DomainToEntity(object domain, object dataTransfer)
        {
            RangeMicroPlotLayer layer = (RangeMicroPlotLayer)domain;
            var layerEntity = (Entity.RangeMicroPlotLayer)dataTransfer;

            // The casts select the base overload that copies the fields common to all tracked
            // entities before the layer-specific ones.
            base.DomainToEntity((SYDAFEN.Common.Utility.Tracking.IdSelfTracking)layer, (SYDAFEN.Common.ORM.Entity.EntityData)layerEntity);

            layerEntity.Code = layer.Code;
            layerEntity.Weight = layer.Weight;
            // The related plot is converted through Mapper.Map for its own type pair, so its
            // mapping must be registered; both the object and RangeMicroPlotId are copied
            // independently.
            layerEntity.RangeMicroPlot = (Entity.RangeMicroPlot)Mapper.Map<Entity.RangeMicroPlot>(layer.RangeMicroPlot, false);
            layerEntity.RangeMicroPlotId = layer.RangeMicroPlotId;
        }

        /// <summary>
        /// <see cref="EntityToDomain"/>
        /// </summary>
        public void EntityToDomain(object dataTransfer, object domain)
        {
            var layerEntity = (Entity.RangeMicroPlotLayer)dataTransfer;
            var layer = (RangeMicroPlotLayer)domain;

            // TrackingOff comes before any assignment and TrackingOn after the last one; if a cast
            // or the nested Map throws in between, TrackingOn is never reached.
            layer.TrackingOff();

            base.EntityToDomain((SYDAFEN.Common.ORM.Entity.EntityData)layerEntity, (SYDAFEN.Common.Utility.Tracking.IdSelfTracking)layer);

            layer.Code = layerEntity.Code;
            layer.Weight = layerEntity.Weight;
            layer.RangeMicroPlot = (RangeMicroPlot)Mapper.Map<RangeMicroPlot>(layerEntity.RangeMicroPlot, false);
            layer.RangeMicroPlotId = layerEntity.RangeMicroPlotId;

            layer.TrackingOn();
        }
        #endregion
    }

}
