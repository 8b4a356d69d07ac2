/*
 * Applies the inherited CollectedHasData check only to stump plot measurements.
 */
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Domain.Enum;
using System.Linq;
using SYDAFEN.Common.Domain.ViewModel.Site;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.Data;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Site
{
    public class StumpTallyCollectedHasData : CollectedHasData
    {
        public StumpTallyCollectedHasData(IGlobal global)
            : base(global)
        {
        }

        public override RuleResult Validate(ValidationData data, object instance, object value)
        {
            var result = new RuleResult();
            var measurement = (PlotMeasurement)instance;

            if (measurement.MeasurementType == PlotMeasurementType.Stumps)
            {
                // Loads the stump tally rows of the validated stump measurement into the inherited
                // Collection, then defers to the base rule. Any other measurement type gets an
                // empty result.
                Collection = Global.PlotMeasurement(PlotMeasurementType.Stumps, SiteVisitSequence.Validated).StumpTallyVms.ToList();
                result = base.Validate(data, instance, value);
            }

            return result;
        }
    }
}
