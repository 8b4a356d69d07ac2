/*
 * Flags soil samples in a collection whose Location repeats an earlier sample's location. It
 * returns one result for each sample that has a non-blank location.
 */
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Ecology
{
    public class SoilSampleLocationUnique : InstanceRule
    {
        #region Methods

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            // Blank locations are left out before grouping. In each group, the first sample gets a
            // result with a null message and every later sample gets the repeat message. For
            // example, three samples at "A" give one null result and two errors.
            var ruleResults = new List<RuleResult>();
            ((IIdSelfTrackingCollection<SoilSample>)instance)
                .Where(ss => !ss.Location.IsNullOrWhiteSpace())
                .GroupBy(ss => ss.Location)
                .ForEach(group =>
                        group.ForEach(ss => ruleResults.Add(new RuleResult
                        {
                            Message = ss == group.First() ? null : string.Format("The location ({0}) is repeated. Must be unique.", ss.Location),
                            Instance = ss
                        }))
                        );
            return ruleResults;
        }

        #endregion
    }
}
