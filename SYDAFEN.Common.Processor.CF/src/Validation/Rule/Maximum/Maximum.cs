/*
 * Generic maximum rule: Validate unboxes the property as T? and asks the subclass's GreaterThan
 * whether it exceeds Max, returning a message or null.
 */
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Domain.Validation;

namespace SYDAFEN.Common.Processor.Validation.Rule.Maximum
{
   public abstract class Maximum<T>: PropertyTRule<T>
      where T: struct
   {
      public T Max { get; private set; }

      protected Maximum( T max )
      {
         Max = max;
      }

      protected abstract bool GreaterThan(T value, T maximum);

      public override RuleResult Validate(ValidationData data, object instance, object property)
      {
         // Works for a boxed T or for null; a boxed value of another type throws
         // InvalidCastException.
         var value = (T?)property;

         string message = null;

         if( value != null )
         {
            bool greaterThan = GreaterThan( (T)value, Max );
            if( greaterThan )
            {
               // For example, Max 10 and value 12 give "Is greater than 10."
               message = "Is greater than " + Max + ".";
            }            
         }
         else
         {
            message = "Must be entered.";
         }

         return message;
      }
   }
}
