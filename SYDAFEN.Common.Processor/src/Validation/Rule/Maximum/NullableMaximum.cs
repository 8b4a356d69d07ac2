/*
 * Upper-bound rules for optional properties: a null property passes, and any other value goes
 * through Maximum's check with the subclass comparison. The float and int versions use a strict
 * greater-than.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Reflection;

namespace SYDAFEN.Common.Processor.Validation.Rule.Maximum
{
    public abstract class NullableMaximum<T> : Maximum<T>
        where T : struct
    {
        protected NullableMaximum(T max) : base(max) { }

        public override RuleResult Validate(ValidationData data, object instance, object property)
        {
            T? value = (T?)property;

            if (value.HasValue == false)
            {
                return null; // Valid!
            }

            // The unwrapped value is boxed again, so the base sees HasValue true and never reports
            // "Must be entered."
            return base.Validate(data, instance, value.Value);
        }
    }


    public class NullableFloatMaximum : NullableMaximum<float>
    {
        public NullableFloatMaximum(float max) : base(max) { }

        protected override bool GreaterThan(float value, float maximum)
        {
            return value > maximum;
        }
    }

    public class NullableIntMaximum : NullableMaximum<int>
    {
        public NullableIntMaximum(int max) : base(max) { }

        protected override bool GreaterThan(int value, int maximum)
        {
            return value > maximum;
        }
    }
}
