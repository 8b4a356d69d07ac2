/*
 * Flags repeated tree loss indicators within the collection passed as the instance. Indicators
 * sharing Code, LocationFrom and LocationTo form a group, and every member after the first in a
 * group is marked as a duplicate. One result is built per indicator, so unique indicators and the
 * first of each group get a null message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeLoss
{
    public class TreeLossCodeFromToUnique : InstanceRule
    {
        #region Constructors and Destructors

        public TreeLossCodeFromToUnique()
        {
        }

        #endregion

        #region Public Methods and Operators

        public override RuleResult Validate(
            ValidationData data, ISelfTracking instance)
        {
            var treeLosses = (IIdSelfTrackingCollection<TreeLossIndicatorVm>) instance;

            // Skip(1) leaves each group's first member unflagged; e.g. three indicators with the
            // same code, 1 to 3, form one group and only the second and third are flagged.
            List<IEnumerable<TreeLossIndicatorVm>> duplicates = treeLosses
                .GroupBy(
                    l =>
                        new
                        {
                            l.Code,
                            l.LocationFrom,
                            l.LocationTo
                        }).Where(g => g.Count() > 1)
                .Select(g => g.Skip(1)).ToList();

            var results = new List<RuleResult>();
            // Flagged indicators are matched by Id rather than by reference, and every result
            // carries its own indicator as Instance.
            treeLosses.ForEach(
                loss =>
                    results.Add(
                        new RuleResult
                        {
                            Instance = loss,
                            Message = duplicates.Any(dup => dup.Any(d => d.Id == loss.Id))
                                ? string.Format(
                                    "Duplicate Loss Indicator in the same location.",
                                    loss.LocationFrom,
                                    loss.LocationTo)
                                : null
                        }));

            return results;
        }

        #endregion
    }
}
