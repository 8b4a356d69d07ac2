using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using System.Linq;

namespace SYDAFEN.Common.Processor.Validation.Rule.String
{
    /// <summary>
    /// Validates that a string does not exceed a set number of characters.
    /// </summary>
    public class StringLength : PropertyRule
    {
        /// <summary>
        /// Initialize a StringLengthRule. Any text over the length specified will throw an error.
        /// </summary>
        /// <param name="max">The maximum allowed length.</param>
        public StringLength(int max)
        {
            Max = max;
        }

        /// <summary>
        /// Initialize a StringLengthRule. Any text over the length specified will throw an error.
        /// </summary>
        /// <param name="min">The minimum allowed length.</param>
        /// <param name="max">The maximum allowed length.</param>
        public StringLength(int min, int max)
        {
            Max = max;
            Min = min;
        }
        
        /// <summary>
        /// The maximum allowed length.
        /// </summary>
        public int Max { get; private set; }
        
        /// <summary>
        /// The minimum allowed length.
        /// </summary>
        public int Min { get; set; }

        /// <summary>
        /// The message starts with the first entry of data.Properties, so at least one property
        /// name must be supplied.
        /// </summary>
        public override RuleResult Validate(ValidationData data, 
                                            object instance, 
                                            object property)
        {
            // The hard cast throws for non-string properties.
            string value = (string)property;
            string description = data.Properties.First();

            // Checks run in order: null, then over maximum, then under minimum. A Min of 0
            // disables the minimum check. With a Min of 3 and a Max of 5, "ab" fails and "abcd"
            // passes.
            return value == null ? description + " has not been entered." :
                   value.Length > Max ? $"{description} length exceeds {Max}." :
                   Min != 0 && value.Length < Min ? $"{description} length less than {Min}." :
                   null;
        }
    }
}
