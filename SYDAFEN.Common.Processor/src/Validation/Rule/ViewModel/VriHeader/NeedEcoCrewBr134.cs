/*
 * Property rule requiring an "ECO RESP" entry on the crew list, but only for site visits whose
 * purpose is Production, QualityCheck, ProcessCheck or OtherEcologyCrewSample. The visit is read
 * from the injected IGlobal each time Validate runs.
 */
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.ViewModel.Model.Site;
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.VriHeader
{
    public class NeedEcoCrewBr134 : PropertyRule
    {
        private readonly IGlobal _global;

        public NeedEcoCrewBr134(IGlobal global)
        {
            _global = global;
        }

        public override RuleResult Validate(Domain.Validation.ValidationData data, object instance, object value)
        {
            var siteVisit = _global.SiteVisit;
            // && binds tighter than ||, so the rule is skipped when there is no site visit or its
            // purpose is none of the four.
            if (siteVisit == null || siteVisit.SitePurpose != Domain.Enum.SitePurpose.Production
                               && siteVisit.SitePurpose != Domain.Enum.SitePurpose.QualityCheck
                               && siteVisit.SitePurpose != Domain.Enum.SitePurpose.ProcessCheck
                               && siteVisit.SitePurpose != Domain.Enum.SitePurpose.OtherEcologyCrewSample)
            {
                return null;
            }

            // The value must be the crew responsibility list, and an empty list fails.
            var crews = (IEnumerable<CrewMemberResponsibilityVm>)value;

            return crews.Any(cmr => cmr.Responsibility == "ECO RESP")
                ? null
                : "Ecology Crew Name is required for sample type.";
        }
    }
}
