/*
 * Rejects a tree that has any damage with agent "O" while also carrying a loss indicator with a
 * non-empty code. Indicators whose code is null or empty do not count as loss, and other damage
 * agents are not checked.
 */
using System.Linq;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;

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
      var tree = (TreeDetailVm)instance;
      if (tree.TreeDamages.Any(g => g.DamageAgent == "O"))
      {
        if (tree.TreeLossIndicators.Any(l => !l.Code.IsNullOrEmpty()))
          return "Damage 'O' tree cannot have loss.";
      }
      return null;
    }
  }
}
