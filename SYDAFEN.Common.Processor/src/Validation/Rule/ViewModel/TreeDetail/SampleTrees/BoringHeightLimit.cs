/*
 * Checks boring height on site trees with a measure code: an entered height above 3.0 m fails, and
 * a missing height fails unless the code is WHO, PRE or NOC.
 */
namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.SampleTrees
{
    using SYDAFEN.Common.Domain.Validation;
    using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
    using SYDAFEN.Common.Processor.Validation.Rule.Core;
    using SYDAFEN.Common.Utility.Tracking;

    public class BoringHeightLimit : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var treeDetail = (TreeDetailVm)instance;

            if (treeDetail.IsSiteTree && treeDetail.AgeMeasure != null)
            {
                if (treeDetail.AgeMeasurementHeight != null)
                {
                    // Once a height is entered only the limit applies, so the required check below
                    // runs only when the height is null; exactly 3.0 passes.
                    return treeDetail.AgeMeasurementHeight > 3.0 ? "Boring Height exceeds 3m." : null;
                }

                if (!"WHO,PRE,NOC".Contains(treeDetail.AgeMeasure))
                {
                    return "Boring Height is required for cored tree.";
                }
            }

            return null;
        }
    }
}
