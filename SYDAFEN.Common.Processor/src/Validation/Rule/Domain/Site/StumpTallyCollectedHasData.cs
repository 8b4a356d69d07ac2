/*
 * Runs the collected-has-data check for stump tally measurements. It checks the stump tally rows
 * of the global STUMPT plot measurement, not anything held on the instance.
 */
using System.Linq;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Site
{
    public class StumpTallyCollectedHasData : CollectedHasData
    {
        public StumpTallyCollectedHasData(IGlobal global)
            : base(global)
        {
        }

        public override Core.RuleResult Validate(ValidationData data, object instance, object value)
        {
            // Measurements of any other type get this empty RuleResult back.
            var result = new Core.RuleResult();
            var measurement = (PlotMeasurement)instance;
            if (measurement.MeasurementType == PlotMeasurementType.STUMPT)
            {
                // The rows are copied into a list before the base call reads Collection.
                this.Collection = Global.PlotMeasurement(PlotMeasurementType.STUMPT).StumpTallyVms.ToList();
                result = base.Validate(data, instance, value);
            }

            return result;
        }
    }
}
