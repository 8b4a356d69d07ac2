/*
 * Checks the partial plot reason of a small tree tally measurement whose status is neither empty
 * nor NOC. A missing reason fails. The reason must also agree with the plot segment: NORM is
 * refused for HALF or QTR segments, and SPLIT is refused for a FULL segment.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using RuleResult = SYDAFEN.Common.Processor.Validation.Rule.Core.RuleResult;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Site
{
    public class SmallTreePartialPlotReasonRequired : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var result = new RuleResult();
            var plotMeasurement = (PlotMeasurement)instance;

            if (plotMeasurement.MeasurementType == PlotMeasurementType.SLTT && !plotMeasurement.MeasurementStatus.IsNullOrEmpty() && plotMeasurement.MeasurementStatus != "NOC")
            {
                if (plotMeasurement.PartialPlotReason == null)
                {
                    // Returned strings become the RuleResult through an implicit conversion. A
                    // measurement that passes every check gets the empty result built at the
                    // start.
                    return "Partial Plot Reason is missing.";
                }

                if (plotMeasurement.PartialPlotReason != null)
                {
                    if (plotMeasurement.PartialPlotReason == "NORM" && (plotMeasurement.PlotSegment == "HALF" || plotMeasurement.PlotSegment == "QTR"))
                    {
                        // Example: reason NORM with segment QTR yields "QTR plot cannot have NORM
                        // Partial Plot Reason."
                        return plotMeasurement.PlotSegment + " plot cannot have NORM Partial Plot Reason.";
                    }

                    if (plotMeasurement.PartialPlotReason == "SPLIT" && plotMeasurement.PlotSegment == "FULL")
                    {
                        return "FULL plot requires NORM Partial Plot Reason.";
                    }
                }
            }

            return result;
        }
    }
}
