using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;

namespace SYDAFEN.Common.Processor.Validation.Rule.String
{
    /// <summary>
    /// Validates that a string does not exceed a set number of characters.
    /// </summary>
    public class NullableStringLength : StringLength
    {
        /// <summary>
        /// Initialize a NullableStringLengthRule. Any text over the length specified will throw an error.
        /// </summary>
        /// <param name="max">The maximum allowed length.</param>
        public NullableStringLength(int max) : base(max) { }
        
        /// <summary>
        /// Initialize a NullableStringLengthRule.
        /// </summary>
        /// <param name="min">Minimum allowed length.</param>
        /// <param name="max">Maximum allowed length.</param>
        public NullableStringLength(int min, int max) : base(min, max) { }

        /// <summary>
        /// Null or empty text skips the check, so only non-empty text is bound by the limits.
        /// </summary>
        public override RuleResult Validate(ValidationData data, 
                                            object instance, 
                                            object property)
        {
            string current = property as string;
            // Empty text passes here even when a minimum length is set.
            return string.IsNullOrEmpty(current) ? null : base.Validate(data, instance, current);
        }
    }
}
