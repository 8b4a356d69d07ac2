/*
 * Requires Height to Live Crown on trees whose stance is "L S" and forbids it on every other
 * stance, skipping the check entirely for measurement anomaly "P".
 */
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
  public class HtToLcRequiredForLiveStanding : InstanceRule
  {
    public override RuleResult Validate(SYDAFEN.Common.Domain.Validation.ValidationData validation, ISelfTracking instance)
    {
      var td = (TreeDetailVm)instance;
      string message = null;
      if (td.MeasurementAnomaly == "P")
      {
        return null;
      }

      if (td.TreeExtantStance == "L S")
      {
        message = (td.HeightToLiveCrown == null) ? "L S Tree missing Height to Live Crown." : null;
      }
      else
      {
        // The stance is interpolated into the message, so stance "D S" with a value gives "D S
        // Tree cannot have Height to Live Crown."
        message = (td.HeightToLiveCrown != null) ? $"{td.TreeExtantStance} Tree cannot have Height to Live Crown." : null;
      }
      return message;
    }
  }
}
