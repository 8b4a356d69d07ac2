/*
 * Converts calibration calls both ways between the domain model and the data-transfer object. One
 * Converter is registered per direction, keyed by the ordered (source type, target type) pair.
 * Each converter casts its two arguments and copies fields into a target the caller has already
 * created, so nothing is returned. Nested ocular layers and non-vegetated covers are passed to
 * Mapper, and their element types match the pairs that LayerMapping and NonVegetatedCoverMapping
 * register.
 */
using Dto = SYDAFEN.BaseStation.DataTransfer.Object;
using SYDAFEN.BaseStation.DataTransfer.Object;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Numerics;
using System;
using System.Collections.Generic;
using System.Linq;
using Domain = SYDAFEN.Common.Domain.Data;

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer {
    public class CalibrationCallMapping : ObjectMapping {
        /// <summary>
        /// The property is expression-bodied, so every read builds a fresh dictionary, and its keys
        /// compare through MapKeyComparer. Each key's type order must match the converter's casts:
        /// a swapped pair would send the arguments in the wrong order and the casts would throw.
        /// </summary>
        public override IDictionary<MapKey, Converter> Mappings => new Dictionary<MapKey, Converter>(new MapKeyComparer()) {

        {
            new MapKey(typeof(Domain.CalibrationCall), typeof(Dto.CalibrationCall)),
            new Converter(DomainToDataTransfer)
        }, {
            new MapKey(typeof(Dto.CalibrationCall), typeof(Domain.CalibrationCall)),
            new Converter(DataTransferToDomain)
        }

    };

        /// <summary>
        /// On import, the casts throw InvalidCastException unless the arguments are a transfer call
        /// and a domain call, in that order. Code fields are copied exactly as received.
        /// </summary>
        public void DataTransferToDomain(Object dataTransfer, Object domain) {
            var source = (Dto.CalibrationCall)dataTransfer;
            var target = (Domain.CalibrationCall)domain;

            target.Id = source.CalibrationCallGuid;
            target.BasalAreaFactor = source.BasalAreaFactor;
            target.BryoidCoverPercent = source.BryoidCoverPercent;
            target.CallIdentifier = source.CallIdentifier;
            target.DeadStemsPerHectare = source.DeadStemsPerHectare;
            target.HerbCoverPercent = source.HerbCoverPercent;
            target.HerbCoverType = source.HerbCoverTypeCode;
            target.LandCoverClass = source.LandCoverClassCode;
            // Every incoming layer is mapped, including layers without a code, whereas the export
            // path drops those.
            target.OcularLayers = Mapper.Map<Common.Utility.Tracking.IIdSelfTrackingCollection<Domain.OcularLayer>>(source.Layers);
            target.ModifyingProcess = source.ModifyingProcessCode;
            target.NonVegetatedCovers = Mapper.Map<Common.Utility.Tracking.IIdSelfTrackingCollection<Domain.NonVegetatedCover>>(source.NonVegetatedCovers);
            // The field names differ between the two sides: NumberOfPoints feeds
            // NumberOfTreePlots, and SampleSiteVisitGuid feeds SiteVisitId.
            target.NumberOfTreePlots = source.NumberOfPoints;
            target.SiteVisitId = source.SampleSiteVisitGuid;
            target.ShrubCrownClosurePercent = source.ShrubCrownClosurePercent;
            target.ShrubHeight = source.ShrubHeight;
            target.SitePositionMeso = source.SitePositionMesoCode;
            target.SoilMoistureRegime = source.SoilMoistureRegimeCode;
            target.SoilNutrientRegime = source.SoilNutrientRegimeCode;
            target.SurfaceExpression = source.SurfaceExpressionCode;
            target.TotalBasalArea = source.TotalBasalArea;
            target.TotalDensity = source.TotalDensity;
        }
        /// <summary>
        /// On export, code fields go through EmptyAsNull, which import does not do, so the two
        /// methods are not exact mirrors for code values.
        /// </summary>
        public void DomainToDataTransfer(Object domain, Object dataTransfer) {
            var source = (Domain.CalibrationCall)domain;
            var target = (Dto.CalibrationCall)dataTransfer;

            target.CalibrationCallGuid = source.Id;
            target.BasalAreaFactor = source.BasalAreaFactor;
            target.BryoidCoverPercent = source.BryoidCoverPercent;
            target.CallIdentifier = source.CallIdentifier;
            target.DeadStemsPerHectare = source.DeadStemsPerHectare;
            target.HerbCoverPercent = source.HerbCoverPercent;
            target.HerbCoverTypeCode = source.HerbCoverType.EmptyAsNull();
            target.LandCoverClassCode = source.LandCoverClass.EmptyAsNull();
            // Layers whose Code is null are filtered out first, so a domain call with three
            // layers, one of them uncoded, exports two. The filtered sequence is rewrapped as a
            // self-tracking collection before mapping, and the mapped result is copied into a
            // List.
            target.Layers = Mapper.Map<ICollection<Layer>>(source.OcularLayers.Where(l=>l.Code != null).ToIdSelfTrackingCollection()).ToList();
            target.ModifyingProcessCode = source.ModifyingProcess.EmptyAsNull();
            // Non-vegetated covers are exported unfiltered, unlike layers.
            target.NonVegetatedCovers = Mapper.Map<ICollection<NonVegetatedCover>>(source.NonVegetatedCovers);
            target.NumberOfPoints = source.NumberOfTreePlots;
            target.SampleSiteVisitGuid = source.SiteVisitId;
            target.ShrubCrownClosurePercent = source.ShrubCrownClosurePercent;
            target.ShrubHeight = source.ShrubHeight;
            target.SitePositionMesoCode = source.SitePositionMeso.EmptyAsNull();
            target.SoilMoistureRegimeCode = source.SoilMoistureRegime.EmptyAsNull();
            target.SoilNutrientRegimeCode = source.SoilNutrientRegime.EmptyAsNull();
            target.SurfaceExpressionCode = source.SurfaceExpression.EmptyAsNull();
            // TotalBasalArea is read on import and written on export.
            target.TotalBasalArea = source.TotalBasalArea;
            target.TotalDensity = source.TotalDensity;
        }
    }   
}
