namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.SampleTrees
{
    using SYDAFEN.Common.Domain.Validation;
    using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
    using SYDAFEN.Common.Processor.Validation.Rule.Core;
    using SYDAFEN.Common.Utility.Tracking;

    public class LsoVsCrownClass : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var treeDetail = (TreeDetailVm)instance;

            // Only trees with a sample flag set are checked.
            return (treeDetail.CrownClass == "I" || treeDetail.CrownClass == "S") && treeDetail.IsSampleTreeFlagUsed
                ? "Sample Tree cannot be Crown Class I or S."
                : null;
        }
    }
}
