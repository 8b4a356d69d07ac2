/*
 * For site trees with an age measure, caps boring height at 3 m, and otherwise requires a boring
 * height unless the measure code appears in the listed codes. Trees that are not site trees, or
 * that have no age measure, return null.
 */
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Domain.Validation;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.SampleTrees
{
    public class BoringHeightLimit : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var tree = (TreeDetailVm)instance;
            string message = null;
            if (tree.IsSiteTree && tree.AgeMeasure != null)
            {
                if (tree.AgeMeasurementHeight != null)
                {
                    // The comparison is strict, so exactly 3 passes and 3.1 is flagged.
                    message = tree.AgeMeasurementHeight > 3f
                        ? "Boring Height exceeds 3m."
                        : null;
                }
                else
                {
                    // A substring test on the joined text: "PRE" is found and exempted, while a
                    // code not found in the text gets the message.
                    message = "WHO,PRE,NOC".Contains(tree.AgeMeasure)
                        ? null
                        : "Boring Height is required for cored tree.";
                }
            }
            return message;
        }
    }
}
