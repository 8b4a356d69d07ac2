/*
 * Requires an enhanced tree to have a real first log assessment, and reports a failure against
 * LogAssessmentGrade0. A MeasurementAnomaly of "Z" skips the check, and null is returned when
 * nothing is wrong.
 */
namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
	using System.Linq;
	using Core;
	using SYDAFEN.Common.Domain.Enum;
	using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
	using SYDAFEN.Common.Domain.Validation;
	using Utility.Tracking;

	public class TreeNeedsLogAssessment : InstanceRule
	{
		public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
		{
			var tree = (TreeDetailVm)instance;

			if (tree.MeasurementAnomaly == "Z")
			{
				return null;
			}

      if (tree.IsEnhancedTree())
			{
				// An empty list fails, and so does a list whose first entry is a placeholder, even
				// when later entries are real.
				if (!tree.LogAssessments.Any() || tree.LogAssessments[0].IsPlaceHolder)
				{
					return new RuleResult
					{
						Message = "missing Log Assessments.", Instance = tree, Properties = new[] { "LogAssessmentGrade0" }
					};
				}
			}

			return null;
		}
	}
}
