/*
 * Treats a tree with a total height as a sample tree, and requires such a tree to have a crown
 * class of D, C or H.
 */
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Domain.Validation;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.GroundCall
{
    public class SampleTreeHeightCrownClassValid : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var vm = ((TreeDetailVm)instance);
            // The test uses substring containment on "DCH", so "D", "C" and "H" pass. Multi-letter
            // values such as "DC" or "CH" also pass, while "I" fails. Trees without a total height
            // always pass.
            return vm.TotalHeight.HasValue ? (vm.CrownClass.IsNullOrEmpty() ? "Sample Tree needs Crown Class" : (!"DCH".Contains(vm.CrownClass) ? "Sample Tree Crown Class should be D,C,H" : null)) : null;
        }
    }
}
