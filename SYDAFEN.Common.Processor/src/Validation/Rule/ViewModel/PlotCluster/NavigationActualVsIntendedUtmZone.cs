/*
 * Checks that the integrated plot center UTM zone equals the previous IPC zone. A mismatch is
 * reported only when both zones are present; a missing zone on either side passes.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster
{
    public class NavigationActualVsIntendedUtmZone : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            string message = null;

            var svm = instance as SiteNavigationVm;

            if (svm.IntegratedPlotCenterLocationUtmZone != null && svm.PreviousIpcLocationUtmZone != null)
            {
                // Zones 11 and 12 give the message, while 11 and 11 give none.
                message = svm.IntegratedPlotCenterLocationUtmZone.Value == svm.PreviousIpcLocationUtmZone.Value ? null : "Actual vs Intended UTM Zone doesn't match.";
            }

            return message;
        }
    }
}
