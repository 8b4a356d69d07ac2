/*
 * Requires a diameter on a tree detail that has a total age. A message results only when TotalAge
 * has a value and Diameter does not, so trees without an age always pass.
 */
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail.GroundCall
{
    public class AgeMustHaveDbh : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var treeDetail = (TreeDetailVm)instance;

            string msg = !treeDetail.TotalAge.HasValue || treeDetail.Diameter.HasValue ? null : "DBH required for tree with Age.";

            return (RuleResult)msg;
        }
    }
}
