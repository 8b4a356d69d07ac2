/*
 * Flags repeated tree loss indicators in a collection, where two indicators repeat when they share
 * code, location-from and location-to. It returns one result per indicator, with a message only on
 * the repeats.
 */
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Reflection;
using SYDAFEN.Common.Utility.Tracking;
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Validation;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeLoss
{
    public class TreeLossCodeFromToUnique : InstanceRule
    {
        public override RuleResult Validate(ValidationData data, ISelfTracking instance)
        {
            var treeLossIndicators = (IIdSelfTrackingCollection<TreeLossIndicatorVm>)instance;

            // Anonymous-type keys compare by value, and Skip(1) leaves the first member of each
            // group unflagged, so three matching entries flag the second and third.
            var duplicates = treeLossIndicators.GroupBy(l => new { l.Code , l.LocationFrom , l.LocationTo })
                         .Where(g => g.Count() > 1)
                         .Select(g => g.Skip(1))
                         .ToList();

            var ruleResults = new List<RuleResult>();
            treeLossIndicators.ForEach(loss =>
                ruleResults.Add(
                    new RuleResult
                    {
                        Instance = loss,
                        Message = duplicates.Any(dup => dup.Any(d => d.Id == loss.Id))
                            ? $"Duplicate Loss Indicator in the same location."
                            : null
                    }
                )
            );

            return ruleResults;
        }
    }
}
