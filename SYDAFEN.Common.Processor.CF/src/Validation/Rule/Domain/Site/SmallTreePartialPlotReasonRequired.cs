/*
 * Checks the partial plot reason of a small-tree plot measurement whose status is set and not NOC.
 * A missing reason fails. NORM fails for a HALF or QTR segment, and SPLIT fails for a FULL
 * segment. Any other combination passes.
 */
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Domain.Data;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Site
{
    public class SmallTreePartialPlotReasonRequired : InstanceRule
    {

        #region Methods

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            RuleResult result = new RuleResult();
            PlotMeasurement measurement = (PlotMeasurement)instance;

            // A null or empty status, or NOC, skips every check below.
            if (measurement.MeasurementType == PlotMeasurementType.SmallTrees &&
                !measurement.MeasurementStatus.IsNullOrEmpty() &&
                measurement.MeasurementStatus != "NOC")
            {
                if (measurement.PartialPlotReason == null)
                {
                    return "Partial Plot Reason is missing.";
                }
                else if (measurement.PartialPlotReason != null)
                {
                    if (measurement.PartialPlotReason == "NORM")
                    {
                        // For example, NORM with a FULL segment passes, but NORM with HALF gives
                        // "HALF plot cannot have NORM Partial Plot Reason."
                        if (measurement.PlotSegment == "HALF" || measurement.PlotSegment == "QTR")
                        {
                            return measurement.PlotSegment + " plot cannot have NORM Partial Plot Reason.";
                        }
                    }

                    // SPLIT is rejected only for FULL, so SPLIT with HALF or QTR passes; reason
                    // codes other than NORM and SPLIT are not checked against the segment.
                    if (measurement.PartialPlotReason == "SPLIT")
                    {
                        if (measurement.PlotSegment == "FULL")
                        {
                            return "FULL plot requires NORM Partial Plot Reason.";
                        }
                    }
                }
            }

            // Reached on a pass or when the measurement is out of scope; the result carries no
            // message.
            return result;
        }

        #endregion
    }
}
