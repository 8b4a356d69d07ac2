/*
 * Binds the nullable equality rule to int, passing the expected value through.
 */
namespace SYDAFEN.Common.Processor.Validation.Rule.Equal
{
    public class NullableIntEquals : NullableEquals<int>
    {
        public NullableIntEquals(int value)
            : base(value)
        {
        }
    }
}
