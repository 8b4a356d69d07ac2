/*
 * Maps a range measurement between its domain and Entity types in both directions, using the
 * CommentedMapping base step rather than EntityMapping. Collected flags, weights, segment, default
 * area and the owning plot measurement are copied across. The micro-plot collection is converted
 * through Mapper.Map: an entity ICollection one way, an IIdSelfTrackingCollection the other. The
 * two weights are the only fields transformed by direction.
 */
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Tracking;
using System.Collections.Generic;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    class RangeMeasurementMapping : CommentedMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                return new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    { new MapKey(typeof(RangeMeasurement), typeof(Entity.RangeMeasurement)), DomainToEntity },
                    { new MapKey(typeof(Entity.RangeMeasurement), typeof(RangeMeasurement)), EntityToDomain }
                };
            }
        }

        public void DomainToEntity(object domain, object entity)
        {
            var objectDomain = (RangeMeasurement)domain;
            var objectEntity = (Entity.RangeMeasurement)entity;
            base.DomainToEntity(objectDomain, objectEntity);
            objectEntity.DefaultMeasuredArea = objectDomain.DefaultMeasuredArea;
            objectEntity.ForbsCollected = objectDomain.ForbsCollected;
            // ForbsWeight and GraminoidsWeight are stored through the DoubleDecimal extension from
            // Utility.Numerics. EntityToDomain assigns the entity values straight back without
            // calling any conversion.
            objectEntity.ForbsWeight = objectDomain.ForbsWeight.DoubleDecimal();
            objectEntity.GraminoidsCollected = objectDomain.GraminoidsCollected;
            objectEntity.GraminoidsWeight = objectDomain.GraminoidsWeight.DoubleDecimal();
            objectEntity.PlotMeasurement = Mapper.Map<Data.Entity.PlotMeasurement>(objectDomain.PlotMeasurement, false);
            objectEntity.PlotMeasurementId = objectDomain.PlotMeasurementId;
            objectEntity.PlotSegment = objectDomain.PlotSegment;
            // Mapper.Map converts each micro plot by the mapping keyed for RangeMicroPlot. The
            // result replaces the entity's collection rather than merging into it.
            objectEntity.RangeMicroPlots = Mapper.Map<ICollection<Entity.RangeMicroPlot>>(objectDomain.RangeMicroPlots, false);
        }

        public void EntityToDomain(object entity, object domain)
        {
            var objectEntity = (Entity.RangeMeasurement)entity;
            var objectDomain = (RangeMeasurement)domain;
            // TrackingOff precedes the base step and TrackingOn follows the collection map, so all
            // of this converter's writes fall inside the pair.
            objectDomain.TrackingOff();
            base.EntityToDomain(objectEntity, objectDomain);
            objectDomain.DefaultMeasuredArea = objectEntity.DefaultMeasuredArea;
            objectDomain.ForbsCollected = objectEntity.ForbsCollected;
            objectDomain.ForbsWeight = objectEntity.ForbsWeight;
            objectDomain.GraminoidsCollected = objectEntity.GraminoidsCollected;
            objectDomain.GraminoidsWeight = objectEntity.GraminoidsWeight;
            objectDomain.PlotMeasurement = Mapper.Map<PlotMeasurement>(objectEntity.PlotMeasurement, false);
            objectDomain.PlotMeasurementId = objectEntity.PlotMeasurementId;
            objectDomain.PlotSegment = objectEntity.PlotSegment;
            objectDomain.RangeMicroPlots = Mapper.Map<IIdSelfTrackingCollection<RangeMicroPlot>>(objectEntity.RangeMicroPlots, false);
            objectDomain.TrackingOn();
        }
    }
}
