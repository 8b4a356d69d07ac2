/*
 * Resolves the lookup cache on every call, so the accepted agents reflect the cache at validation
 * time; any non-empty agent outside that list gets one fixed message.
 */
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Reflection;
using System;
using System.Linq;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.Tallys
{
    /// <summary>
    /// Checks a stump's damage agent against cached DamageAgent codes beginning with "DR"; an empty
    /// agent passes.
    /// </summary>
    public class DamageAgentStump : PropertyRule
    {
        public override RuleResult Validate(ValidationData data, object instance, object property)
        {
            string message = null;
            // The as cast turns a non-string property into null, which then passes like an empty
            // agent.
            string prop = property as string;
            if (string.IsNullOrEmpty(prop) == false)
            {
                // Only this prefix test ignores case.
                string[] agents = Injector.Resolve<ILookupCache>().Values("DamageAgent")
                                  .Where(code => code.ToUpper().StartsWith("DR", StringComparison.OrdinalIgnoreCase))
                                  .ToArray();
                // The membership check compares exactly, so "dr1" fails even when "DR1" is listed.
                if (agents.Contains(prop) == false)
                {
                    message = "Root Rot is invalid for stumps.";
                }
            }
            return message;
        }
    }
}
