/*
 * Flags repeated codes in a tree's set of loss indicators. Indicators are grouped by code: the
 * first of each group gets a message-less result, and each later one gets a repeat message with
 * the validation's properties. So codes BTP, BTP, SNG flag only the second BTP, and an empty set
 * gives an empty list.
 */
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeLoss
{
  public class PspLossIndicatorUnique : InstanceRule
  {
    public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
    {
      var ruleResults = new List<RuleResult>();
      var indicators = instance as IEnumerable<TreeLossIndicatorVm>;
      if (indicators.Any())
      {
        indicators.GroupBy(li => li.Code).ForEach(group =>
        {
          ruleResults.Add(new RuleResult { Instance = group.First()});
          group.Skip(1).ForEach(g => ruleResults.Add(new RuleResult { Instance = g, Message = string.Format("Loss Indicator {0} is repeated.", g.Code), Properties = validation.Properties }));
        });
      }
      return ruleResults;
    }
  }
}
