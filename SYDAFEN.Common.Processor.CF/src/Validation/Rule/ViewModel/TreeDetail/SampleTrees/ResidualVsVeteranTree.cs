/*
 * A validation rule on one tree detail that fails with a message when the tree is veteran but not
 * residual; returning null means the rule passes.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.SampleTrees
{
    public class ResidualVsVeteranTree : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            // Throws InvalidCastException for any other instance type.
            var td = (TreeDetailVm)instance;
            // A tree whose IsVeteran is null or false always passes.
            return td.IsVeteran.IsTrue() && !td.IsResidual ? "Sample Type V must be a Residual." : null;
        }
    }
}
