/*
 * Rejects a tree that has any damage entry with agent "O" while any of its loss indicators carries
 * a code. Trees without an "O" damage pass.
 */
using System.Linq;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Domain.Validation;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeLoss
{
    public class NoLossForDamageO : InstanceRule
    {
        private readonly IGlobal _global;

        public NoLossForDamageO(IGlobal global)
        {
            _global = global;
        }

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var tree = (TreeDetailVm) instance;
            if (tree.TreeDamages.Any(g => g.DamageAgent == "O"))
            {
                // Loss rows with a null or empty code don't count as loss.
                if (tree.TreeLossIndicators.Any(l => !l.Code.IsNullOrEmpty()))
                {
                    return "Damage 'O' tree cannot have loss.";
                }
            }

            return null;
        }
    }
}
