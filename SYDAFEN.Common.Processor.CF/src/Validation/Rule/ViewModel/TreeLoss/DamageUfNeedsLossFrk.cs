/*
 * Requires a tree with UF damage to also carry the FRK loss indicator.
 */
using System.Linq;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeLoss
{
   public class DamageUfNeedsLossFrk: InstanceRule
   {
      public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
      {
         // Throws InvalidCastException if the instance isn't a TreeDetailVm.
         var tree = (TreeDetailVm)instance;
         //checking only trees that have damages
         if( tree.TreeDamages.Any( g => g.DamageAgent == "UF" ) )
         {
            //UF needs Loss FRK
            if( !tree.TreeLossIndicators.Any( l => l.Code == "FRK" ) )
               return "Damage 'UF' needs loss 'FRK'.";
         }
         // Reached when no damage is UF, which includes an empty damage list, or when FRK is
         // present.
         return null;
      }
   }
}
