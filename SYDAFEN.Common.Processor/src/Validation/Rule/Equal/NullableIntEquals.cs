/*
 * Int version of NullableEquals: a null property fails, and any other value must equal the given
 * int.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Reflection;

namespace SYDAFEN.Common.Processor.Validation.Rule.Equal
{
    public class NullableIntEquals : NullableEquals<int>
    {
        public NullableIntEquals(int value) : base(value) { }
    }
}
