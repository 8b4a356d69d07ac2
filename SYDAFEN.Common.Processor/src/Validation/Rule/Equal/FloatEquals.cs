/*
 * Equality rule for float properties; the value passed in becomes Value and is compared with
 * float.Equals.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Reflection;

namespace SYDAFEN.Common.Processor.Validation.Rule.Equal
{
    public class FloatEquals : Equals<float>
    {
        public FloatEquals(float value) : base(value) { }
    }
}
