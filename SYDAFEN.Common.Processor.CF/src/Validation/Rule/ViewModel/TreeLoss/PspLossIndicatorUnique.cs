/*
 * Checks a set of loss indicators for repeated codes and returns one result per indicator: the
 * first indicator of each code carries no message, and each later one is reported as repeated
 * against the validated properties.
 */
namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeLoss
{
	using System.Collections.Generic;
	using System.Linq;
	using Core;
	using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
	using SYDAFEN.Common.Domain.Validation;
	using Utility.Extensions;
	using Utility.Tracking;

	public class PspLossIndicatorUnique : InstanceRule
	{
		public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
		{
			var ruleResults = new List<RuleResult>();

			var lossIndicators = instance as IEnumerable<TreeLossIndicatorVm>;

			if (lossIndicators.Any())
			{
				lossIndicators.GroupBy(li => li.Code).ForEach(group =>
				{
					ruleResults.Add(new RuleResult { Instance = group.First() });
					// For codes A, B, A the results are the first A with no message, the second A
					// with a repeated message, then B with no message.
					group.Skip(1).ForEach(g => ruleResults.Add(new RuleResult { Instance = g, Message = string.Format("Loss Indicator {0} is repeated.",g.Code), Properties = validation.Properties}));
				});
			}

			return ruleResults;
		}
	}
}
