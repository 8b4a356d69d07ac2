/*
 * Requires wildlife use on a stump tally whenever wildlife species is filled in. The
 * null-conditional Trim makes null and whitespace-only values count as empty, so a species of "  "
 * does not trigger the rule.
 */
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.Site;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
    public class StumpTallyWildifeUseExistsIfSpeciesValid : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var stumpTallyForViewModel = (StumpTallyVm)instance;

            string message = string.IsNullOrEmpty(stumpTallyForViewModel.WildlifeUse?.Trim()) &&
                             !string.IsNullOrEmpty(stumpTallyForViewModel.WildlifeSpecies?.Trim())
                ? "Wildlife Use required when Wildlife Species entered."
                : null;

            return (message);
        }
    }

}
