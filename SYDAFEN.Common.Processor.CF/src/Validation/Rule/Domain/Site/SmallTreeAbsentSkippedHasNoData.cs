/*
 * Flags a small-tree plot measurement whose status is NIL or NOC when small-tree grid rows still
 * hold data. The grid rows come from the validated small-tree measurement held by IGlobal, not
 * from the instance passed in. The message uses the status's lookup description.
 */
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.ViewModel.Site;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Strings;
using System.ComponentModel;
using System.Linq;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.Site
{
    public class SmallTreeAbsentSkippedHasNoData : PropertyRule
    {

        #region Fields

        private readonly IGlobal _global;
        private readonly ILookupCache _lookupCache;

        #endregion

        #region Constructors

        public SmallTreeAbsentSkippedHasNoData(IGlobal global, ILookupCache lookupCache)
        {
            _global = global;
            _lookupCache = lookupCache;
        }

        #endregion

        #region Methods

        public override RuleResult Validate(ValidationData data, object instance, object value)
        {
            // On a pass this returns an empty RuleResult with no message set, not null.
            RuleResult result = new RuleResult();
            var measurement = (PlotMeasurement)instance;

            if (measurement.MeasurementType == PlotMeasurementType.SmallTrees)
            {
                // The rows are read for the SmallTrees type and the Validated sequence, whatever
                // instance is being checked.
                var records = _global.PlotMeasurement(PlotMeasurementType.SmallTrees, SiteVisitSequence.Validated).SmallTreeGridVms;
                if (measurement.MeasurementStatus == "NIL" || measurement.MeasurementStatus == "NOC")
                {
                    // A single row with any nonzero tree count or any species entered is enough;
                    // for example TreeCount2 = 3 triggers the message.
                    if (records.Any(item => item.TreeCount1 != 0 || item.TreeCount2 != 0 || item.TreeCount3 != 0 || !item.TreeSpecies.IsNullOrWhiteSpace()))
                    {
                        result.Message = string.Format("Marked {0} but data was collected.", _lookupCache.Description("MeasurementStatus", measurement.MeasurementStatus));
                    }
                }
            }

            return result;
        }

        #endregion

    }
}
