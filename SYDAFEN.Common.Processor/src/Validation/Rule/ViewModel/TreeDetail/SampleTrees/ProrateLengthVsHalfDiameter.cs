/*
 * Warns when a tree's prorated length is greater than half its diameter. If either value is null
 * the rule yields null.
 */
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.SampleTrees
{
    public class ProrateLengthVsHalfDiameter:InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
           
            TreeDetailVm tree = (TreeDetailVm)instance;
            RuleResult ret = null;
            if (tree.ProratedLength != null && tree.Diameter != null )
            {
                // Example: diameter 40 allows up to 20, so 20 passes and 20.5 is flagged.
                if ( tree.ProratedLength > (tree.Diameter * 0.5))
                {
                    ret = "Prorate Length exceeds half tree Diameter.";
                }
            }
             return ret;
               
        }

        
    }
}
