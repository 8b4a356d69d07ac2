/*
 * Requires at least one crew responsibility other than HELPER1 and HELPER2. Unlike the
 * string-returning rules, it always builds a full RuleResult, carrying the instance and the crew
 * responsibility property resolved from VriHeaderVmViewMetadata, even when the message is null.
 */
using System.Linq;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.VriHeader
{
    public class OneCrewMemberNotHelper : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var vriHeader = (VriHeaderVm)instance;
            // An empty responsibility list makes Any false, so it yields the message.
            var hasOneNotHelper = vriHeader.CrewMemberResponsibilities.Any(cmr => cmr.Responsibility != @"HELPER1" && cmr.Responsibility != @"HELPER2");
            var message = hasOneNotHelper ? null : "Non Helper crew member is required.";
            var result = new RuleResult
            {
                Message = message,
                Instance = vriHeader,
                Properties = new[] { Injector.Resolve<VriHeaderVmViewMetadata>().CrewMemberTreeResponsibility.Property }
            };
            return result;
        }
    }  
}
