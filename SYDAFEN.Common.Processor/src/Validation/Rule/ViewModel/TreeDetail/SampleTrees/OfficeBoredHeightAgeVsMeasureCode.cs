/*
 * For a site tree with a microscope age, flags the age measure codes WHO and NOC, as the message
 * says the office age must be empty for them. Other codes, no microscope age, or a tree that is
 * not a site tree yields null.
 */
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.SampleTrees
{
    public class OfficeBoredHeightAgeVsMeasureCode : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            TreeDetailVm tree =(TreeDetailVm) instance;
            RuleResult ret = null;
            if(tree.IsSiteTree)
            {
                if (tree.MicroscopeAge.HasValue)
                {
                    ret = tree.AgeMeasure == "WHO"||tree.AgeMeasure=="NOC" ?"Office Age must be empty for WHO/NOC.":null;
        
                }

            }
             return ret;

        }

       
    }

}
