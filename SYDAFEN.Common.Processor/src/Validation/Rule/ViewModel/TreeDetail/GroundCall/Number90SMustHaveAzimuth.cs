/*
 * Requires an azimuth on trees numbered 80 to 99, both ends included. A tree with no number, a
 * number outside that range, or an azimuth already set yields null.
 */
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.GroundCall
{
    public class Number90SMustHaveAzimuth : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            TreeDetailVm tree =(TreeDetailVm) instance;
            // The interpolated bounds are the same literals as the range test.
            return tree.Number.HasValue && tree.Number.Value >= 80 && tree.Number.Value <= 99 && !tree.Azimuth.HasValue ?
             $"Trees {80} to {99} must have an azimuth.":null;
        }
    }
}
