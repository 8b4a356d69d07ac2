/*
 * Length rules for string properties. StringLength reports a missing value or a length outside Min
 * and Max. NullableStringLength lets null or empty values pass before applying the same checks.
 */
namespace SYDAFEN.Common.Processor.Validation.Rule.String
{
    using System.Linq;
    using Core;
    using SYDAFEN.Common.Domain.Validation;

    public class StringLength : PropertyRule
    {
        public StringLength(int max)
        {
            Max = max;
        }

        public StringLength(int min, int max)
        {
            Max = max;
            Min = min;
        }

        /// <summary>
        /// Upper bound, fixed once the rule is built.
        /// </summary>
        public int Max { get; private set; }

        /// <summary>
        /// Zero, the default when only a maximum is given, turns off the lower-bound check.
        /// </summary>
        public int Min { get; set; }
        
        public override RuleResult Validate(ValidationData data, object instance, object property)
        {
            var value = (string)property;
            // The message names the first property listed in the validation data.
            var name = data.Properties.First();

            // Checks run null, then maximum, then minimum. With Min 3 and Max 10, "ab" gives
            // "<name> length less than 3.", and an empty string passes when Min is 0.
            return value == null ? name + " has not been entered." : value.Length > Max ? string.Format("{0} length exceeds {1}.", name, Max) : Min != 0 && value.Length < Min ? string.Format("{0} length less than {1}.", name, Min) : null;
        }
    }

    public class NullableStringLength : StringLength
    {
        public NullableStringLength(int max) : base(max) { }

        public NullableStringLength(int min, int max) : base(min, max) { }

        public override RuleResult Validate(ValidationData data, object instance, object property)
        {
            // A non-string or empty value passes, so the base "not entered" message never comes
            // from this class.
            var value = property as string;
            return !string.IsNullOrEmpty(value) ? base.Validate(data, instance, value) : null;
        }
    }
}
