/*
 * When a tree's measurement anomaly code is a key of Validator.TreeModeAllowedBvrs, this rule
 * strips that tree's earlier findings, other than Required errors, from the shared validation
 * results. It reports each removal to the validation-change channel. The rule itself never raises
 * a finding, since it always returns null.
 */
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Event.ValidationChange;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
  public class AnomalyCodeTreeValidationCleanup : ListRule
  {
    private readonly IGlobal _global;
    private readonly IValidationChange _validationChange;

    public AnomalyCodeTreeValidationCleanup(IGlobal global, IValidationChange validationChange)
    {
      _global = global;
      _validationChange = validationChange;
    }

    public override RuleResult Validate(Domain.Validation.ValidationData validation, IEnumerable<ISelfTracking> enumerable, ISelfTracking instance)
    {
      var tree = (TreeDetailVm)instance;

      if (tree.MeasurementAnomaly != null && Validator.TreeModeAllowedBvrs.ContainsKey(tree.MeasurementAnomaly))
      {
        // ToList takes a snapshot first, so removing entries from ValidationResults does not
        // change the sequence being walked.
        _global.ValidationResults
          .Where(v => v.InstanceId == tree.Id)
          .Where(v => v.ErrorType != ErrorType.Required)
          .ToList()
          .ForEach(v =>
          {
            _global.ValidationResults.Remove(v);
            // Listeners learn of each removal right after it leaves the shared list.
            _validationChange.Removed(v);
          });
      }
      return null;
    }
  }
}
