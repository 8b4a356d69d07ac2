/*
 * Checks a tree's extant stance, and only when its measurement anomaly is empty or a substring of
 * "PFZ". A blank stance gives "missing", a stance outside the four allowed codes gives "invalid",
 * and null means nothing is reported.
 */
using         SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using         SYDAFEN.Common.Domain.Validation;
using         SYDAFEN.Common.Utility.Tracking;
using         SYDAFEN.Common.Processor.Validation.Rule.Core;
using         SYDAFEN.Common.Utility.Extensions;
namespace
               SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail {
    public class TreeExtantStanceValid : InstanceRule {
        public override RuleResult Validate(ValidationData validation,ISelfTracking instance) {
            var tree = instance as TreeDetailVm;
            // The string Contains test is a substring match, so anomalies such as "F", "PF" or
            // "FZ" also lead into the stance check.
            if (tree.MeasurementAnomaly==null || 
                 tree.MeasurementAnomaly == string.Empty || 
                "PFZ".Contains(tree.MeasurementAnomaly)) //Is_dropped[!PFZ]
            {  
                 if (tree.TreeExtantStance == null ||  tree.TreeExtantStance.Trim().IsNullOrEmpty()) {
                    return "Extant Stance is missing.";
                }
                // The comparison is exact and case-sensitive against "L S", "L F", "D S" and "D
                // F", and the value is not trimmed, so " L S" is reported invalid.
                return  System.Array.IndexOf("L S,L F,D S,D F".Split(','), tree.TreeExtantStance) < 0 ? "Extant Stance is invalid." : null;
            }
            return null;
        }
    }
}
