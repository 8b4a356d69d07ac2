/*
 * Reports a VRI header whose end date falls on an earlier calendar day than its start date. The
 * message is only changed when both dates are present.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.VriHeader
{
    public class EndDateVsStartDate : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
	        var vm = (VriHeaderVm) instance;
			var message = string.Empty;

	        if (vm.StartDate != null)
	        {
		        if (vm.EndDate != null)
		        {
			        // Comparing .Date drops the time of day. For example, a start at 10:00 and an
			        // end at 08:00 on the same day pass.
			        message = vm.EndDate.Value.Date < vm.StartDate.Value.Date 
							? "End Date earlier than Start Date" 
							: null;
		        }
	        }

			return message;
        }
    }
}
