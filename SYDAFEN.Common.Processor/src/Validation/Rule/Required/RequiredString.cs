using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using System.Linq;

namespace SYDAFEN.Common.Processor.Validation.Rule.Required
{
    /// <summary>
    /// Validates that the specified property is a string and is not null or empty.
    /// If the AllowEmptyString is set to false then a string that is empty 
    /// (as opposed to null) will fail as well as a null string.
    /// </summary>
    public class RequiredString : PropertyRule
    {
        /// <summary>
        /// The flag decides whether "" passes; null always fails.
        /// </summary>
        public RequiredString(bool allowEmptyStrings)
        {
            AllowEmptyStrings = allowEmptyStrings;
        }

        /// <summary>
        /// If true, then an empty string is allowed, else an empty string will fail. A null string always fails.
        /// </summary>
        protected bool AllowEmptyStrings { get; set; }

        public override RuleResult Validate(ValidationData data, 
                                            object instance, 
                                            object property)
        {
            // The hard cast throws for non-string properties.
            string testString = (string)property;
            return testString == null || (!AllowEmptyStrings  && !testString.Any()) ? "must be entered." : null;
        }
    }
}
