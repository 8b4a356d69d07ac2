using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;

namespace SYDAFEN.Common.Processor.Validation.Rule.Range
{
    /// <summary>
    /// Adds no behaviour of its own, so a null value still fails through Range.Validate.
    /// </summary>
    public abstract class NullableRange<T> : Range<T> where T : struct
    {
        protected NullableRange(T minimum, T maximum, string name) : base(minimum, maximum, name) { }
    }
}
