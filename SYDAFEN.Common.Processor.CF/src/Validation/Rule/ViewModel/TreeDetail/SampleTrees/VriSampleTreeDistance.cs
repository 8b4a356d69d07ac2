/*
 * Flags a site tree, other than an extra tree, whose stem map distance exceeds 5.64.
 */
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.SampleTrees
{
   public class VriSampleTreeDistance: InstanceRule
   {
      public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
      {
         var tree = (TreeDetailVm)instance;
         // The comparison is strict, so 5.64 passes and 5.65 is flagged; a missing distance
         // passes.
         return (tree.IsSiteTree && !tree.IsAExtraTree && tree.Distance.HasValue && tree.Distance > 5.64f)
                   ? string.Format("Sample Tree stem map distance exceeds {0}m.", 5.64f) : null;
      }
   }
}
