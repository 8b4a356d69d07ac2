/*
 * Two tree-detail rules that require a height or diameter source of M or E whenever TotalHeight or
 * Diameter is recorded. They check only when the validation call names at least one property.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
    public class HeightRequiresSource : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var tree = (TreeDetailVm)instance;
            // Returned unchanged when validation.Properties is null or empty, so this path returns
            // an empty string rather than null.
            var result = string.Empty;
            if (validation.Properties != null && validation.Properties.Count > 0)
            {
                // "ME".Contains is a substring test, so "M", "E", "ME" and an empty source all
                // pass; a height of 12 with a null source or "X" produces the message.
                result = tree.TotalHeight != null && (tree.HeightSource == null || !"ME".Contains(tree.HeightSource))
                             ? "Length requires Source M/E."
                             : null;
            }
            return result;
        }
    }

    public class DiameterRequiresSource : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var tree = (TreeDetailVm)instance;
            var result = string.Empty;
            if (validation.Properties != null && validation.Properties.Count > 0)
            {
                // The same substring test applies to DiameterSource; a recorded Diameter with a
                // null source fails, and a null Diameter passes whatever the source.
                result = tree.Diameter != null && (tree.DiameterSource == null || !"ME".Contains(tree.DiameterSource))
                             ? "DBH requires Source M/E."
                             : null;
            }
            return result;
        }
    }
}
