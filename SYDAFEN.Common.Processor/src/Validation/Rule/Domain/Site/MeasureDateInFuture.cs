/*
 * Rejects a measurement date later than today. The comparison uses date parts only, so any time on
 * the current day is accepted.
 */
using System;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Site
{
    class MeasureDateInFuture : PropertyRule
    {
        public override RuleResult Validate(ValidationData data, object instance, object property)
        {
            // The direct cast throws unless the instance implements IMeasurementDate.
            var measurementDate = (IMeasurementDate)instance;
            string result = null;
            // A missing date passes; this rule only judges dates that are present.
            if (measurementDate.MeasurementDate.HasValue)
            {
                // DateTime.Today is the local date, so a date of tomorrow at 00:01 fails, while
                // today at 23:59 passes.
                if (measurementDate.MeasurementDate.Value.Date > DateTime.Today)
                {
                    result = ("Date cannot be in the future.");
                }
            }
            return result;
        }
    }
}
