/*
 * Supplies the int comparison used by the nullable minimum rule for its lower bound.
 */
namespace SYDAFEN.Common.Processor.Validation.Rule.Minimum
{
    public class NullableIntMinimum : NullableMinimum<int>
    {
        public NullableIntMinimum(int min)
            : base(min)
        {
        }

        protected override bool LessThan(int value, int minimum)
        {
            // Strict comparison, so a value equal to the minimum passes.
            return value < minimum;
        }
    }
}
