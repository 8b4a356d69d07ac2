/*
 * Runs the base absent/skipped no-data check on stump tally measurements. The check is given the
 * stump tallies of the pre-disturbance stump tally measurement.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Domain;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.Site;
using SYDAFEN.Common.Domain.LookUp;
using System.Collections.Generic;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Site
{
    public class StumpTallyAbsentSkippedHasNoData : AbsentSkippedHasNoData
    {
        public StumpTallyAbsentSkippedHasNoData(IGlobal global, ILookupCache lookupCache) : base(global, lookupCache) { }

        public override RuleResult Validate(ValidationData data, object instance, object value)
        {
            RuleResult result = new RuleResult();
            // A null instance, or a measurement of another type, falls through to return null.
            SYDAFEN.Common.Domain.Data.PlotMeasurement measurement = (SYDAFEN.Common.Domain.Data.PlotMeasurement)instance;
            if (measurement != null)
            {
                if (measurement.MeasurementType == SYDAFEN.Common.Domain.Enum.PlotMeasurementType.StumpTally)
                {
                    // The tallies come from the measurement found through Global, not from the
                    // instance passed in, and null is passed as the last argument.
                    SYDAFEN.Common.Domain.Data.PlotMeasurement pm = Global.PlotMeasurement(SYDAFEN.Common.Domain.Enum.PlotMeasurementType.StumpTally, SYDAFEN.Common.Domain.Enum.SiteVisitSequence.PreDisturbance, null);
                    if (pm != null && pm.StumpTallyVms != null)
                    {
                        // Copies the tallies into a new list that is assigned to Collection before
                        // the base check runs.
                        Collection = new List<SYDAFEN.Common.Domain.ViewModel.Site.StumpTallyVm>(pm.StumpTallyVms);

                        return base.Validate(data, instance, value);
                    }
                }
            }
            // Null means no error when there is nothing to check.
            return null;
        }
    }
}
