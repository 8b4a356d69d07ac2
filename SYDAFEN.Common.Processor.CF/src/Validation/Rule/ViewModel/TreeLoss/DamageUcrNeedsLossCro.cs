/*
 * Fails a tree that has any UCR damage agent but no CRO loss indicator.
 */
namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeLoss
{
  using System.Linq;
  using Core;
  using SYDAFEN.Common.Domain.Data;
  using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
  using SYDAFEN.Common.Domain.Validation;
  using Utility.Tracking;

  public class DamageUcrNeedsLossCro : InstanceRule
  {
		public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
		{
      var treeDetail = (TreeDetailVm)instance;
		
			if (treeDetail.TreeDamages.Any(g => g.DamageAgent == "UCR"))
			{
				if (!treeDetail.TreeLossIndicators.Any(l => l.Code == "CRO"))
				{
					return "Damage 'UCR' needs loss 'CRO'.";
				}
			}
			
			// Casting to string sends null through the same string conversion as the message
			// above, rather than returning a null RuleResult directly.
			return (string)null;
		}
	}
}
