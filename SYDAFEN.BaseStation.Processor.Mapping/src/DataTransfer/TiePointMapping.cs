/*
 * Copies tie-point fields between the domain TiePoint and its data-transfer TiePoint in both
 * directions, and the Mappings table picks the converter by source and destination type. Each
 * converter receives a destination object that already exists and overwrites its fields. The
 * nested location and reference feature are passed back to Mapper.Map, so their own mappings must
 * also be registered for either direction to finish.
 */
using System;
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Numerics;
using TiePoint_t = SYDAFEN.BaseStation.DataTransfer.Object.TiePoint;
using PointLocation_t = SYDAFEN.BaseStation.DataTransfer.Object.PointLocation;
using ReferenceFeature_t = SYDAFEN.BaseStation.DataTransfer.Object.ReferenceFeature;

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{
    public class TiePointMapping : ObjectMapping
    {
        /// <summary>
        /// A new dictionary is built on every read and compares keys with MapKeyComparer; each key
        /// pairs a source type with a destination type and selects the converter for that
        /// direction.
        /// </summary>
        public override IDictionary<MapKey, Converter> Mappings
        {
            get
            {
                return new Dictionary<MapKey, Converter>(new MapKeyComparer())
                {
                    {new MapKey(typeof (TiePoint), typeof (TiePoint_t)), DomainToDataTransfer},
                    {new MapKey(typeof (TiePoint_t), typeof (TiePoint)), DataTransferToDomain}
                };
            }
        }

        /// <summary>
        /// Both arguments are cast directly, so objects of any other type throw
        /// InvalidCastException before any field is written.
        /// </summary>
        public void DataTransferToDomain(object dataTransfer, object domain)
        {
            var dataTransferTiePoint = (TiePoint_t) dataTransfer;
            var domainTiePoint = (TiePoint) domain;

            domainTiePoint.FeatureToTiePointAzimuth = dataTransferTiePoint.FeatureToTiePointAzimuth;
            domainTiePoint.FeatureToTiePointDistance = dataTransferTiePoint.FeatureToTiePointDistance.DoubleDecimal();
            domainTiePoint.GpsAzimuthOffset = dataTransferTiePoint.OffsetGpsAzimuth;
            domainTiePoint.GpsDistanceOffset = dataTransferTiePoint.OffsetGpsDistance.DoubleDecimal();
            // Inbound, the location is mapped whatever it holds, unlike the outbound direction,
            // which can drop it.
            domainTiePoint.Location = Mapper.Map<Location>(dataTransferTiePoint.PointLocation);
            domainTiePoint.LocationId = dataTransferTiePoint.PointLocationGuid;
            domainTiePoint.ReferenceFeature = Mapper.Map<ReferenceFeature>(dataTransferTiePoint.ReferenceFeature);
            domainTiePoint.SiteNavigationId = dataTransferTiePoint.SiteNavigationGuid;
            domainTiePoint.Id = dataTransferTiePoint.TiePointGuid;
        }

        public void DomainToDataTransfer(object domain, object dataTransfer)
        {
            var domainTiePoint = (TiePoint) domain;
            var dataTransferTiePoint = (TiePoint_t) dataTransfer;

            dataTransferTiePoint.FeatureToTiePointAzimuth = domainTiePoint.FeatureToTiePointAzimuth;
            dataTransferTiePoint.FeatureToTiePointDistance = domainTiePoint.FeatureToTiePointDistance.DoubleDecimal();
            dataTransferTiePoint.OffsetGpsAzimuth = domainTiePoint.GpsAzimuthOffset;
            dataTransferTiePoint.OffsetGpsDistance = domainTiePoint.GpsDistanceOffset.DoubleDecimal();

            // A location is sent only when it exists and has a UTM easting. Otherwise the transfer
            // object's location and its Guid are both set to null, so neither keeps the value the
            // destination object held before.
            if (domainTiePoint.Location != null && (domainTiePoint.Location.UtmEasting.HasValue))
            {
                dataTransferTiePoint.PointLocation = Mapper.Map<PointLocation_t>(domainTiePoint.Location);
                dataTransferTiePoint.PointLocationGuid = domainTiePoint.LocationId;
            }
            else
            {
                dataTransferTiePoint.PointLocation = null;
                dataTransferTiePoint.PointLocationGuid = null;
            }

            dataTransferTiePoint.ReferenceFeature = Mapper.Map<ReferenceFeature_t>(domainTiePoint.ReferenceFeature);
            dataTransferTiePoint.SiteNavigationGuid = domainTiePoint.SiteNavigationId;
            dataTransferTiePoint.TiePointGuid = domainTiePoint.Id;
        }
    }
}
