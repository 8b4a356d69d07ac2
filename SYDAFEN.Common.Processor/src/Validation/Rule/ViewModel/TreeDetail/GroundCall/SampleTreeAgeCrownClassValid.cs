/*
 * For a tree with a microscope age, requires a crown class of D, C or H. It gives one message when
 * the class is empty and another when the class is not one of those letters.
 */
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using System;
using System.Linq;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.GroundCall
{
    public class SampleTreeAgeCrownClassValid : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            TreeDetailVm tree=(TreeDetailVm)instance;
            // Contains is a substring test against "DCH", so besides D, C and H, values such as
            // "DC" or "CH" also pass.
            if (tree.MicroscopeAge.HasValue)
                return tree.CrownClass.IsNullOrEmpty()?"Sample Tree needs Crown Class":
                    !"DCH".Contains(tree.CrownClass)?"Sample Tree Crown Class should be D,C,H":null;
            return null;
        }

        
    }
}
