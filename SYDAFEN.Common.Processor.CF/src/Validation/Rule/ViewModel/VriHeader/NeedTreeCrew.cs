/*
 * Requires at least one crew member responsibility on the VRI header to equal TREE RESP exactly.
 * The header and the CrewMemberTreeResponsibility property are attached to the returned result.
 */
using System.Linq;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.VriHeader
{
    public class NeedTreeCrew : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, Utility.Tracking.ISelfTracking instance)
        {
            var vriHeader = (VriHeaderVm) instance;

            // An empty responsibility list also yields the message.
            var msg = vriHeader.CrewMemberResponsibilities
                    .Any(cmr => cmr.Responsibility == "TREE RESP")
                ? null : "Tree Crew Leader is missing.";

            var result = new RuleResult
            {
                Message = msg,
                Instance = vriHeader,
                Properties = new[] { Injector.Resolve<VriHeaderVmViewMetadata>().CrewMemberTreeResponsibility.Property }
            };

            return result;
        }
    }
}
