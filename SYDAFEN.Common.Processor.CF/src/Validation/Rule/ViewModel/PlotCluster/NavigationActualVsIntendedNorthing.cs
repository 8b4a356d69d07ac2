/*
 * Instance rule for site navigation. It reports when the integrated plot center UTM northing and
 * the previous IPC northing differ by more than 250 m. If either value is missing, no message is
 * produced.
 */
using System;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster
{
  public class NavigationActualVsIntendedNorthing : Core.InstanceRule
  {
    public override Core.RuleResult Validate(ValidationData validation, Utility.Tracking.ISelfTracking instance)
    {
      string message = null;
      var plot = instance as SiteNavigationVm;

      if (plot.IntegratedPlotCenterLocationUtmNorthing != null && plot.PreviousIpcLocationUtmNorthing != null)
      {
        // For 5000100 and 5000360 the gap is 260, so the rule flags it. A gap of exactly 250
        // passes.
        message = Math.Abs(plot.IntegratedPlotCenterLocationUtmNorthing.Value -
                               plot.PreviousIpcLocationUtmNorthing.Value) > 250f
                    ? "Actual vs Intended IPC Northing > 250m."
                    : null;
      }

      return message;
    }
  }
}
