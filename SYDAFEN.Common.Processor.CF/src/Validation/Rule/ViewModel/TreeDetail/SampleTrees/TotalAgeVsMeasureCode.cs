/*
 * Checks a site tree's field age against its age measure code; trees that are not site trees
 * always pass.
 */
using System;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.SampleTrees
{
	public class TotalAgeVsMeasureCode : InstanceRule
	{
		#region Public Override Methods

		public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
		{
			var vm = (TreeDetailVm) instance;
			String result = null;

			if (vm.IsSiteTree)
			{
				if (vm.BoringAge != null)
				{
					// With a boring age present, only PRE and NOC fail.
					result = vm.AgeMeasure == "PRE" || vm.AgeMeasure == "NOC" ? "Field Age must be empty for PRE & NOC Measure Code." : null;
				}
				else if (!vm.AgeMeasure.IsNullOrEmpty())
				{
					// Contains here is a substring test on the list string, so for example ROT
					// reports the missing age.
					result = "PTH,NOP,ROT,CRC,OUT,WHO".Contains(vm.AgeMeasure) ? "Field Age is missing for Measure Code." : null;
				}
			}

			return result;
		}

		#endregion
	}
}
