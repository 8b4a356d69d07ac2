/*
 * Instance rule for a soil feature assessment. It passes when the pit depth is unset or equals the
 * deepest depth among its soil descriptions, and otherwise returns a mismatch message.
 */
using System.Linq;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Ecology
{
  public class SoilPitDepthVsTotalSoilDepth : InstanceRule
  {
    public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
    {
      var soilFeatureAssessment = (SoilFeatureAssessment)instance;
      var max = soilFeatureAssessment.SoilDescriptions.Max(s => s.Depth);
      // Pit depth 40 with description depths 10, 25 and 40 passes. Pit depth 40 with a deepest
      // depth of 35, or with a null maximum, fails.
      return (soilFeatureAssessment.PitDepth == null || (max != null && max == soilFeatureAssessment.PitDepth.Value))
        ? null
        : "Deepest Horizon Depth not equal Pit Depth.";
    }
  }
}
