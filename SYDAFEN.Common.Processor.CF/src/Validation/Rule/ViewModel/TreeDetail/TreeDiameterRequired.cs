/*
 * Requires a diameter for any numbered tree, except trees with anomaly "P", or with anomaly "F"
 * and a known height under 1.3.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
	public class TreeDiameterRequired : InstanceRule
	{
		public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
		{
			var trees = (TreeDetailVm)instance;

			// An "F" tree with a null height is still checked. An "F" tree with height 1.0 is
			// skipped.
			if( trees.MeasurementAnomaly == "P" ||
				(trees.MeasurementAnomaly == "F" &&
				trees.TotalHeight != null && trees.TotalHeight < 1.3))
			{
				return null;
			}
			else
			{
				// Unnumbered trees are never reported, even without a diameter.
				return trees.Number != null && trees.Diameter == null ? "Tree Diameter is missing." : null;
			}

		}
	}
}
