/*
 * Compares a soil feature assessment's pit depth with the deepest depth among its soil
 * descriptions, and flags the assessment when the two differ.
 */
using System.Linq;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Ecology
{
    public class SoilPitDepthVsTotalSoilDepth : InstanceRule
    {
        #region IRule

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var soilFeatureAssessment = (SoilFeatureAssessment) instance;

            // Max over nullable depths skips nulls and gives null when no description has a depth.
            var deepestHorizonDepth = soilFeatureAssessment.SoilDescriptions.Max(s => s.Depth);
            var soilPitDepth = soilFeatureAssessment.PitDepth;

            // With no pit depth the check passes. With pit depth 80, a deepest depth of 80 passes,
            // while 75 or no depth fails.
            return soilPitDepth.HasValue
                ? deepestHorizonDepth.HasValue && deepestHorizonDepth.Value == soilPitDepth.Value ? (string) null : "Deepest Horizon Depth not equal Pit Depth."
                : null;
        }

        #endregion
    }
}
