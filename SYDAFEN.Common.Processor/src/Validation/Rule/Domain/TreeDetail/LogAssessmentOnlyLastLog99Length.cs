/*
 * Flags any log assessment row other than the last that has a length of 99. The result always
 * carries the instance, with a null message otherwise.
 */
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.TreeDetail
{
    public class LogAssessmentOnlyLastLog99Length : ListRule
    {
        public override RuleResult Validate(ValidationData validation, IEnumerable<ISelfTracking> enumerable, ISelfTracking instance)
        {
            var rowData = (LogAssessment)instance;

            var result = new RuleResult
            {
                Message = rowData.Length == 99 && !rowData.IsLastLog ? "Only last log can have 99 length." : null,
                Instance = instance
            };

            return result;
        }
    }
}
