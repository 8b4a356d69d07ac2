/*
 * Requires a crew member with responsibility "ECO RESP" in the crew list being validated, but only
 * when the current site visit's purpose is T, Q, M or D. With no site visit, or any other purpose,
 * the rule returns null without looking at the crew.
 */
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.ViewModel.Model.Site;
using System.Collections.Generic;
using System.Linq;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.VriHeader
{
    public class NeedEcoCrewBr134 : PropertyRule
    {
        private readonly IGlobal _global;

        public NeedEcoCrewBr134(IGlobal global)
        {
            _global = global;
        }

        public override RuleResult Validate(ValidationData data, object instance, object value)
        {
            var sitevisit = _global.SiteVisit;
            if (sitevisit == null || (sitevisit.SitePurpose != SitePurpose.T &&
                                        sitevisit.SitePurpose != SitePurpose.Q &&
                                        sitevisit.SitePurpose != SitePurpose.M &&
                                        sitevisit.SitePurpose != SitePurpose.D))
            {
                return null;
            }
            // The validated property value must be the crew member collection.
            var crewMembers = (IEnumerable<CrewMemberResponsibilityVm>)value;
            // An empty crew list gives false here, so it gets the required-name message.
            bool result = crewMembers.Any(cmr => cmr.Responsibility == "ECO RESP");

            return result ? null : "Ecology Crew Name is required for sample type.";
        }
    }
}
