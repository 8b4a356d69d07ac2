/*
 * Keeps a plot's segment and partial plot reason consistent: NORM belongs only with a FULL plot,
 * and a FULL plot needs NORM. TD plots without a center tree plot in the site purpose, and NOC
 * plots, are not checked.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster
{
    public class PlotSegmentPartialPlotReasonConsistent : InstanceRule
    {
        private readonly IDataGlobal _dataGlobal;

        public PlotSegmentPartialPlotReasonConsistent(IDataGlobal dataGlobal)
        {
            _dataGlobal = dataGlobal;
        }

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var pc = (PlotClusterVm)instance;

            if (pc.Category == PlotCategory.TD && _dataGlobal.SitePurpose.HasCenterTreePlot() == false)
                return null;

            string message = null;

            if (pc.MeasurementStatus != "NOC")
            {
                // With NORM, only HALF and QTR are rejected, so any other segment, including null,
                // passes.
                if (pc.PartialPlotReason == "NORM")
                {
                    if (pc.PlotSegment == "HALF" || pc.PlotSegment == "QTR")
                    {
                        message = $"{pc.PlotSegment} plot cannot have NORM Partial Plot Reason."; // SL0013
                    }

                }
                else if (pc.PlotSegment == "FULL")
                {
                    // Any non-NORM reason, including null, is rejected on a FULL plot. For
                    // example, BOUNDARY with FULL gives this message.
                    message = "FULL plot requires NORM Partial Plot Reason."; // SL0012
                }
            }

            return message;
        }
    }
}
