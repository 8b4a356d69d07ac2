/*
 * Flags a site navigation whose integrated plot center UTM easting differs by more than 250 from
 * the previous IPC easting. If either value is missing, the check is skipped.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;
using System;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster
{
    public class NavigationActualVsIntendedEasting : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            string result = null;
            SiteNavigationVm navigation = instance as SiteNavigationVm;

            if (navigation.IntegratedPlotCenterLocationUtmEasting != null
                && navigation.PreviousIpcLocationUtmEasting != null)
            {
                // For example, 500100 against 500400 differs by 300 and fails; a difference of
                // exactly 250 passes.
                result = Math.Abs(navigation.IntegratedPlotCenterLocationUtmEasting.Value - navigation.PreviousIpcLocationUtmEasting.Value) > 250 
                    ? "Actual vs Intended IPC Easting > 250m." 
                    : null;
            }

            return result;
        }
    }
}
