/*
 * Equality rule for int properties, passing the required value through to Equals<int> as Value.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Reflection;

namespace SYDAFEN.Common.Processor.Validation.Rule.Equal
{
    public class IntEquals : Equals<int>
    {
        public IntEquals(int value) : base(value) { }
    }
}
