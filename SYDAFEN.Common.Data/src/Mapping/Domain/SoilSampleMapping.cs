/*
 * Converts soil samples between domain and entity form. Besides the scalar dimensions and
 * descriptors (depths, length, width, location, method, number, sample type and horizon
 * measurement type), each direction converts the Horizons collection and the parent
 * PlotMeasurement through Mapper.Map. A sample conversion therefore also converts its horizons and
 * its plot measurement. The two methods copy the same members in the same order, and the
 * entity-to-domain one does so between TrackingOff and TrackingOn.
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
    internal class SoilSampleMapping : EntityMapping
    {
        /// <summary>
        /// A new dictionary is created on each access to this property.
        /// </summary>
        public override IDictionary<MapKey, Converter> Mappings => new Dictionary<MapKey, Converter>(
            new MapKeyComparer())
        {
            {
                new MapKey(typeof(SYDAFEN.Common.Domain.Data.SoilSample), typeof(Data.Entity.SoilSample)),
                DomainToEntity
            },
            {
                new MapKey(typeof(Data.Entity.SoilSample), typeof(SYDAFEN.Common.Domain.Data.SoilSample)),
                EntityToDomain
            }
        };

        public void DomainToEntity(object domain, object entity)
        {
            var domainEntity = (SYDAFEN.Common.Domain.Data.SoilSample)domain;
            var dataTransferEntity = (Data.Entity.SoilSample)entity;
            
            base.DomainToEntity(domainEntity, dataTransferEntity);
            // Depths pass through unchanged, and this mapping does not compare TopDepth with
            // BottomDepth.
            dataTransferEntity.BottomDepth = domainEntity.BottomDepth;
            dataTransferEntity.HorizonMeasurementType = domainEntity.HorizonMeasurementType;
            // Domain horizons become an ICollection of entity horizons. Because the element types
            // differ, the collection is converted, not assigned.
            dataTransferEntity.Horizons = Mapper.Map<ICollection<Data.Entity.SoilHorizon>>(domainEntity.Horizons);
            dataTransferEntity.Length = domainEntity.Length;
            dataTransferEntity.Location = domainEntity.Location;
            dataTransferEntity.Method = domainEntity.Method;
            dataTransferEntity.Number = domainEntity.Number;
            // PlotMeasurement is converted as an object and PlotMeasurementId is copied from the
            // domain field on the next line, so both are set on the entity independently.
            dataTransferEntity.PlotMeasurement = Mapper.Map<Data.Entity.PlotMeasurement>(domainEntity.PlotMeasurement);
            dataTransferEntity.PlotMeasurementId = domainEntity.PlotMeasurementId;
            dataTransferEntity.TopDepth = domainEntity.TopDepth;
            dataTransferEntity.SampleType = domainEntity.SampleType;
            dataTransferEntity.Width = domainEntity.Width;
        }

        public void EntityToDomain(object entity, object domain)
        {
            var dataTransferEntity = (Data.Entity.SoilSample)entity;
            var domainEntity = (SYDAFEN.Common.Domain.Data.SoilSample)domain;
            
            // Tracking is off during the base copy, both nested Mapper.Map calls and every field
            // below.
            domainEntity.TrackingOff();
            base.EntityToDomain(dataTransferEntity, domainEntity);
            domainEntity.BottomDepth = dataTransferEntity.BottomDepth;
            domainEntity.HorizonMeasurementType = dataTransferEntity.HorizonMeasurementType;
            // The entity horizons are converted to the IIdSelfTrackingCollection type that the
            // domain property takes.
            domainEntity.Horizons = 
                Mapper.Map<IIdSelfTrackingCollection<SYDAFEN.Common.Domain.Data.SoilHorizon>>(dataTransferEntity.Horizons);
            domainEntity.Length = dataTransferEntity.Length;
            domainEntity.Location = dataTransferEntity.Location;
            domainEntity.Method = dataTransferEntity.Method;
            domainEntity.Number = dataTransferEntity.Number;
            domainEntity.PlotMeasurement = Mapper.Map<SYDAFEN.Common.Domain.Data.PlotMeasurement>(dataTransferEntity.PlotMeasurement);
            domainEntity.PlotMeasurementId = dataTransferEntity.PlotMeasurementId;
            domainEntity.TopDepth = dataTransferEntity.TopDepth;
            domainEntity.SampleType = dataTransferEntity.SampleType;
            domainEntity.Width = dataTransferEntity.Width;
            domainEntity.TrackingOn();
        }
    }
}
