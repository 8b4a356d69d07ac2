/*
 * Checks a single log assessment and flags the last log when it has a length other than 99.
 */
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Domain.Data;
using System.Collections.Generic;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.TreeDetail
{
    public class LogAssessmentLastLogNot99 : ListRule
    {
        #region Public Methods and Operators

        public override RuleResult Validate(
          ValidationData validation, 
          IEnumerable<ISelfTracking> enumerable, 
          ISelfTracking instance)
        {
            var log = (LogAssessment)instance;

            // A result with the instance attached is always returned. Message is null unless the
            // log is last and Length is set and not 99; e.g. length 85 flags, while 99 or null
            // does not.
            return new RuleResult
            {
                Message = log.IsLastLog && (log.Length != null && log.Length != 99) ? "Last Log is not 99 length." : null,
                Instance = instance
            };
        }

        #endregion
    }
}
