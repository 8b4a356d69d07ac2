/*
 * Turns the tree view model's own IsInvalidTaggingSectorAzimuth flag into an error message; the
 * azimuth-to-sector test is a property of TreeDetailVm, so this rule only reports it.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
    public class ValidAzimuthForSector : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var treeDetail = (TreeDetailVm)instance;
            string result = null;
            if (treeDetail.IsInvalidTaggingSectorAzimuth)
            {
                result = "Tree Azimuth invalid for tree Sector.";
            }
            return result;
        }
    }
}
