/*
 * Flags a log assessment of length 99 that is not marked as the last log. The list argument is not
 * used, and the result always carries the instance, with a null message when the rule passes.
 */
#region
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;
#endregion

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.TreeDetail
{
	//BR121.5
	public class LogAssessmentOnlyLastLog99Length : ListRule
	{
		public override RuleResult Validate(ValidationData validation, IEnumerable<ISelfTracking> enumerable, ISelfTracking instance)
		{
			var logAssessment = (LogAssessment)instance;
			return new RuleResult
			{
				Message = logAssessment.Length.HasValue && logAssessment.Length == 99 && !logAssessment.IsLastLog ? "Only last log can have 99 length." : null,
				Instance = instance
			};
		}
	}
}
