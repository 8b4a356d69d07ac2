/*
 * Warns when a tree's diameter at boring height lies more than 20% above or below its DBH. The
 * check runs only when both values are present.
 */
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.SampleTrees
{
    public class MaxDiameterAtBoringHeight : InstanceRule
    {
        private readonly ILookupCache _lookupCache;
        public MaxDiameterAtBoringHeight(ILookupCache lookupCache)
        {
            _lookupCache=lookupCache;
        }
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            RuleResult ret=null;
           TreeDetailVm tree=(TreeDetailVm)instance;
        
           if (tree.DiameterAtBoringHeight!=null&&tree.Diameter!=null)
           {
              // The ends of the range are accepted. With DBH 30 the range is about 24 to 36, so
              // 23.5 and 36.5 are flagged while 24.5 and 35.5 pass.
              if(tree.DiameterAtBoringHeight!=null && ((tree.DiameterAtBoringHeight.Value < ((tree.Diameter-tree.Diameter*(0.2)))) ||
                 (tree.DiameterAtBoringHeight.Value > (tree.Diameter+tree.Diameter*(0.2)))))
                {
                    string message="Boring diameter not within 20% of DBH.";
                    ret=message;
                }
           }

           return ret;

        }
       
    }

   
}
