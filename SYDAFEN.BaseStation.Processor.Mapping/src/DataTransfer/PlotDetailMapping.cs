/*
 * Converts plot measurements to and from transfer PlotDetail objects, with each converter filling
 * a target the caller created. Plot corners and the point location go through Mapper. After
 * mapping, corners are stamped with their parent's key: the domain Id on import and PlotDetailId
 * on export. Export also applies guards and defaults: optional Guids are written only when
 * present, a missing shape becomes a fixed code, and a location is sent only if it holds at least
 * one coordinate value.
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
    public class PlotDetailMapping : ObjectMapping {
        /// <summary>
        /// The dictionary is rebuilt on every read. The domain side is PlotMeasurement while the
        /// transfer side is PlotDetail.
        /// </summary>
        public override IDictionary<MapKey, Converter> Mappings => new Dictionary<MapKey, Converter>(new MapKeyComparer()) {

        {
            new MapKey(typeof(Domain.PlotMeasurement), typeof(Dto.PlotDetail)),
            new Converter(DomainToDataTransfer)
        }, {
            new MapKey(typeof(Dto.PlotDetail), typeof(Domain.PlotMeasurement)),
            new Converter(DataTransferToDomain)
        }

    };
        /// <summary>
        /// Import passes sizes and distances through DoubleDecimal, and VariableBaf feeds
        /// BasalAreaFactor.
        /// </summary>
        public void DataTransferToDomain(Object dataTransfer, Object domain) {
            var source = (Dto.PlotDetail)dataTransfer;
            var target = (Domain.PlotMeasurement)domain;

            target.AzimuthBoundarySplit = source.AzimuthBoundarySplit;
            target.IsCmiIpcWalkthrough = source.CmiIpcWalkthroughInd;
            target.IsOutOfPolygon = source.OutOfPolygonInd;
            target.Location = Mapper.Map<Domain.Location>(source.PointLocation);
            target.LocationId = source.PointLocationGuid;
            target.PartialPlotReason = source.PartialPlotReasonCode;
            target.PlotArea = source.PlotArea.DoubleDecimal();
            target.PlotAspect = source.PlotAspect;
            target.PlotCorners = Mapper.Map<Common.Utility.Tracking.IIdSelfTrackingCollection<Domain.PlotCorner>>(source.PlotCorners);
            // This method never assigns target.Id, so each corner receives whatever Id the target
            // already carries. The Id must be set before this converter runs, or the corners get
            // its default value.
            target.PlotCorners.ForEach(pc=>pc.PlotMeasurementId = target.Id);
            // PlotDetailId is a key separate from Id and is taken from PlotDetailGuid.
            target.PlotDetailId = source.PlotDetailGuid;
            target.PlotElevation = source.PlotElevation;
            target.PlotId = source.PlotGuid;
            target.PlotLength = source.PlotLength.DoubleDecimal();
            target.PlotRadius = source.PlotRadius.DoubleDecimal();
            target.PlotRadiusFactor = source.PlotRadiusFactor.DoubleDecimal();
            target.PlotSegment = source.PlotSegmentCode;
            target.PlotShape = source.PlotShapeCode;
            target.PlotSlope = source.PlotSlope;
            target.PlotWidth = source.PlotWidth.DoubleDecimal();
            target.SmallTreeSubplotRadius = source.SmallTreeSubplotRadius;
            target.SiteVisitId = source.SampleSiteVisitGuid;
            target.StemMapBearingToPlotCenter = source.StemMapBrgToPltCenter;
            target.StemMapOffsetDistance = source.StemMapOffDistance.DoubleDecimal();
            target.TaggingSectorCount = source.TaggingSectorCount;
            target.TieLineBearing = source.TieLineBearing;
            target.TieLineDistance = source.TieLineDistance.DoubleDecimal();
            target.BasalAreaFactor = source.VariableBaf.DoubleDecimal();
            target.IsVariableRadius = source.VariableRadiusInd;

        }

        public void DomainToDataTransfer(Object domain, Object dataTransfer) {
            var source = (Domain.PlotMeasurement)domain;
            var target = (Dto.PlotDetail)dataTransfer;
            target.AzimuthBoundarySplit = source.AzimuthBoundarySplit;      
            target.CmiIpcWalkthroughInd = source.IsCmiIpcWalkthrough;
            target.OutOfPolygonInd = source.IsOutOfPolygon;
            target.PartialPlotReasonCode = source.PartialPlotReason.EmptyAsNull();
            target.PlotArea = source.PlotArea.DoubleDecimal();
            target.PlotAspect = source.PlotAspect;
            target.PlotCorners = Mapper.Map<ICollection<PlotCorner>>(source.PlotCorners);
            // PlotDetailGuid, and each corner's parent Guid, are set only when PlotDetailId has a
            // value; otherwise they keep whatever the target and the mapped corners already held.
            if(source.PlotDetailId.HasValue){
                target.PlotDetailGuid = source.PlotDetailId.Value;
                target.PlotCorners.ForEach(pc => pc.PlotDetailGuid = source.PlotDetailId.Value);
            }
            target.PlotElevation = source.PlotElevation;
            // A null PlotId leaves PlotGuid untouched.
            if(source.PlotId.HasValue)
                target.PlotGuid = source.PlotId.Value;
            target.PlotLength = source.PlotLength.DoubleDecimal();
            target.PlotRadius = source.PlotRadius.DoubleDecimal();
            target.PlotRadiusFactor = source.PlotRadiusFactor.DoubleDecimal();
            target.PlotSegmentCode = source.PlotSegment;
            // The ?? operator replaces only null: a null shape exports as "CI", but an empty
            // string passes through unchanged.
            target.PlotShapeCode = source.PlotShape ?? "CI";
            target.PlotSlope = source.PlotSlope;
            target.PlotWidth = source.PlotWidth.DoubleDecimal();
            
            // A location is exported only if it exists and has an elevation, easting or northing.
            // For example, a Location with all three null leaves both PointLocation and
            // PointLocationGuid as the target already had them.
            if(source.Location != null) {
                if(source.Location.Elevation.HasValue || source.Location.UtmEasting.HasValue || source.Location.UtmNorthing.HasValue) {
                    target.PointLocation = Mapper.Map<PointLocation>(source.Location);
                    target.PointLocationGuid = source.LocationId;
                }
            }
            // The remaining fields mirror the import assignments, with VariableBaf taken from
            // BasalAreaFactor.
            target.SampleSiteVisitGuid = source.SiteVisitId;
            target.SmallTreeSubplotRadius = source.SmallTreeSubplotRadius;
            target.StemMapBrgToPltCenter = source.StemMapBearingToPlotCenter;
            target.StemMapOffDistance = source.StemMapOffsetDistance.DoubleDecimal();
            target.TaggingSectorCount = source.TaggingSectorCount;
            target.TieLineBearing = source.TieLineBearing;
            target.TieLineDistance = source.TieLineDistance.DoubleDecimal();
            target.VariableBaf = source.BasalAreaFactor.DoubleDecimal();
            target.VariableRadiusInd = source.IsVariableRadius;
        }
    }
}
