/*
 * Flags a top height tree whose stem map distance is over 5.64.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.SampleTrees
{
	public class TopHeightTreeDistance : InstanceRule
	{
		public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
		{
			var treeDetailViewModel = (TreeDetailVm)instance;

			// A distance of exactly 5.64 passes. A null distance makes the comparison false, so no
			// message is given.
			return treeDetailViewModel.IsATopHeightTree && treeDetailViewModel.Distance > 5.64f ? string.Format("Stem Map must be <= {0} for a (T) top height tree.", 5.64f) : null;
		}
	}
}
