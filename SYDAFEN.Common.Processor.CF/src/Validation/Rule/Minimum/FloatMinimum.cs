/*
 * Supplies the float comparison for the generic minimum rule: a value counts as below the minimum
 * only when it is strictly less.
 */
using SYDAFEN.Common.Processor.Validation.Rule.Minimum;

namespace SYDAFEN.Common.Processor.Validation.Rule.Minimum
{
    public class FloatMinimum : Minimum<float>
    {
        public FloatMinimum(float min) : base(min)
        {
        }

        protected override bool LessThan(float value, float minimum)
        {
            return value < minimum;
        }
    }
}
