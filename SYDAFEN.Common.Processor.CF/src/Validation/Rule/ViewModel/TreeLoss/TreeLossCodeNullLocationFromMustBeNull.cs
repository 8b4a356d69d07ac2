/*
 * Rejects a tree loss entry that has no code but has a LocationFrom value.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Mobile.Utility.StringExtensions;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeLoss
{
	public class TreeLossCodeNullLocationFromMustBeNull : InstanceRule
	{
		#region Public Override Methods

		public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
		{
			var lossVM = (TreeLossIndicatorVm) instance;

			// Fails only for a null or empty code together with a LocationFrom that EqualsZero
			// does not treat as zero. A zero LocationFrom is accepted like null.
			return lossVM.Code.IsNullOrEmpty() && lossVM.LocationFrom != null && !lossVM.LocationFrom.Value.EqualsZero() ? "The location From cannot be entered when code not entered." : null;
		}

		#endregion
	}
}
