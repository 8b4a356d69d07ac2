/*
 * Instance rule on a tree detail view model that fails when any damage has agent "UF" but no loss
 * indicator has code "FRK".
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Reflection;
using SYDAFEN.Common.Utility.Tracking;
using System.Linq;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeLoss
{
    public class DamageUfNeedsLossFrk : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            // The instance must be a TreeDetailVm, or the cast throws.
            var treeDetailVm = (SYDAFEN.Common.Domain.ViewModel.TreeDetail.TreeDetailVm)instance;

            RuleResult result = null;
            if (treeDetailVm.TreeDamages.Any(g => g.DamageAgent == "UF") == true)
            {
                if (treeDetailVm.TreeLossIndicators.Any(l => l.Code == "FRK") == false)
                {
                    // Both checks are exact, case-sensitive string matches; without a "UF" damage
                    // the result stays null.
                    result = "Damage 'UF' needs loss 'FRK'.";
                }
            }
            return result;
        }
    }
}
