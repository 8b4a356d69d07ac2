/*
 * Keeps leading, second-species and other sample trees inside an 11.28 m radius. Trees with none
 * of those three flags set pass at any distance.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.SampleTrees
{
    public class LsoWithin1128Radius : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var tree = (TreeDetailVm) instance;

            // The limit is strict, so 11.28 passes and 11.3 fails when any of the flags is set.
            return tree.Distance > 11.28
                   && (tree.IsLeadingSpeciesTree.IsTrue()
                       || tree.IsSecondSpeciesTree.IsTrue()
                       || tree.IsOtherTree.IsTrue())
                ? "L,S,O sample tree must be within 11.28m."
                : null;
        }
    }
}
