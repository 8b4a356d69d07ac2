/*
 * Checks a collection of tree damages. When any entry has damage agent "O" and there is more than
 * one entry, every entry except the first "O" one gets a message. One result per entry is
 * returned, each tied to its entry through Instance.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using System.Collections.Generic;
using System.Linq;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.DamageAgent
{
    public class DamageAgentOneAndOnlyO : InstanceRule
    {
        public override RuleResult Validate(SYDAFEN.Common.Domain.Validation.ValidationData validation,
                                            ISelfTracking instance)
        {
            IIdSelfTrackingCollection<TreeDamage> treeDamages =
                (IIdSelfTrackingCollection<TreeDamage>)instance;
            
            List<RuleResult> ruleResults = new List<RuleResult>();
            
            bool isInvalid = treeDamages.Any(x => x.DamageAgent == "O") && treeDamages.Count > 1;
            // Example: for agents A, O, B, the O entry passes and A and B are flagged; for O, O,
            // only the second O is flagged.
            TreeDamage firstO = isInvalid ? treeDamages.First(x => x.DamageAgent == "O")
                                          : null;

            treeDamages.ForEach(treeDamage =>
            {
                ruleResults.Add(new RuleResult
                                {
                                    Message = isInvalid && treeDamage != firstO 
                                              ? "Damage O exists so other damage not allowed."
                                              : null,
                                    Instance = treeDamage
                                });
            });
            
            // An empty collection yields an empty list.
            return ruleResults;
        }
    }
}
