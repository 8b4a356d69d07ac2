/*
 * Range-checks a tree's azimuth with an AzimuthRange named "Azimuth". Dead fallen ("D F") trees
 * are checked only for site purpose G or S on a TD-category plot measurement, and that result is
 * returned as is. Other trees are checked when measured as TM or when an azimuth is entered, and
 * any message gets an "Azimuth " prefix.
 */
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Range;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
  public class ValidAzimuthRequiredForTree : InstanceRule
  {
    private readonly IGlobal _global;
    private readonly AzimuthRange _check = new AzimuthRange("Azimuth");

    public ValidAzimuthRequiredForTree(IGlobal g)
    {
      _global = g;
    }

    public override RuleResult Validate(SYDAFEN.Common.Domain.Validation.ValidationData validation, ISelfTracking instance)
    {
      var td = (TreeDetailVm)instance;
      if (td.TreeExtantStance == "D F")
      {
        return ((_global.SiteVisit.SitePurpose == SitePurpose.G)
          || (_global.SiteVisit.SitePurpose == SitePurpose.S))
          && (_global.PlotMeasurement(td.PlotMeasurementId).Category == PlotCategory.TD)
        ? _check.Validate(validation, td, td.Azimuth) : null;
      }
      var result = ((td.PlotMeasurementType == PlotMeasurementType.TM) || (td.Azimuth != null))
        ? _check.Validate(validation, td, td.Azimuth) : null;
      // A null result, or a result without a message, means the azimuth passed.
      return (result == null || result.Message == null) ? null : "Azimuth " + result.Message;
    }
  }
}
