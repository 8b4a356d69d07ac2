/*
 * Checks that the log lengths recorded for a tree do not add up to more than its total height
 * after RoundUp. Trees with no height, or with at most one log assessment, are skipped.
 */
using System.Linq;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
	public class LogAssessmentLengthSumValid : InstanceRule
	{
		private readonly IGlobal _global;

		public LogAssessmentLengthSumValid(IGlobal global)
		{
			_global = global;
		}

		public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
		{
			var treeVm = (TreeDetailVm) instance;
			if (!treeVm.TotalHeight.HasValue || treeVm.LogAssessments.Count <= 1)
			{
				return null;
			}

			string result = null;
			// Lengths of 99 and missing lengths are left out of the sum. For lengths 10, 99 and 12
			// the sum is 22, which is then compared with the rounded height.
			var sum = treeVm.LogAssessments.Where(la => la.Length.HasValue && la.Length != 99).Sum(la => la.Length);
			result = sum > treeVm.TotalHeight.RoundUp() ? "Sum log lengths exceed tree height." : null;


			return result;
		}
	}
}
