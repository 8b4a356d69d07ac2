/*
 * Checks that a tree with measurement anomaly "D" lies at or beyond the radius of the subplot its
 * diameter belongs to, using the TM plot measurement; a returned message marks the failure and
 * null a pass.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
  public class AnomalyDvsDistance : InstanceRule
  {
    private readonly IDataGlobal _dataGlobal;
    private readonly IGlobal _global;

    public AnomalyDvsDistance(IDataGlobal dg, IGlobal g)
    {
      _dataGlobal = dg;
      _global = g;
    }
    public override RuleResult Validate(SYDAFEN.Common.Domain.Validation.ValidationData validation, ISelfTracking instance)
    {
      var vm = (TreeDetailVm) instance;

      if (vm.MeasurementAnomaly == "D" && vm.Diameter != null && vm.Distance != null)
      {
        var plot = _global.PlotMeasurement(PlotMeasurementType.TM);
        // Only circular plots are checked; a plot of any other shape passes.
        if (plot.PlotShape != "CI") return null;
        float SmallTreeRadiusFactor = _global.SiteVisit.SitePurpose.IsPsp() ? 4 : 9;
        // The cut-off is 4 on a PSP site and 9 otherwise. On a non-PSP site a diameter of 7 uses
        // the small-tree subplot radius, while a diameter of 12 uses the full plot radius.
        var subplotRadius = vm.Diameter < SmallTreeRadiusFactor ? plot.SmallTreeSubplotRadius : plot.PlotRadius;
        return vm.Distance < subplotRadius
          ? string.Format("Dropped tree must be beyond {0}m radius for the DBH", subplotRadius)
          : null;
      }
      return null;
    }
  }
}
