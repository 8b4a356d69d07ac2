/*
 * Reports missing damage agents on enhanced trees. Trees with measurement anomaly "Z" are exempt,
 * and so are trees that are not enhanced. The result targets the DamageAgent0 property.
 */
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;
using System.Linq;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
    public class TreeNeedsDamageAgents : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var treeDetailVm = (TreeDetailVm)instance;

            if (treeDetailVm.MeasurementAnomaly == "Z")
            {
                return null;
            }

            // There are two failing cases: an empty damage list, or a first damage that is a
            // placeholder. The first entry is cast to SelfTracking so that IsPlaceHolder can be
            // read.
            var result = treeDetailVm.IsEnhancedTree() ? (!treeDetailVm.TreeDamages.Any() || ((SelfTracking)treeDetailVm.TreeDamages[0]).IsPlaceHolder)
                ? new RuleResult
                {
                    Message = "missing Damage Agents.",
                    Instance = treeDetailVm,
                    Properties = new[] { "DamageAgent0" }
                } : null : null;

            return result;
        }
    }
}
