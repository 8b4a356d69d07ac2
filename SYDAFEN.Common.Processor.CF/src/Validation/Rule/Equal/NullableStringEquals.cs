/*
 * Base rule that fails when a string property differs from a fixed Value; a null property never
 * fails.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;

namespace SYDAFEN.Common.Processor.Validation.Rule.Equal
{
	public abstract class NullableStringEquals : PropertyRule
	{
		protected NullableStringEquals(string value)
		{
			Value = value;
		}

		public string Value { get; private set; }

		#region Public Override Methods

		public override RuleResult Validate(ValidationData data, object instance, object property)
		{
			var str = (string) property;
			string result = null;

			if (str != null)
			{
				// The comparison is case-sensitive, so Value "A" against the property "a" returns
				// the message.
				result=Value == str ? null : $"This must be equal to {Value}.";
			}
			return result;
		}

		#endregion
	}
}
