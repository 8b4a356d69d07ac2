/*
 * Checks that a tree-loss indicator's LocationTo does not exceed the total height of its tree. The
 * tree is found in IGlobal.TreeDetails by matching its Id to the indicator's TreeMeasurementId.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Domain.ViewModel.Site;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Utility.Tracking;
using System.Linq;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeLoss
{
    public class TreeLossLocationToGreaterThanTreeHeight : InstanceRule
    {
        #region Methods

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var treeLossIndicatorVm = (TreeLossIndicatorVm)instance;
            // Single throws unless exactly one loaded tree detail has that Id, so the parent tree
            // must be present in IGlobal.
            var treeDetailVm = Injector.Resolve<IGlobal>().TreeDetails
                .Single(td => td.Id == treeLossIndicatorVm.TreeMeasurementId);

            // A tree with no TotalHeight passes. For example, LocationTo 12 with height 10 gives
            // the error, while 10 with height 10 passes.
            return (treeLossIndicatorVm.LocationTo > treeDetailVm.TotalHeight &&
                treeDetailVm.TotalHeight != null) ? "Loss Indicator To exceeds tree height." : null;
        }

        #endregion
    }
}
