/*
 * For site trees with measure code NOC or PRE, rejects any entered age value: microscope, boring
 * or total age, prorated length or ring count, or missed years to pith.
 */
namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.SampleTrees
{
    using SYDAFEN.Common.Domain.Validation;
    using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
    using SYDAFEN.Common.Processor.Validation.Rule.Core;
    using SYDAFEN.Common.Utility.Tracking;

    public class MeasureCodeNocPreVsAge : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var treeDetail = (TreeDetailVm)instance;

            // A single non-null field among the six is enough to fail, and the code is matched by
            // a substring test on the list.
            return treeDetail.IsSiteTree && treeDetail.AgeMeasure != null && "NOC,PRE"
                .Contains(treeDetail.AgeMeasure) && (treeDetail.MicroscopeAge != null || treeDetail.BoringAge != null || treeDetail.TotalAge != null
                || treeDetail.ProratedLength != null || treeDetail.ProratedRingCount != null || treeDetail.AgeCoreMissedYears != null)
                ? "Measure Code NOC/PRE cannot have any age values." : null;
        }
    }
}
