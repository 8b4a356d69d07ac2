/*
 * Flags a calibration call whose average tree diameter does not suit the plot's radius type. The
 * check runs only when the call has both total basal area and total density. The calibration plot
 * measurement must also exist and match the radius type given to the constructor. A null result
 * means the call passes.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;
using System;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.GroundCall
{
    public class CalibrationCallAvgDbh : InstanceRule
    {
        private readonly IGlobal _global;
        private readonly bool _isVariableRadius;

        public CalibrationCallAvgDbh(IGlobal global, bool isVariableRadius)
        {
            _global = global;
            _isVariableRadius = isVariableRadius;
        }
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            string result = null;
            CalibrationCall call = (CalibrationCall)instance;
            if (call.TotalBasalArea.HasValue && call.TotalDensity.HasValue)
            {
                // A null measurement means the rule passes without computing anything.
                SYDAFEN.Common.Domain.Data.PlotMeasurement pm = _global.PlotMeasurementNoCreate(PlotMeasurementType.Calibration,
                                                                        SiteVisitSequence.PreDisturbance, (int?)1);
                if (pm != null && pm.IsVariableRadius == _isVariableRadius)
                {
                    // This is the diameter of the circle with the mean basal area, 2·sqrt(BA/N/π).
                    // For example, BA 2 over 100 trees gives 2·sqrt(0.02/π) ≈ 0.16, which is above
                    // the 0.1 limit that the messages call 10cm.
                    var calibrationPlotAvgDbh = 2 * Math.Sqrt(call.TotalBasalArea.Value / call.TotalDensity.Value / Math.PI);
                    if (_isVariableRadius && calibrationPlotAvgDbh < 0.1)
                        result = "Avg DBH < 10cm for Variable radius.";
                    else if (!_isVariableRadius && calibrationPlotAvgDbh > 0.1)
                        result = "Avg DBH > 10cm for Fixed radius.";
                }
            }
            return result;
        }
    }

}
