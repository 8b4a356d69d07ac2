/*
 * Flags a tree detail whose total height is null or zero; any other height, negative included,
 * passes with no result.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail;

public class HeightNotCollectedForTree : InstanceRule
{
    public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
    {
        var treeDetailVm = (TreeDetailVm) instance;
        // The string becomes the rule's failing RuleResult through a conversion from string, and
        // null means the rule passes.
        return treeDetailVm.TotalHeight == null || treeDetailVm.TotalHeight == 0
            ? "Tree Length is missing."
            : null;
    }
}
