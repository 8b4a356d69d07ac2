/*
 * Rejects residual trees that are also flagged as leading, second or other species sample trees;
 * any one of the three flags reporting true is enough, and non-residual trees pass.
 */
namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.SampleTrees
{
    using SYDAFEN.Common.Domain.Validation;
    using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
    using SYDAFEN.Common.Processor.Validation.Rule.Core;
    using SYDAFEN.Common.Utility.Extensions;
    using SYDAFEN.Common.Utility.Tracking;

    public class ResidualVsSampleTree : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var treeDetail = (TreeDetailVm)instance;

            return treeDetail.IsResidual && (treeDetail.IsLeadingSpeciesTree.IsTrue() || treeDetail.IsSecondSpeciesTree.IsTrue() || treeDetail.IsOtherTree.IsTrue()) ?
                "L, S and O Sample Trees cannot be Residual." : null;
        }
    }
}
