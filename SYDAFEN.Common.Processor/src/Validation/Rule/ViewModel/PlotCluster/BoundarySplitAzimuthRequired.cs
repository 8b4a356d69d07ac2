/*
 * Requires a boundary/split azimuth on plot clusters whose partial plot reason is SPLIT or
 * BOUNDARY. Other reasons, including none, pass.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster
{
    public class BoundarySplitAzimuthRequired : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var pc = (PlotClusterVm)instance;

            string message;

            // Codes are compared exactly, so a lower-case "split" does not trigger the check.
            if ((pc.PartialPlotReason == "SPLIT" || pc.PartialPlotReason == "BOUNDARY") && pc.AzimuthBoundarySplit == null)
            {
                message = "Boundary or Split plot must have a boundary/split plot azimuth.";
            }
            else
            {
                message = null;
            }

            return message;
        }
    }
}
