/*
 * Checks a tree damage's severity rating against the allowed values the lookup cache returns for
 * its damage agent and the current site purpose. Agent and rating are trimmed, and blank text is
 * treated as absent. An entered rating passes by exactly matching an allowed Low, by falling
 * within a single numeric Low-High range, or by matching the digit pattern of a "00" or "00B"
 * entry. On failure, the message lists the valid severities described by the lookup cache.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Data.Lookup.Manual;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;
using System.Collections.Generic;
using System.Linq;
namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.DamageAgent
{
    public class DamageAgentSeverityRatingValid : InstanceRule
    {
        private readonly ILookupCache _lookupCache;
        private readonly IDataGlobal _dataGlobal;

        public DamageAgentSeverityRatingValid(ILookupCache lookupCache, 
                                              IDataGlobal dataGlobal)
        {
            _lookupCache = lookupCache;
            _dataGlobal = dataGlobal;
        }

        public override RuleResult Validate(SYDAFEN.Common.Domain.Validation.ValidationData validation, 
                                            ISelfTracking instance)
        {
            TreeDamage treeDamage = (TreeDamage)instance;
            string damageAgentCode = treeDamage.DamageAgent.IsNullOrWhiteSpace() ? null : treeDamage.DamageAgent.Trim();
            string message = null;
            string severityRating = treeDamage.SeverityRatingValue.IsNullOrWhiteSpace() ? null : treeDamage.SeverityRatingValue.Trim();
            
            // Without an agent, a rating alone fails and an empty pair passes; only this path sets
            // ErrorType on the shared validation data.
            if (damageAgentCode == null)
            {
                validation.ErrorType = ErrorType.Error;
                return severityRating != null ? "Severity requires Damage Agent." : null;
            }

            List<SeverityRatingAllowedValue> damageAgentSeverityRatingAllowedValues =
                _lookupCache.DamageAgentSeverityRatingAllowedValues(damageAgentCode,
                                                                    _dataGlobal.SitePurpose.Value).ToList();

            bool isValid = false;

            if (severityRating == null)
            {
                // With no rating, the agent passes when it has no allowed values or has an entry
                // whose Low and High are both null.
                isValid = !damageAgentSeverityRatingAllowedValues.Any() ||
                         damageAgentSeverityRatingAllowedValues.Any(dasr => dasr.High == null && dasr.Low == null);
            }
            else
            {
                // In this branch a rating has been entered, so any "NOVALUE" entry makes the
                // rating invalid.
                if (damageAgentSeverityRatingAllowedValues.Any(dasr => dasr.DamageAgentSeverity == "NOVALUE"))
                {
                    isValid = severityRating == null;
                }
                else
                {
                    isValid = damageAgentSeverityRatingAllowedValues.Any(dasa => dasa.Low == severityRating);
                    if (!isValid)
                    {
                        // A range entry has a one-digit Low and an all-digit High; SingleOrDefault
                        // throws if more than one entry qualifies.
                        SeverityRatingAllowedValue rangeAllowedValue = damageAgentSeverityRatingAllowedValues.SingleOrDefault(val => val.Low != null && val.Low.Length == 1 && val.Low[0].IsDigit() && val.High.IsAllDigits());
                        if (rangeAllowedValue != null)
                        {
                            try
                            {
                                // Example: Low "1" and High "4" accept "3" and reject "5"; a
                                // non-numeric rating makes Parse throw, and the catch marks it
                                // invalid.
                                int severity = int.Parse(severityRating);
                                isValid = severity >= int.Parse(rangeAllowedValue.Low) && 
                                          severity <= int.Parse(rangeAllowedValue.High);
                            }
                            catch
                            {
                                isValid = false;
                            }
                        }
                        else
                        {
                            IEnumerable<SeverityRatingAllowedValue> nominalSeverityRange = damageAgentSeverityRatingAllowedValues.Where(val => val.Low == "00" || val.Low == "00B");
                            // With no range entry and no "00" or "00B" entry, isValid stays false.
                            if (nominalSeverityRange.Any())
                            {
                                // Length is compared first, so a one-character rating never
                                // reaches the indexing. "12" matches a "00" entry and "12B"
                                // matches "00B", while "12C" matches neither.
                                isValid = nominalSeverityRange.Any(ns => ns.Low.Length == severityRating.Length &&
                                                                         severityRating[0].IsDigit() &&
                                                                         severityRating[1].IsDigit() &&
                                                                         (ns.Low.Length < 3 || 
                                                                          (severityRating.Length == 3 && 
                                                                           severityRating[2] == ns.Low[2]
                                                                          )
                                                                         )
                                                                   );
                            }
                        }
                    }
                }
            }

            if (!isValid)
            {
                message =
                    $"Invalid Severity. Valid severity {_lookupCache.DamageAgentAllowedValuesDescription(damageAgentCode, _dataGlobal.SitePurpose.Value)}.";
            }
            return message;
        }
    }
}
