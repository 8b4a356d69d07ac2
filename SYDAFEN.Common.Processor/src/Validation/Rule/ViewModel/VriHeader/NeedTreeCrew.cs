/*
 * Instance rule on a VriHeaderVm that fails when no crew member has the "TREE RESP"
 * responsibility; an empty crew list fails.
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
    public class NeedTreeCrew : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var vriHeader = (VriHeaderVm)instance;
            var message = vriHeader.CrewMemberResponsibilities.Any(cmr => cmr.Responsibility == "TREE RESP")
                ? null
                : "Tree Crew Leader is missing.";

            // A RuleResult comes back even when valid, with a null Message, and Properties ties it
            // to the tree responsibility field taken from the injected view metadata.
            return new RuleResult
            {
                Message = message,
                Instance = vriHeader,
                Properties = new[] { Injector.Resolve<VriHeaderVmViewMetadata>().CrewMemberTreeResponsibility.Property }
            };
        }
    }
}
