/*
 * Flags any tree numbered 80 to 99 inclusive that has no azimuth. For example, tree 85 with a null
 * azimuth gets the message, while trees 79 and 100 never do.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.GroundCall
{
	public class Number90SMustHaveAzimuth : InstanceRule
	{
		#region Public Override Methods

		public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
		{
			var vm = (TreeDetailVm) instance;
			return vm.Number >= 80 && vm.Number <= 99 && vm.Azimuth == null ? $"Trees 80 to 99 must have an azimuth." : null;
		}

		#endregion
	}
}
