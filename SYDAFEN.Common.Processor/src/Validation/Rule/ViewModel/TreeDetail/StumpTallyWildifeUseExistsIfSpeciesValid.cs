/*
 * Checks a stump tally row: when Wildlife Species holds non-blank text, Wildlife Use must also be
 * non-blank.
 */
using System;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
  public class StumpTallyWildifeUseExistsIfSpeciesValid : InstanceRule
  {
    public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
    {
      var vm = (SYDAFEN.Common.Domain.ViewModel.Site.StumpTallyVm)instance;
      string message = null;

      // Null is tested before Trim so Trim is never called on null, and Trim makes a
      // whitespace-only value count as empty.
      if (((vm.WildlifeUse == null) || (string.IsNullOrEmpty(vm.WildlifeUse.Trim())))
      && (vm.WildlifeSpecies != null) && (!string.IsNullOrEmpty(vm.WildlifeSpecies.Trim())))
      {
        message = "Wildlife Use required when Wildlife Species entered.";
      }

      return message;
    }
  }
}
