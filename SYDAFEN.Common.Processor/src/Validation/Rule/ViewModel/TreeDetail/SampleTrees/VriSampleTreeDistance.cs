/*
 * Warns when a site tree that is not an extra tree has a stem map distance greater than 5.64. A
 * null distance, an extra tree or a tree that is not a site tree yields null, and exactly 5.64
 * passes.
 */
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.SampleTrees
{
    public class VriSampleTreeDistance : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            TreeDetailVm tree=(TreeDetailVm)instance;
            if (tree.IsSiteTree && !tree.IsAExtraTree && tree.Distance != null && tree.Distance > 5.64f)
                return $"Sample Tree stem map distance exceeds {5.64f}m.";
            return null;
        }
    }
}
