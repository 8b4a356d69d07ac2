/*
 * Warns when a tree whose IsATopHeightTree is true has a Distance greater than 5.64. A null
 * distance makes the comparison false, so the tree passes.
 */
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.SampleTrees
{
    public class TopHeightTreeDistance : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            TreeDetailVm tree = (TreeDetailVm)instance;
            RuleResult ret = null;

            // The test is strict, so a distance of exactly 5.64 passes.
            if (tree.IsATopHeightTree && tree.Distance > 5.64f)
            {
                ret=$"Stem Map must be <= {5.64f} for a (T) top height tree.";
            }

            return ret;
        }
    }
}
