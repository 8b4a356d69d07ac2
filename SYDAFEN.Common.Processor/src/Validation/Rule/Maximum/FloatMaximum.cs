/*
 * Float maximum rule: a value strictly above the limit fails, a value equal to it passes, and null
 * fails as not entered.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Reflection;

namespace SYDAFEN.Common.Processor.Validation.Rule.Maximum
{
    public class FloatMaximum : Maximum<float>
    {
        public FloatMaximum(float max) : base(max) { }

        protected override bool GreaterThan(float value, float maximum)
        {
            return value > maximum;
        }
    }
}
