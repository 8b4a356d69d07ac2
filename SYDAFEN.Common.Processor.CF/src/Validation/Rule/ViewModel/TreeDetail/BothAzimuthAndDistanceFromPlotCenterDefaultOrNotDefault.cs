/*
 * Instance rule for tree details measured by perpendicular distance. It requires azimuth and
 * distance to be entered together or left out together.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
  public class BothAzimuthAndDistanceFromPlotCenterDefaultOrNotDefault : InstanceRule
  {
    public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
    {
      var treeDetail = (TreeDetailVm)instance;

      // Under PerpendicularDistance, azimuth 90 with a distance that IsNullOrZero reports fails,
      // and so does a distance of 3.2 with no azimuth. Any other measurement type always passes.
      return (treeDetail.PlotMeasurementType == MeasurementType.PerpendicularDistance
              && ((treeDetail.Azimuth != null && treeDetail.Distance.IsNullOrZero()) ||
                  (treeDetail.Distance != null) != (treeDetail.Azimuth != null)))
        ? "Both or neither azimuth and distance must be entered."
        : null;
    }
  }
}
