/*
 * Runs the collected-has-data check for shrub tally measurements, giving the base class the
 * measurement's own ShrubTallies as the collection to check.
 */
using System.Linq;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Site
{
    public class ShrubsCollectedHasData : CollectedHasData
    {
        public ShrubsCollectedHasData(IGlobal global)
            : base(global)
        {
        }

        public override Core.RuleResult Validate(ValidationData data, object instance, object value)
        {
            // Measurements of any other type get this empty RuleResult back, not null.
            var result = new Core.RuleResult();

            var measurement = (PlotMeasurement)instance;
            if (measurement.MeasurementType == PlotMeasurementType.SHRUBT)
            {
                // Collection must be assigned before the base call, because the base reads it.
                this.Collection = measurement.ShrubTallies.ToList();
                result = base.Validate(data, instance, value);
            }

            return result;
        }
    }
}
