using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;

namespace SYDAFEN.Common.Processor.Validation.Rule.Range
{
    /// <summary>
    /// A null value passes, so only an entered value is bound by the range.
    /// </summary>
    public abstract class NullableRange<T> : Range<T> where T : struct
    {
        protected NullableRange(T minimum, T maximum, string name) : base(minimum, maximum, name) { }

        public override RuleResult Validate(ValidationData data, 
                                            object instance, 
                                            object property)
        {
            return property == null ? null : base.Validate(data, instance, property);
        }
    }
}
