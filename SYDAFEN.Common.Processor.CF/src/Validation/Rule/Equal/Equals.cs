/*
 * Generic rule that requires a value-type property to equal a fixed value. FloatEquals is its
 * float form.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;

namespace SYDAFEN.Common.Processor.Validation.Rule.Equal
{
   public abstract class Equals<T> : PropertyTRule<T> where T : struct
   {
      public T Value { get; private set; }

      protected Equals(T value)
      {
         Value = value;
      }

      public override RuleResult Validate(ValidationData data, object instance, object property)
      {
         // Unboxes the property to T, so a null or a boxed value of another type throws here.
         var value = (T)property;
         // Uses exact Equals with no tolerance. For example, FloatEquals(1f) rejects 0.9999999f.
         var msg = !value.Equals(Value)
                      ? string.Format("This must be equal to {0}.", Value)
                      : null;
         return msg;
      }
   }

   public class FloatEquals : Equals<float>
   {
      public FloatEquals(float value) : base(value) {}
   }
}
