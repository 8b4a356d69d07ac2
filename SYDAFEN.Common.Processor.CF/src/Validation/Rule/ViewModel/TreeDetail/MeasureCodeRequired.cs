/*
 * Requires an age measure code on tree details that are marked as site trees.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
   public class MeasureCodeRequired : InstanceRule
   {
      public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
      {
         var td = (TreeDetailVm)instance;
         // A null or empty AgeMeasure fails only when IsSiteTree is true. Other trees always pass.
         var message = td.IsSiteTree && string.IsNullOrEmpty(td.AgeMeasure)
                          ? "Measure Code is missing."
                          : null;
         return message;
      }
   }
}
