/*
 * Checks, for tree records of the TM plot measurement type only, that azimuth and distance from
 * plot centre are entered as a pair; a returned string is the failure message and null passes.
 */
namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
    using SYDAFEN.Common.Domain.Enum;
    using SYDAFEN.Common.Domain.Validation;
    using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
    using SYDAFEN.Common.Processor.Validation.Rule.Core;
    using SYDAFEN.Common.Utility.Extensions;
    using SYDAFEN.Common.Utility.Numerics;
    using SYDAFEN.Common.Utility.Tracking;

    public class BothAzimuthAndDistanceFromPlotCenterDefaultOrNotDefault : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var treeDetail = (TreeDetailVm)instance;

            if (treeDetail.PlotMeasurementType != PlotMeasurementType.TM)
            {
                return null;
            }

            // Fails when exactly one of the two has a value, or when azimuth is set while distance
            // is null or zero: azimuth 90 with distance 0 fails, and both empty passes.
            if (!((!treeDetail.Azimuth.HasValue || !treeDetail.Distance.IsNullOrZero()) &&
                  !(treeDetail.Distance.HasValue ^ treeDetail.Azimuth.HasValue)))
            {
                return "Both or neither azimuth and distance must be entered.";
            }

            return null;
        }
    }
}
