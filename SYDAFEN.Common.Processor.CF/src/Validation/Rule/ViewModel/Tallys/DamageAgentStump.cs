/*
 * Checks a damage agent code entered for a stump against the "DamageAgent" lookup values that
 * begin with "DR". A null or empty code passes.
 */
using System;
using System.Linq;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.Tallys
{
    public class DamageAgentStump : PropertyRule
	{
		public override RuleResult Validate(ValidationData data, object instance, object property )
		{
			string result = null;
			var code = property as string;
			if (!string.IsNullOrEmpty(code))
			{
				var lookup = Injector.Resolve<ILookupCache>();
				// The lookup values are upper-cased before Contains, so the code must match in
				// upper case: a value "dra" matches "DRA" but not "dra".
				bool rootRot = lookup.Values("DamageAgent").Where(x => x.ToUpper().StartsWith("DR", StringComparison.OrdinalIgnoreCase)).Contains(code);
				result = rootRot ? null : "Root Rot is invalid for stumps.";
			}
			return result;
		}
	}
}
