/*
 * Supplies int comparisons to the nullable range rule. Both bounds are inclusive, so for example
 * min 1 and max 5 accept both 1 and 5.
 */
namespace SYDAFEN.Common.Processor.Validation.Rule.Range
{
    public class NullableIntRange : NullableRange<int>
    {
        public NullableIntRange(int min, int max, string name)
            : base(min, max, name)
        {
        }

        protected override bool GreaterThan(int value, int maximum)
        {
            return value > maximum;
        }

        protected override bool LessThan(int value, int minimum)
        {
            return value < minimum;
        }
    }
}
