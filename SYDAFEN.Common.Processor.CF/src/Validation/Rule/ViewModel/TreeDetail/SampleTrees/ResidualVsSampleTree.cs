/*
 * Rejects a tree detail that is marked residual while it is also flagged as a leading species,
 * second species or other sample tree. It returns the message in that case and null otherwise.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.SampleTrees
{
    public class ResidualVsSampleTree : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var treeDetail = (TreeDetailVm) instance;

            // IsResidual is tested directly as a bool, while each of the three sample-tree flags
            // is read through IsTrue().
            var errorMessage = treeDetail.IsResidual
                && (treeDetail.IsLeadingSpeciesTree.IsTrue() || treeDetail.IsSecondSpeciesTree.IsTrue() ||
                    treeDetail.IsOtherTree.IsTrue())
                ? "L, S and O Sample Trees cannot be Residual."
                : null;

            return errorMessage;
        }
    }
}
