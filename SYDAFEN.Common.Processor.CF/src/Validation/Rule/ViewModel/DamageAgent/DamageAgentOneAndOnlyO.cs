/*
 * Enforces that a damage agent of "O" stands alone in a tree's damage list. It returns one
 * RuleResult for each damage, and the list converts to the declared RuleResult return type. When
 * an "O" coexists with other entries, every entry except the first "O" gets the message.
 */
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Identifiers;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.DamageAgent
{
    public class DamageAgentOneAndOnlyO : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            IIdSelfTrackingCollection<TreeDamage> treeDamages = (IIdSelfTrackingCollection<TreeDamage>)instance;
            List<RuleResult> ruleResults = new List<RuleResult>();

            // we have the tree damages
            bool isInvalid = treeDamages.Any(d => d.DamageAgent == "O") && treeDamages.Count > 1;
            // The first "O" is kept as the exempt entry, so duplicate "O" entries are flagged as
            // well. For example, [A, O, O] flags A and the second O, while a list holding only [O]
            // is valid.
            TreeDamage firstO = isInvalid ? treeDamages.First(d => d.DamageAgent == "O") : null;

            // A result is added even for valid entries, with a null message and the damage as its
            // Instance.
            treeDamages.ForEach(treeDamage=>
                ruleResults.Add(new RuleResult()
                {
                    Message = isInvalid && treeDamage != firstO ? "Damage O exists so other damage not allowed." : null,
                    Instance = treeDamage
                })
            );

            return ruleResults;
        }
    }
}
