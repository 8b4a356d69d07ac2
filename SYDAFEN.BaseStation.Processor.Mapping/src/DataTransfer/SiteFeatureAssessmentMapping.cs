/*
 * Converts a site feature assessment between the domain model and the transfer object. The
 * indicators are booleans on the transfer side and strings in the domain model; ToYorN converts
 * them on the way in and IsYes on the way out. On the way out, EmptyAsNull turns empty code
 * strings into null. Two indicators, between-plot gullies and between-plot slope failure, take
 * null on the transfer side and a does-not-apply value in the domain.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Strings;
using SiteFeatureAssessmentDataTransfer = SYDAFEN.BaseStation.DataTransfer.Object.SiteFeatureAssessment;

namespace SYDAFEN.BaseStation.Processor.Mapping.DataTransfer
{
    public class SiteFeatureAssessmentMapping : ObjectMapping
    {
        /// <summary>
        /// Rebuilt on every read, with one converter per ordered type pair.
        /// </summary>
        public override IDictionary<MapKey, Converter> Mappings => new Dictionary<MapKey, Converter>(new MapKeyComparer())
            {
                {new MapKey(typeof (SiteFeatureAssessment), typeof (SiteFeatureAssessmentDataTransfer)), DomainToDataTransfer},
                {new MapKey(typeof (SiteFeatureAssessmentDataTransfer), typeof (SiteFeatureAssessment)), DataTransferToDomain}
            };

        /// <summary>
        /// Most fields copy straight across. The Ind fields become strings, and only
        /// BetweenPlotGulliesInd is checked for null first.
        /// </summary>
        public void DataTransferToDomain(object dataTransfer, object domain)
        {
            SiteFeatureAssessmentDataTransfer site = (SiteFeatureAssessmentDataTransfer)dataTransfer;
            SiteFeatureAssessment model = (SiteFeatureAssessment)domain;
            model.AspectBearing = site.AspectBearing;
            model.AspectIsLevel = site.AspectLevelInd;
            model.BedrockSubstratePercent = site.BedrockSubstratePercent;
            // A null indicator stays null instead of being converted, so the domain string is left
            // null.
            model.HasBetweenPlotGullies = site.BetweenPlotGulliesInd == null
                                              ? (string)null
                                              : site.BetweenPlotGulliesInd.ToYorN();
            model.Comments = site.CommentText;
            model.Elevation = site.Elevation;
            model.FloodHazard = site.FloodHazardCode;
            model.FlowingWaterPercent = site.FlowingWaterPercent;
            model.HasGulliesOnIntegratedPlot = site.MainPlotGulliesInd.ToYorN();
            model.MeasurementLocation = site.MeasrmntLocationCode;
            model.Microtopography = site.MicrotopographyCode;
            model.RockFragmentSubstratePercent = site.RockFragmentSubstratePct;
            model.Id = site.SiteFeatureAssessmentGuid;
            model.SitePositionMeso = site.SitePositionMesoCode;
            model.HasSlopeFailureBetweenPlots = site.SlopeFailureBetweenInd.ToYorN();
            model.HasSlopeFailureOnIntegratedPlot = site.SlopeFailureIntegratedInd.ToYorN();
            model.SlopePercent = site.SlopePercent;
            model.SoilFeatureIsApplicable = site.SoilFeatureApplicabilityInd;
            model.StandingWaterPercent = site.StandingWaterPercent;
            model.SurfaceShape = site.SurfaceShapeCode;
            model.PlotMeasurementId = site.VriSampleMeasurementGuid;
        }

        public void DomainToDataTransfer(object domain, object dataTransfer)
        {
            SiteFeatureAssessment model = (SiteFeatureAssessment)domain;
            SiteFeatureAssessmentDataTransfer site = (SiteFeatureAssessmentDataTransfer)dataTransfer;
            site.AspectBearing = model.AspectBearing;
            site.AspectLevelInd = model.AspectIsLevel;
            site.BedrockSubstratePercent = model.BedrockSubstratePercent;
            // Blank text and StringConstants.DOES_NOT_APPLY both become null; anything else goes
            // through IsYes. Example: DOES_NOT_APPLY goes out as null, and DataTransferToDomain
            // turns that null back into a null string, so the not-applicable value is not restored
            // on the return trip.
            site.BetweenPlotGulliesInd = model.HasBetweenPlotGullies.IsNullOrWhiteSpace() || model.HasBetweenPlotGullies == StringConstants.DOES_NOT_APPLY ? (bool?)null : model.HasBetweenPlotGullies.IsYes();
            site.CommentText = model.Comments;
            site.Elevation = model.Elevation;
            // An empty code string is sent as null rather than as an empty code;
            // MeasurementLocation is copied without this step.
            site.FloodHazardCode = model.FloodHazard.EmptyAsNull();
            site.FlowingWaterPercent = model.FlowingWaterPercent;
            // Unlike the between-plot indicators, this one has no blank or not-applicable branch
            // and always takes the IsYes result.
            site.MainPlotGulliesInd = model.HasGulliesOnIntegratedPlot.IsYes();
            site.MeasrmntLocationCode = model.MeasurementLocation;
            site.MicrotopographyCode = model.Microtopography.EmptyAsNull();
            site.RockFragmentSubstratePct = model.RockFragmentSubstratePercent;
            site.SiteFeatureAssessmentGuid = model.Id;
            site.SitePositionMesoCode = model.SitePositionMeso.EmptyAsNull();
            // The same three-way rule as BetweenPlotGulliesInd above.
            site.SlopeFailureBetweenInd = model.HasSlopeFailureBetweenPlots.IsNullOrWhiteSpace() || model.HasSlopeFailureBetweenPlots == StringConstants.DOES_NOT_APPLY ? (bool?)null : model.HasSlopeFailureBetweenPlots.IsYes();
            site.SlopeFailureIntegratedInd = model.HasSlopeFailureOnIntegratedPlot.IsYes();
            site.SlopePercent = model.SlopePercent;
            site.SoilFeatureApplicabilityInd = model.SoilFeatureIsApplicable;
            site.StandingWaterPercent = model.StandingWaterPercent;
            site.SurfaceShapeCode = model.SurfaceShape.EmptyAsNull();
            site.VriSampleMeasurementGuid = model.PlotMeasurementId;
        }
    }
}
