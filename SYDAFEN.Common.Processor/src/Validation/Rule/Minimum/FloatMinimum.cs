/*
 * Float lower-bound rule: values strictly below the limit fail, equal ones pass, and null fails as
 * not entered.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Reflection;

namespace SYDAFEN.Common.Processor.Validation.Rule.Minimum
{
    public class FloatMinimum : Minimum<float>
    {
        public FloatMinimum(float min) : base(min) { }

        protected override bool LessThan(float value, float minimum)
        {
            return value < minimum;
        }
    }
}
