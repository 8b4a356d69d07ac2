/*
 * Specialises the generic Equals rule to int, forwarding the comparison value.
 */
namespace SYDAFEN.Common.Processor.Validation.Rule.Equal
{
    public class IntEquals:Equals<int>
    {
        public IntEquals(int value):base(value)
        {
        }
    }
}
