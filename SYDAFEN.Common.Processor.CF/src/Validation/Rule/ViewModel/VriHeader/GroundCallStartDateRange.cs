/*
 * Checks a nullable start date by year alone against the current UTC year; a null date passes.
 */
using SYDAFEN.Common.Domain.Validation;
using System;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.VriHeader
{
    public class GroundCallStartDateRange : Core.PropertyRule
    {
        public override Core.RuleResult Validate(
            ValidationData data, object instance, object value)
        {
            var visitDate = (DateTime?) value;
            var diffTime = DateTime.UtcNow;
            // If the current UTC year is Y, years Y-3 through Y pass, Y+1 reports a future year,
            // and Y-4 reports being more than 3 years ago.
            string message = !visitDate.HasValue ? null :
                diffTime.Year < visitDate.Value.Year ? "The start date is incorrect (year is in the future)." :
                (diffTime.Year - 3) > visitDate.Value.Year ? "The start date is incorrect (year is more than 3 years ago)." : null;

            return message; 
        }
    }
}
