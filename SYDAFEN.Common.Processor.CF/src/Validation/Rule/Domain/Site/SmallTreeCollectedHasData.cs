/*
 * Flags a small tree plot measurement with status "COL" whose small tree grid holds no usable row.
 * The instance supplies only the type and the status; the grid rows are read from the small tree
 * plot measurement held by IGlobal. Other types and statuses return an empty RuleResult.
 */
#region
using System.Linq;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.Site;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Domain.Data;
#endregion

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Site
{
    public class SmallTreeCollectedHasData : PropertyRule
    {
        private readonly IGlobal _global;
        public SmallTreeCollectedHasData(IGlobal global)
        {
            _global = global;
        }

        #region Overrides of PropertyRule

        public override RuleResult Validate(ValidationData data, object instance, object value)
        {
            var result = new RuleResult();
            var measurement = (PlotMeasurement)instance;
            if (measurement.MeasurementType == PlotMeasurementType.SmallTreePlot)
            {
                var items = _global.PlotMeasurement(PlotMeasurementType.SmallTreePlot).SmallTreeGridVms;
                // Species and a positive count must be on the same row. A row with a species but
                // all counts at 0, plus another row with counts but a blank species, still fails.
                if (measurement.MeasurementStatus == "COL" && !items.Any(item => ! item.TreeSpecies.IsNullOrWhiteSpace() &&
                    (item.TreeCount1 > 0 || item.TreeCount2 > 0 || item.TreeCount3 > 0)))
                {
                    result.Message = "Marked collected but has no data.";
                }
            }
            return result;
        }
        #endregion
    }
}
