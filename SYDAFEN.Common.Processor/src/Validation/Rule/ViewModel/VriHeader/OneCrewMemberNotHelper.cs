/*
 * Instance rule on a VriHeaderVm requiring at least one crew member whose responsibility is
 * neither HELPER1 nor HELPER2.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Reflection;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;
using System.Linq;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.VriHeader
{
    public class OneCrewMemberNotHelper : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var vriHeader = (VriHeaderVm)instance;

            // HELPER1 and HELPER2 alone fail, "TREE RESP" plus HELPER1 passes, and an empty list
            // fails.
            var message = vriHeader.CrewMemberResponsibilities.Any(cmr => cmr.Responsibility != "HELPER1" && cmr.Responsibility != "HELPER2")
                ? null
                : "Non Helper crew member is required.";

            // The result is returned whatever the outcome and is attached to the tree
            // responsibility field.
            return new RuleResult
            {
                Message = message,
                Instance = vriHeader,
                Properties = new[] { Injector.Resolve<VriHeaderVmViewMetadata>().CrewMemberTreeResponsibility.Property }
            };
        }
    }
}
