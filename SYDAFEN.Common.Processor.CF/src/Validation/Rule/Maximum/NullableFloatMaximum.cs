/*
 * Supplies float comparison to the nullable maximum rule. A value equal to the maximum is not
 * greater, so it is accepted.
 */
namespace SYDAFEN.Common.Processor.Validation.Rule.Maximum
{
    public class NullableFloatMaximum : NullableMaximum<float>
    {
        public NullableFloatMaximum(float max) : base(max)
        {
        }

        protected override bool GreaterThan(float value, float maximum)
        {
            return value > maximum;
        }
    }
}
