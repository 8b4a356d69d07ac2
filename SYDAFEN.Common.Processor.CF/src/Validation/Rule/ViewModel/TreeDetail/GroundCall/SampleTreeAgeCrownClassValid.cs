/*
 * Requires every tree that has a microscope age to have a crown class of D, C or H.
 */
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Extensions;
using System;
using System.Linq;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.GroundCall
{
    public class SampleTreeAgeCrownClassValid : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            TreeDetailVm tree = (TreeDetailVm)instance;
            if (tree.MicroscopeAge.HasValue)
            {
                // This check must come first, because string.Contains throws on a null argument.
                if (tree.CrownClass.IsNullOrEmpty())
                    return "Sample Tree needs Crown Class";
                
                // Uses substring matching on "DCH", so codes such as "DC" or "CH" also pass.
                if ("DCH".Contains(tree.CrownClass) == false)
                    return "Sample Tree Crown Class should be D,C,H";
            }
            return null;
        }
    }
}
