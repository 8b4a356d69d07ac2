/*
 * Checks a calibration call's average stem diameter against the plot type: a variable-radius plot
 * should average at least 10 cm and a fixed-radius plot at most 10 cm. Each rule instance covers
 * one plot type, chosen by the constructor flag, and only checks when the current visit's TM plot
 * measurement 1 has that same type.
 */
using System;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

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

            var call = (CalibrationCall) instance;
            // Both totals must be present; otherwise the rule returns null and passes.
            if (call.TotalBasalArea != null)
                if (call.TotalDensity != null)
                {
                    var plotMeasurement =
                        _global.PlotMeasurementNoCreate(PlotMeasurementType.TM, SiteVisitSequence.Current, 1);
                    if (plotMeasurement != null && plotMeasurement.IsVariableRadius == _isVariableRadius)
                    {
                        // This is the diameter of the mean basal-area circle, d = 2·sqrt(BA/N/π).
                        // For example, BA 0.01 and N 1 gives about 0.113. Basal area per hectare
                        // in m² and stems per hectare give metres, so 10 cm is 0.1.
                        var avgDbh = 2 * Math.Sqrt(call.TotalBasalArea.Value / call.TotalDensity.Value / Math.PI);
                        // Exactly 0.1 passes either way. With BA 0.02 and N 1 the diameter is
                        // about 0.16, which flags a fixed-radius plot but not a variable-radius
                        // one.
                        if (_isVariableRadius && avgDbh < 0.1)
                            result = "Avg DBH < 10cm for Variable radius.";
                        else if (!_isVariableRadius && avgDbh > 0.1)
                            result = "Avg DBH > 10cm for Fixed radius.";
                    }
                }

            return result;
        }
    }
}
