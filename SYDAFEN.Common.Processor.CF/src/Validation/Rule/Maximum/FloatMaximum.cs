/*
 * Supplies the float test for Maximum: it returns true only when the value strictly exceeds the
 * maximum, so a value equal to the maximum is not greater.
 */
namespace SYDAFEN.Common.Processor.Validation.Rule.Maximum
{
    public class FloatMaximum : Maximum<float>
    {
        public FloatMaximum(float max) : base(max){}
        protected override bool GreaterThan(float value, float maximum)
        {
            return value > maximum;
        }
    }
}
