/*
 * Runs the AbsentSkippedHasNoData base check for stump tally measurements. It gives the base the
 * stump tally rows of the global STUMPT plot measurement as the collection to check.
 */
using System.Linq;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Site
{
    public class StumpTallyAbsentSkippedHasNoData : AbsentSkippedHasNoData
    {
        public StumpTallyAbsentSkippedHasNoData(IGlobal global, ILookupCache lookupCache)
            : base(global, lookupCache)
        {
        }

        public override Core.RuleResult Validate(ValidationData data, object instance, object value)
        {
            var result = new Core.RuleResult();

            var measurement = (PlotMeasurement)instance;
            // A null instance, a different measurement type, or a missing global measurement or
            // row list returns null without calling the base.
            if (measurement != null && measurement.MeasurementType == PlotMeasurementType.STUMPT)
            {
                var pm = Global.PlotMeasurement(PlotMeasurementType.STUMPT);
                if (pm != null && pm.StumpTallyVms != null)
                {
                    // Collection must be assigned before the base call, because the base reads it.
                    this.Collection = pm.StumpTallyVms.ToList();
                    return base.Validate(data, instance, value);
                }
            }

            return null;
        }
    }
}
