/*
 * For site trees with a measure code, ties the bored diameter to the code: WHO, PRE and NOC need
 * it blank, while PTH, NOP, ROT, CRC and OUT need it filled in.
 */
namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.SampleTrees
{
    using SYDAFEN.Common.Domain.Validation;
    using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
    using SYDAFEN.Common.Processor.Validation.Rule.Core;
    using SYDAFEN.Common.Utility.Tracking;

    public class BoringDiameterVsMeasureCode : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var treeDetail = (TreeDetailVm)instance;

            // Contains is a substring test on the comma-separated list; a code found in neither
            // list passes whether or not a diameter is entered.
            return treeDetail.IsSiteTree && treeDetail.AgeMeasure != null ? treeDetail.DiameterAtBoringHeight != null ?
                "WHO,PRE,NOC".Contains(treeDetail.AgeMeasure) ? "Bored Diameter must be blank for non-cored tree."
                : null : "PTH,NOP,ROT,CRC,OUT".Contains(treeDetail.AgeMeasure) ? "Bored Diameter cannot be null for cored tree." : null
            : null;
        }
    }
}
