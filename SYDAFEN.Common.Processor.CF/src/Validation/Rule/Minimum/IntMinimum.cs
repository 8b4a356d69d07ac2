/*
 * Supplies int comparison to the minimum rule, where a value equal to the minimum is accepted.
 */
namespace SYDAFEN.Common.Processor.Validation.Rule.Minimum
{
    public class IntMinimum : Minimum<int>
    {
        public IntMinimum(int min) : base(min)
        {
        }

        protected override bool LessThan(int value, int minimum)
        {
            return value < minimum;
        }
    }
}
