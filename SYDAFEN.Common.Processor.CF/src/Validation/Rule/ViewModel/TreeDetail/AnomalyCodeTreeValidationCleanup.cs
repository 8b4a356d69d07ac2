/*
 * Clears earlier non-fatal validation results for a tree whose measurement anomaly code is a key
 * in Validator.TreeModeAllowedBvrs. It reports each removal through IValidationChange. It always
 * returns null and works only by changing the shared IGlobal.ValidationResults collection.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using System.Collections.Generic;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using System.Linq;
using SYDAFEN.Common.Processor.Validation.Event.ValidationChange;
using SYDAFEN.Common.Processor.Validation.Core;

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

        public override RuleResult Validate(ValidationData validation, IEnumerable<ISelfTracking> enumerable, ISelfTracking instance)
        {
            var treeDetailVm = (TreeDetailVm)instance;
            // Only the presence of the anomaly code as a key matters here, and the dictionary's
            // values are not read.
            if (treeDetailVm.MeasurementAnomaly != null && Validator.TreeModeAllowedBvrs.ContainsKey(treeDetailVm.MeasurementAnomaly))
            {
                // ToList snapshots the matches so that removing them from ValidationResults in the
                // loop does not alter the sequence being enumerated. Results for this tree's Id of
                // type Fatal are left in place.
                var triggeredResults = _global.ValidationResults.Where(v => v.InstanceId == treeDetailVm.Id && v.ErrorType != ErrorType.Fatal).ToList();
                triggeredResults.ForEach(v =>
                {
                    _global.ValidationResults.Remove(v);
                    // Listeners are told once for each removed result, immediately after its
                    // removal.
                    _validationChange.Removed(v);
                });
            }
            return null;
        }
    }
}
