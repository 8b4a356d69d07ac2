/*
 * Specialises the nullable equality rule to float, forwarding the comparison value.
 */
namespace SYDAFEN.Common.Processor.Validation.Rule.Equal
{
    public class NullableFloatEquals : NullableEquals<float>
    {
        public NullableFloatEquals(float value) : base(value){}
    }    
}
