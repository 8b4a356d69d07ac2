/*
 * Rejects trees flagged as leading, second or other species sample trees whose distance from plot
 * centre is beyond 11.28 m.
 */
namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.SampleTrees
{
    using SYDAFEN.Common.Domain.Validation;
    using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
    using SYDAFEN.Common.Processor.Validation.Rule.Core;
    using SYDAFEN.Common.Utility.Extensions;
    using SYDAFEN.Common.Utility.Tracking;

    public class LsoWithin1128Radius : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var treeDetail = (TreeDetailVm)instance;

            // The test is strict, so 11.28 passes and 11.29 fails; a null distance, or a tree with
            // none of the three flags true, passes.
            if (treeDetail.Distance != null &&
                (treeDetail.Distance > 11.28 &&
                (treeDetail.IsLeadingSpeciesTree.IsTrue() || treeDetail.IsSecondSpeciesTree.IsTrue() || treeDetail.IsOtherTree.IsTrue())))
            {
                return "L,S,O sample tree must be within 11.28m.";
            }

            return null;
        }
    }
}
