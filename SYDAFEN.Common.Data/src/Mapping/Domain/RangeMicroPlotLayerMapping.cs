/*
 * Maps a range micro-plot layer, meaning its code and weight plus the owning micro plot and that
 * plot's id, between its domain and Entity types in both directions. Each converter runs the
 * EntityMapping base step first. The RangeMicroPlot reference is converted through Mapper.Map, and
 * the other fields are direct copies. EntityToDomain wraps its writes in TrackingOff and
 * TrackingOn on the domain object.
 */
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;
using System.Collections.Generic;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    class RangeMicroPlotLayerMapping : EntityMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                return new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    { new MapKey(typeof(RangeMicroPlotLayer), typeof(Entity.RangeMicroPlotLayer)), DomainToEntity },
                    { new MapKey(typeof(Entity.RangeMicroPlotLayer), typeof(RangeMicroPlotLayer)), EntityToDomain }
                };
            }
        }

        /// <summary>
        /// The second parameter is named dataTransfer but is cast to Entity.RangeMicroPlotLayer.
        /// Any other type throws InvalidCastException.
        /// </summary>
        public void DomainToEntity(object domain, object dataTransfer)
        {
            var objectDomain = (RangeMicroPlotLayer)domain;
            var objectEntity = (Entity.RangeMicroPlotLayer)dataTransfer;
            base.DomainToEntity(objectDomain, objectEntity);
            objectEntity.Code = objectDomain.Code;
            objectEntity.Weight = objectDomain.Weight;
            // The parent micro plot is mapped through Mapper.Map, while RangeMicroPlotId is copied
            // directly from the domain field. The two are set independently.
            objectEntity.RangeMicroPlot = Mapper.Map<Data.Entity.RangeMicroPlot>(objectDomain.RangeMicroPlot, false);
            objectEntity.RangeMicroPlotId = objectDomain.RangeMicroPlotId;
        }

        public void EntityToDomain(object dataTransfer, object domain)
        {
            var objectEntity = (Entity.RangeMicroPlotLayer)dataTransfer;
            var objectDomain = (RangeMicroPlotLayer)domain;
            // Every write, the base step and the nested map included, falls between TrackingOff
            // and TrackingOn. A field added here must go inside that pair.
            objectDomain.TrackingOff();
            base.EntityToDomain(objectEntity, objectDomain);
            objectDomain.Code = objectEntity.Code;
            objectDomain.Weight = objectEntity.Weight;
            objectDomain.RangeMicroPlot = Mapper.Map<RangeMicroPlot>(objectEntity.RangeMicroPlot, false);
            objectDomain.RangeMicroPlotId = objectEntity.RangeMicroPlotId;
            objectDomain.TrackingOn();
        }
    }
}
