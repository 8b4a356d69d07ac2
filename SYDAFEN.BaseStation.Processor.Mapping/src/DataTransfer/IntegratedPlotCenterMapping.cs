/*
 * Converts integrated plot centres between domain and transfer objects, with one Converter per
 * direction keyed by the ordered type pair. Both methods write into a target the caller supplies.
 * The nested point location goes through Mapper, while its Guid is copied as a separate field.
 */
using Dto = SYDAFEN.BaseStation.DataTransfer.Object;
using SYDAFEN.BaseStation.DataTransfer.Object;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Numerics;
using System;
using System.Collections.Generic;
using Domain = SYDAFEN.Common.Domain.Data;

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer {
    public class IntegratedPlotCenterMapping : ObjectMapping {
        /// <summary>
        /// A new dictionary is built on every read of this property.
        /// </summary>
        public override IDictionary<MapKey, Converter> Mappings => new Dictionary<MapKey, Converter>(new MapKeyComparer()) {

        {
            new MapKey(typeof(Domain.IntegratedPlotCenter), typeof(Dto.IntegratedPlotCenter)),
            new Converter(DomainToDataTransfer)
        }, {
            new MapKey(typeof(Dto.IntegratedPlotCenter), typeof(Domain.IntegratedPlotCenter)),
            new Converter(DataTransferToDomain)
        }

    };

        /// <summary>
        /// Azimuth offsets are copied straight across, while both distance offsets pass through
        /// DoubleDecimal here and again on export.
        /// </summary>
        public void DataTransferToDomain(Object dataTransfer, Object domain) {
            var source = (Dto.IntegratedPlotCenter)dataTransfer;
            var target = (Domain.IntegratedPlotCenter)domain;

            target.Id = source.IntegratedPlotCenterGuid;
            target.GpsAzimuthOffset = source.OffsetGpsAzimuth;
            target.GpsDistanceOffset = source.OffsetGpsDistance.DoubleDecimal();
            target.GpsProcessedFileName = source.GpsProcessedFileName;
            target.PinToIpcAzimuthOffset = source.OffsetPinToIpcAzimuth;
            target.PinToIpcDistanceOffset = source.OffsetPinToIpcDistance.DoubleDecimal();
            // LocationId comes from PointLocationGuid rather than from the mapped Location object,
            // so the two can disagree if the transfer object is inconsistent.
            target.Location = Mapper.Map<Domain.Location>(source.PointLocation);
            target.LocationId = source.PointLocationGuid;
            target.SiteNavigationId = source.SiteNavigationGuid;
        }
        public void DomainToDataTransfer(Object domain, Object dataTransfer) {
            var source = (Domain.IntegratedPlotCenter)domain;
            var target = (Dto.IntegratedPlotCenter)dataTransfer;

            target.IntegratedPlotCenterGuid = source.Id;
            target.GpsProcessedFileName = source.GpsProcessedFileName;
            target.OffsetGpsAzimuth = source.GpsAzimuthOffset;
            target.OffsetGpsDistance = source.GpsDistanceOffset.DoubleDecimal();
            target.OffsetPinToIpcAzimuth = source.PinToIpcAzimuthOffset;
            target.OffsetPinToIpcDistance = source.PinToIpcDistanceOffset.DoubleDecimal();
            // Unlike PlotDetailMapping, this method maps the location without first checking for
            // null or for empty coordinates.
            target.PointLocation = Mapper.Map<PointLocation>(source.Location);
            target.PointLocationGuid = source.LocationId;
            target.SiteNavigationGuid = source.SiteNavigationId;
        }
    }
}
