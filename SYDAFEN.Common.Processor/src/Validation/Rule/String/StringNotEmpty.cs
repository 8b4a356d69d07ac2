/*
 * Rejects a null or empty string property with "is missing."
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;

namespace SYDAFEN.Common.Processor.Validation.Rule.String
{
    public class StringNotEmpty : PropertyRule
    {
        ///<summary>
        ///Determines if the value is null or empty.
        ///</summary>
        public override RuleResult Validate(ValidationData data, 
                                            object instance, 
                                            object property)
        {
            // Whitespace-only text such as " " passes; a property that is not a string makes the
            // cast throw.
            return string.IsNullOrEmpty((string)property) ? "is missing." : null;
        }
    }
}
