/*
 * Checks that the summed log lengths of a tree detail do not exceed its total height, reporting a
 * single message when they do.
 */
using System.Linq;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail;

public class LogAssessmentLengthSumValid : InstanceRule
{
    private readonly IGlobal _global;

    public LogAssessmentLengthSumValid(IGlobal global)
    {
        _global = global;
    }

    public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
    {
        var tree = (TreeDetailVm) instance;
        // With no height, or with zero or one log assessment, the rule passes without summing
        // anything.
        if (tree.TotalHeight == null || tree.LogAssessments.Count <= 1)
        {
            return null;
        }

        // Null lengths and lengths equal to 99 are left out; e.g. lengths 5, 99 and 7 sum to 12.
        var logSum = tree.LogAssessments.Where(la => la.Length.HasValue && la.Length != 99).Sum(la => la.Length);
        // Only a sum strictly greater than the height after RoundUp fails.
        var treeHeight = tree.TotalHeight.RoundUp();

        return logSum > treeHeight ? "Sum log lengths exceed tree height." : null;
    }
}
