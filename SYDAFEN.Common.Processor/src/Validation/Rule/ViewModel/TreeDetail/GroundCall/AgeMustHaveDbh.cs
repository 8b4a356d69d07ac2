/*
 * Requires a diameter on any tree that has a total age. A tree with TotalAge set and Diameter
 * empty gets the message; every other combination gets null.
 */
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.GroundCall
{
    public class AgeMustHaveDbh : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            TreeDetailVm tree=(TreeDetailVm)instance;
            return tree.TotalAge.HasValue && ! tree.Diameter.HasValue? "DBH required for tree with Age." : null;
        }
    }
}
