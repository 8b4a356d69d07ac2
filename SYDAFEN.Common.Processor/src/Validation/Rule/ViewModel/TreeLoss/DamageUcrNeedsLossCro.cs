/*
 * Validates one tree detail by scanning its damages for "UCR" and, only if one is found, its loss
 * indicators for "CRO"; a returned string is the failure message.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Reflection;
using SYDAFEN.Common.Utility.Tracking;
using System.Linq;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeLoss
{
    /// <summary>
    /// A tree recording damage agent "UCR" must also list loss indicator "CRO".
    /// </summary>
    public class DamageUcrNeedsLossCro : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var treeDetailVm = (SYDAFEN.Common.Domain.ViewModel.TreeDetail.TreeDetailVm)instance;

            // Stays null, meaning valid, when there is no UCR damage or a CRO indicator is
            // present.
            RuleResult result = null;
            // Codes are compared case-sensitively.
            if (treeDetailVm.TreeDamages.Any(g => g.DamageAgent == "UCR") == true)
            {
                if (treeDetailVm.TreeLossIndicators.Any(l => l.Code == "CRO") == false)
                {
                    // A tree with UCR and an empty loss-indicator list also fails here.
                    result =  "Damage 'UCR' needs loss 'CRO'.";
                }
            }
            return result;
        }
    }
}
