/*
 * Flags a navigation record whose integrated plot center easting lies more than 250 m from the
 * previous IPC easting. If either value is missing, the rule returns no message.
 */
using System;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster
{
    public class NavigationActualVsIntendedEasting : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            string message = null;

            var svm = instance as SiteNavigationVm;

            if (svm.IntegratedPlotCenterLocationUtmEasting != null && svm.PreviousIpcLocationUtmEasting != null)
            {
                // The limit is strict: 500100 against 500350 differs by exactly 250 and passes,
                // while 500100 against 500400 fails.
                message = Math.Abs(svm.IntegratedPlotCenterLocationUtmEasting.Value - svm.PreviousIpcLocationUtmEasting.Value) > 250 ? "Actual vs Intended IPC Easting > 250m." : null;
            }

            return message;
        }
    }
}
