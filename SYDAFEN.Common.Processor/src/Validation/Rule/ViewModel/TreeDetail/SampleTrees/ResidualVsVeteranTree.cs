/*
 * Requires veteran trees to be residual: a tree whose veteran flag reports true fails when
 * IsResidual is false, while a residual tree that is not a veteran passes.
 */
namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.SampleTrees
{
    using SYDAFEN.Common.Domain.Validation;
    using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
    using SYDAFEN.Common.Processor.Validation.Rule.Core;
    using SYDAFEN.Common.Utility.Extensions;
    using SYDAFEN.Common.Utility.Tracking;

    public class ResidualVsVeteranTree : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var treeDetail = (TreeDetailVm)instance;

            return treeDetail.IsVeteran.IsTrue() && !treeDetail.IsResidual ? "Sample Type V must be a Residual." : null;
        }
    }
}
