/*
 * Flags a tree detail whose diameter at boring height lies more than 20% away from its Diameter
 * value. It returns the message when the check fails, or null when the check passes or cannot run.
 */
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.SampleTrees
{
    public class MaxDiameterAtBoringHeight : InstanceRule
    {
        private readonly ILookupCache _lookupCache;

        public MaxDiameterAtBoringHeight(ILookupCache lookupCache)
        {
            _lookupCache = lookupCache;
        }

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            string errorMessage = null;
            var treeDetail = (TreeDetailVm)instance;

            // If either diameter is missing, the check is skipped and the rule passes.
            if (treeDetail.DiameterAtBoringHeight != null)
            {
                if (treeDetail.Diameter != null)
                {
                    // Both bounds are inclusive. For example, a Diameter of 30 gives limits 24 and
                    // 36, so a boring diameter of 23.9 fails and one of 36 passes.
                    double? upperLimit = treeDetail.Diameter * 0.2 + treeDetail.Diameter;
                    double? lowerLimit = treeDetail.Diameter - treeDetail.Diameter * 0.2;

                    if (treeDetail.DiameterAtBoringHeight < lowerLimit || treeDetail.DiameterAtBoringHeight > upperLimit)
                    {
                        errorMessage = "Boring diameter not within 20% of DBH.";
                    }
                }
            }

            return errorMessage;
        }
    }
}
