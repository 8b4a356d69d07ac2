/*
 * For an SLTT plot measurement marked "NIL" or "NOC", fails if any small tree grid row has data. A
 * row has data if any of its three tree counts is nonzero or its species is filled in. The grid
 * rows come from the global current-visit SLTT measurement, not from the instance. Other
 * measurement types pass with an empty result.
 */
using System.Linq;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Domain.ViewModel.Site;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Site
{
    public class SmallTreeAbsentSkippedHasNoData : PropertyRule
    {
        private readonly IGlobal _global;
        private readonly ILookupCache _lookupCache;

        public SmallTreeAbsentSkippedHasNoData(IGlobal global, ILookupCache lookupCache)
        {
            _global = global;
            _lookupCache = lookupCache;
        }

        public override RuleResult Validate(ValidationData data, object instance, object value)
        {
            var ruleResult = new RuleResult();

            var plotMeasurement = (PlotMeasurement) instance;

            if (plotMeasurement.MeasurementType == PlotMeasurementType.SLTT)
            {
                // Read only for SLTT types, and always from the current visit's SLTT measurement,
                // so the rule assumes that the instance and that global measurement describe the
                // same plot.
                var smallTreeGridVms = _global.PlotMeasurement(PlotMeasurementType.SLTT, SiteVisitSequence.Current).SmallTreeGridVms;
                if (plotMeasurement.MeasurementStatus == "NIL" || plotMeasurement.MeasurementStatus == "NOC")
                {
                    // For example, a row with counts 0, 0, 0 and a blank species is treated as
                    // empty. A single count of 1, or any species code, fails the rule.
                    if (smallTreeGridVms.Any(item => (item.TreeCount1 != 0 || item.TreeCount2 != 0 || item.TreeCount3 != 0 || !item.TreeSpecies.IsNullOrWhiteSpace())))
                    {
                        // The status code is shown through its lookup description, so the message
                        // reads in the user's terms.
                        ruleResult.Message = string.Format("Marked {0} but data was collected.", _lookupCache.Description("MeasurementStatus", plotMeasurement.MeasurementStatus));
                    }
                }
            }
            // An empty RuleResult with no message is returned when the check passes.
            return ruleResult;
        }
    }
}
