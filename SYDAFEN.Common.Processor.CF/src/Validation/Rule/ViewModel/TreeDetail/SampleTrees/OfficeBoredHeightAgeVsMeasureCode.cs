/*
 * Flags a site tree that has a microscope (office) age while its age measure code is WHO or NOC;
 * every other tree passes.
 */
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Domain.Validation;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.SampleTrees
{
	public class OfficeBoredHeightAgeVsMeasureCode : InstanceRule
	{
		public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
		{
			var vm = (TreeDetailVm) instance;
			string message = null;

			if (vm.IsSiteTree)
			{
				if (vm.MicroscopeAge != null)
				{
					// The message is set only for WHO or NOC, and the string is returned as a
					// RuleResult.
					message = vm.AgeMeasure == "WHO" || vm.AgeMeasure == "NOC"
						? "Office Age must be empty for WHO/NOC."
						: null;
				}
			}

			return message;
			
		}
	}
}
