/*
 * Copies a vegetative plot item between its domain and entity forms. The sequence number and
 * species are copied directly. The child layer coverages and the parent plot measurement are
 * mapped through Mapper into the target side's own types. The measurement's id is copied alongside
 * the mapped measurement. Loading into the domain object is done with change tracking off.
 */
using System.Collections.Generic;

using SYDAFEN.Common.Data.Entity;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    internal class VegetativePlotItemMapping : CommentedMapping
    {
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                var mappings = new Dictionary<MapKey, Converter>(new MapKeyComparer());

                mappings.Add(new MapKey(typeof(Common.Domain.Data.VegetativePlotItem), typeof(Entity.VegetativePlotItem)), DomainToEntity);
                mappings.Add(new MapKey(typeof(Entity.VegetativePlotItem), typeof(Common.Domain.Data.VegetativePlotItem)), EntityToDomain);

                return mappings;
            }
        }

        public void DomainToEntity(object domain, object entity)
        {
            var from = (Common.Domain.Data.VegetativePlotItem)domain;
            var to = (Entity.VegetativePlotItem)entity;

            base.DomainToEntity(from, to);

            to.SequenceNumber = from.SequenceNumber;
            to.Species = from.Species;

            // The coverages are mapped as a whole collection into the entity's ICollection type,
            // with each element converted by whatever mapping Mapper holds for layer coverages.
            to.VegetativeLayerCoverages = Mapper.Map<ICollection<Entity.VegetativeLayerCoverage>>(@from.VegetativeLayerCoverages);
            to.PlotMeasurement = Mapper.Map<Entity.PlotMeasurement>(@from.PlotMeasurement);
            to.PlotMeasurementId = from.PlotMeasurementId;
        }

        public void EntityToDomain(object entity, object domain)
        {
            var from = (Entity.VegetativePlotItem)entity;
            var to = (Common.Domain.Data.VegetativePlotItem)domain;

            to.TrackingOff();

            base.EntityToDomain(from, to);

            to.SequenceNumber = from.SequenceNumber;
            to.Species = from.Species;

            // On the domain side, the collection target is IIdSelfTrackingCollection rather than
            // ICollection, so the mapped coverages land in the domain's own collection type.
            to.VegetativeLayerCoverages = Mapper.Map<IIdSelfTrackingCollection<Common.Domain.Data.VegetativeLayerCoverage>>(@from.VegetativeLayerCoverages);
            to.PlotMeasurement = Mapper.Map<Common.Domain.Data.PlotMeasurement>(@from.PlotMeasurement);
            to.PlotMeasurementId = from.PlotMeasurementId;

            to.TrackingOn();
        }
    }
}
