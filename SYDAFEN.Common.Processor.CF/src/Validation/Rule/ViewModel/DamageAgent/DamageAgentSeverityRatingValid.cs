/*
 * Checks a tree damage record's severity rating against the allowed values looked up for its
 * damage agent and the current site purpose. Both fields are trimmed, and blank values are treated
 * as null. A severity entered without a damage agent is rejected. Otherwise the lookup rows decide
 * which test applies: blank handling, a NOVALUE marker, an exact match on Low, a single numeric
 * range, or a digit pattern from "00" or "00B" rows. On failure, the message includes the lookup's
 * description of the allowed values.
 */
using System.Linq;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Data.Lookup.Manual;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Domain.Validation;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.DamageAgent
{
    public class DamageAgentSeverityRatingValid : InstanceRule
    {
        private readonly ILookupCache _lookupCache;
        private readonly IDataGlobal _dataGlobal;

        public DamageAgentSeverityRatingValid(ILookupCache lookupCache, IDataGlobal dataGlobal)
        {
            _lookupCache = lookupCache;
            _dataGlobal = dataGlobal;
        }

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var vm = (TreeDamage)instance;
            var damageAgent = StringExtension.IsNullOrWhiteSpace(vm.DamageAgent) ? null : vm.DamageAgent.Trim();
            string diagnostic = null;
            var severityRatingValue = StringExtension.IsNullOrWhiteSpace(vm.SeverityRatingValue) ? null : vm.SeverityRatingValue.Trim();

            if (damageAgent == null)
            {
                // ErrorType is set to Error on this path even when the result is null, which
                // happens when both fields are blank.
                validation.ErrorType = Domain.Enum.ErrorType.Error;
                // The returned string becomes the rule result, and null means the record passes.
                return severityRatingValue != null ? "Severity requires Damage Agent." : null;
            }
            // The rows are materialized once, because every branch below enumerates them, some of
            // them several times.
            var dasrs = _lookupCache.DamageAgentSeverityRatingAllowedValues(damageAgent, _dataGlobal.SitePurpose.Value).ToList();
            var valid = false;
            if (severityRatingValue == null)
            {
                // A blank severity passes when the agent has no allowed rows, or when one of its
                // rows has neither a Low nor a High bound.
                valid = !dasrs.Any() || dasrs.Any(dasr => dasr.High == null && dasr.Low == null);
            }
            else if (dasrs.Any(dasr => dasr.DamageAgentSeverity == "NOVALUE"))
            {
                // A severity is always present in this branch, so this evaluates to false: when a
                // NOVALUE row exists, any entered severity is rejected.
                valid = severityRatingValue == null;
            }
            else if(dasrs.Any(dasa => dasa.Low == severityRatingValue)) // like 70
            {
                // An entered value equal to some row's Low passes directly, for example "70" when
                // a row has Low "70".
                valid = true;
            }
            else
            {
                // see if value found is within the range
                var range = dasrs.SingleOrDefault(val => val.Low != null && val.Low.Length == 1 && val.Low[0].IsDigit() && val.High.IsAllDigits());
                // A range row needs a one-digit Low and an all-digit High, for example Low "1" and
                // High "5". If more than one row qualifies, SingleOrDefault throws.
                if (range != null)
                {
                    try   // if parse succeeds then it must be a number
                    {
                        // specific numeric range validation
                        var value = int.Parse(severityRatingValue);
                        // With the range 1 to 5, an entry of "3" passes and "7" fails. An entry
                        // such as "A" makes int.Parse throw, and the catch below turns that into a
                        // failure.
                        valid = value >= int.Parse(range.Low) && value <= int.Parse(range.High);
                    }
                    catch
                    {
                        valid = false; // can't parse number, must not be numeric value
                    }
                }
                else
                {
                    // These rows describe a pattern rather than a value: "00" stands for any two
                    // digits, and "00B" stands for two digits followed by B. If there are no such
                    // rows, valid stays false.
                    var lows = dasrs.Where(val => val.Low == "00" || val.Low == "00B");
                    if (lows.Any())
                    {
                        // The length check comes first, so indexing [0] and [1] is safe. For
                        // example, with "00" the entry "42" passes and "4" fails. With "00B",
                        // "12B" passes and "12C" fails, because the third character must equal the
                        // row's third character.
                        valid = lows.Any(ns => ns.Low.Length == severityRatingValue.Length && severityRatingValue[0].IsDigit() && severityRatingValue[1].IsDigit() && (ns.Low.Length < 3 || (severityRatingValue.Length == 3 && severityRatingValue[2] == ns.Low[2])));
                    }
                }
            }
            if (!valid)
            {
                // The description is fetched only when the check fails.
                diagnostic = string.Format("Invalid Severity. Valid severity {0}.", _lookupCache.DamageAgentAllowedValuesDescription(damageAgent, _dataGlobal.SitePurpose.Value));
            }
            return diagnostic;
        }
    }
}
