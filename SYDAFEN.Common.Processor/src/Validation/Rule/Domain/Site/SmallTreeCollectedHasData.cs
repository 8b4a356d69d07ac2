/*
 * Reports a small tree tally measurement that is marked COL when none of its grid rows has data.
 * The rows come from the global SLTT plot measurement's SmallTreeGridVms, not from the instance.
 * The instance supplies only the measurement type and status.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.Site;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Strings;
using System.Linq;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Site
{
    public class SmallTreeCollectedHasData : PropertyRule
    {
        private readonly IGlobal _global;

        public SmallTreeCollectedHasData(IGlobal global)
        {
            _global = global;
        }

        public override Core.RuleResult Validate(ValidationData data, object instance, object value)
        {
            var result = new Core.RuleResult();

            var measurement = (PlotMeasurement)instance;
            if (measurement.MeasurementType == PlotMeasurementType.SLTT)
            {
                var treeGridVms = _global.PlotMeasurement(PlotMeasurementType.SLTT).SmallTreeGridVms;

                if (measurement.MeasurementStatus == "COL")
                {
                    // A row counts as data when its species is not blank and at least one of its
                    // three counts is above zero. A row with a species but all three counts at
                    // zero does not count, and an empty grid fails.
                    if (!treeGridVms.Any(item => !item.TreeSpecies.IsNullOrWhiteSpace() && (item.TreeCount1 > 0 || item.TreeCount2 > 0 || item.TreeCount3 > 0)))
                    {
                        result.Message = "Marked collected but has no data.";
                    }
                }
            }

            return result;
        }
    }
}
