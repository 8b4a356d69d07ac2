/*
 * Instance rule on a VriHeaderVm that fails when the end date falls on an earlier calendar day
 * than the start date.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Reflection;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.VriHeader
{
    public class EndDateVsStartDate : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var vriHeader = (VriHeaderVm)instance;

            // When either date is missing, this empty string is what gets returned.
            string message = string.Empty;

            if (vriHeader.StartDate.HasValue)
            {
                if (vriHeader.EndDate.HasValue)
                {
                    // .Date drops the time of day, so the same day with an earlier time passes.
                    message = vriHeader.EndDate.Value.Date < vriHeader.StartDate.Value.Date
                        ? "End Date earlier than Start Date"
                        : null;
                }
            }

            return message;
        }
    }
}
