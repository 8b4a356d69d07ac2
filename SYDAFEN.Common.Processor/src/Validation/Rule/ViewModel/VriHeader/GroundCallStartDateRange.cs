/*
 * Property rule that checks a start date's year against the current UTC year, allowing the current
 * year and the three before it.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Reflection;
using System;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.VriHeader
{
    public class GroundCallStartDateRange : PropertyRule
    {
        public override RuleResult Validate(ValidationData data, object instance, object value)
        {
            var date = (DateTime?) value;

            // Only years are compared: with current year Y, a year of Y+1 fails as future, Y-4
            // fails as too old, and Y-3 passes.
            var now = DateTime.UtcNow;

            // A null date passes here; a missing date is reported by BR138.1.
            return !date.HasValue ? null
                : (now.Year < date.Value.Year)
                ? "The start date is incorrect (year is in the future)."
                : ((now.Year - 3) > date.Value.Year)
                    ? "The start date is incorrect (year is more than 3 years ago)."
                    : null;
        }
    }
}
