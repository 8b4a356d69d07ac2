/*
 * Applies the inherited integer range check to soil samples, except those whose Method is "F",
 * which get a null result instead.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Range;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Ecology
{
   public class SoilSampleIntRange : IntRange
   {
      public SoilSampleIntRange(int min, int max, string name) : base(min, max, name) {}

      public override RuleResult Validate(ValidationData validation, object instance, object property)
      {
         // The cast throws InvalidCastException for any instance that is not a SoilSample, before
         // any range check runs.
         var soilSample = (SoilSample)instance;
         // Samples with method "F" skip the range check entirely.
         return soilSample.Method == "F" ? null : base.Validate(validation, instance, property);
      }
   }
}
