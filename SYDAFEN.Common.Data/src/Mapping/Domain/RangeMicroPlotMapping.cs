/*
 * Converts range micro plot records between domain and entity form. Besides the scalar fields,
 * each direction hands the Layers collection and the RangeMeasurement reference to Mapper.Map, so
 * converting a micro plot also converts its layers and its measurement. The entity-to-domain
 * direction writes everything with tracking switched off on the domain object.
 */
using System.Collections.Generic;

using SYDAFEN.Common.Data.Entity;
using SYDAFEN.Common.Data.Mapping.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.ORM.Entity;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Data.Mapping.Domain
{
    internal class RangeMicroPlotMapping : EntityMapping
    {
        /// <summary>
        /// Each read returns a new dictionary keyed through MapKeyComparer, with source type first
        /// and target type second.
        /// </summary>
        public override IDictionary<MapKey, Converter> Mappings => new Dictionary<MapKey, Converter>(
            new MapKeyComparer())
        {
            {
                new MapKey(typeof(SYDAFEN.Common.Domain.Data.RangeMicroPlot), typeof(Data.Entity.RangeMicroPlot)),
                DomainToEntity
            },
            {
                new MapKey(typeof(Data.Entity.RangeMicroPlot), typeof(SYDAFEN.Common.Domain.Data.RangeMicroPlot)),
                EntityToDomain
            }
        };

        public void DomainToEntity(object domain, object dataTransfer)
        {
            var domainEntity = (SYDAFEN.Common.Domain.Data.RangeMicroPlot)domain;
            var dataTransferEntity = (Data.Entity.RangeMicroPlot)dataTransfer;
            
            base.DomainToEntity(domainEntity, dataTransferEntity);
            dataTransferEntity.ForageDegree = domainEntity.ForageDegree;
            // The domain layers are converted to an ICollection of entity layers rather than
            // assigned, because the element types differ between the two models.
            dataTransferEntity.Layers = Mapper.Map<ICollection<Data.Entity.RangeMicroPlotLayer>>(domainEntity.Layers);
            dataTransferEntity.MeasuredArea = domainEntity.MeasuredArea;
            dataTransferEntity.Collected = domainEntity.Collected;
            dataTransferEntity.Number = domainEntity.Number;
            // Both the mapped RangeMeasurement reference and the raw RangeMeasurementId are set.
            // The id comes from the domain field, not from the mapped object, so the two are not
            // checked against each other.
            dataTransferEntity.RangeMeasurement = Mapper.Map<Data.Entity.RangeMeasurement>(domainEntity.RangeMeasurement);
            dataTransferEntity.RangeMeasurementId = domainEntity.RangeMeasurementId;
            dataTransferEntity.TransectId = domainEntity.TransectId;
        }

        public void EntityToDomain(object dataTransfer, object domain)
        {
            var dataTransferEntity = (Data.Entity.RangeMicroPlot)dataTransfer;
            var domainEntity = (SYDAFEN.Common.Domain.Data.RangeMicroPlot)domain;
            
            // Tracking stays off for the base copy, both Mapper.Map calls and all field writes
            // until TrackingOn at the end.
            domainEntity.TrackingOff();
            base.EntityToDomain(dataTransferEntity, domainEntity);
            domainEntity.ForageDegree = dataTransferEntity.ForageDegree;
            // The domain side takes an IIdSelfTrackingCollection, so the entity layers are mapped
            // to that interface type rather than to ICollection.
            domainEntity.Layers = 
                Mapper.Map<IIdSelfTrackingCollection<SYDAFEN.Common.Domain.Data.RangeMicroPlotLayer>>(dataTransferEntity.Layers);
            domainEntity.MeasuredArea = dataTransferEntity.MeasuredArea;
            domainEntity.Collected = dataTransferEntity.Collected;
            domainEntity.Number = dataTransferEntity.Number;
            domainEntity.RangeMeasurement = Mapper.Map<SYDAFEN.Common.Domain.Data.RangeMeasurement>(dataTransferEntity.RangeMeasurement);
            domainEntity.RangeMeasurementId = dataTransferEntity.RangeMeasurementId;
            domainEntity.TransectId = dataTransferEntity.TransectId;
            domainEntity.TrackingOn();
        }
    }
}
