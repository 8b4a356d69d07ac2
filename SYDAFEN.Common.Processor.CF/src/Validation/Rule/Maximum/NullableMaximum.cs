/*
 * Variant of Maximum<T> in which a missing value passes: null returns null at once, and only a
 * present value goes on to the base check, so "Must be entered." never comes from here.
 */
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Domain.Validation;

namespace SYDAFEN.Common.Processor.Validation.Rule.Maximum
{
   public abstract class NullableMaximum<T>: Maximum<T>
      where T: struct
   {
      protected NullableMaximum( T max ) : base( max ) {}

      public override RuleResult Validate(ValidationData data, object instance, object property)
      {
         var value = (T?) property;

         return value == null ? null : base.Validate(data, instance, value.Value);
      }
   }
}
