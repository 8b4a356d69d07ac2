/*
 * Validates a tree's azimuth with an azimuth range check. The result depends on the tree's extant
 * stance, the site purpose, the plot measurement category and the plot measurement type.
 */
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Range;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Domain.Validation;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
    public class ValidAzimuthRequiredForTree : InstanceRule
    {
        private readonly IGlobal _global;
        /// <summary>
        /// One range checker is created per rule instance and shared by every call.
        /// </summary>
        private readonly AzimuthRange _check = new AzimuthRange("Azimuth");

        public ValidAzimuthRequiredForTree(IGlobal g)
        {
            _global = g;
        }

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var vm = ((TreeDetailVm)instance);

            // For trees with stance "D F", the azimuth is checked only under the purpose and
            // category conditions on the next line.
            if (vm.TreeExtantStance == "D F")
            {
                // Any purpose other than FixedPlotGroundCalibration or SnagGroundTruth passes, and
                // so does any plot measurement that is not in the Sample category.
                if ((_global.SiteVisit.SitePurpose != SitePurpose.FixedPlotGroundCalibration && _global.SiteVisit.SitePurpose != SitePurpose.SnagGroundTruth) || _global.PlotMeasurement(vm.PlotMeasurementId).Category != PlotMeasurementCategory.Sample) return null;
                // On this path the range result is returned as it is, without the "Azimuth "
                // prefix that the general path adds.
                return _check.Validate(validation, vm, vm.Azimuth);
            }
            // For FieldGps measurements, the range check runs even when the azimuth is empty. For
            // other types, only an entered azimuth is checked.
            var result = (vm.PlotMeasurementType == PlotMeasurementType.FieldGps || vm.Azimuth.HasValue) ? _check.Validate(validation, vm, vm.Azimuth) : null;
            // A result with no message counts as passing.
            return (result == null || result.Message == null) ? null : ("Azimuth " + result.Message);
        }
    }
}
