/*
 * Requires a distance for trees recorded as outside the plot, but only when the available tree
 * plot cluster from the global state is variable radius.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
    public class TreeOutOfStemMapDistanceNotDefault : InstanceRule
    {
        private readonly IGlobal _global;

        public TreeOutOfStemMapDistanceNotDefault(IGlobal global)
        {
            _global = global;
        }

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var treeDetailVm = (TreeDetailVm)instance;

            var treePlotCluster = _global.GetAvailableTreePlotCluster();

            // The message appears only when the cluster is variable radius, the tree is not in the
            // plot, and the IsNullOrZero check on Distance holds. A fixed-radius cluster always
            // passes.
            var message = treePlotCluster.IsVariableRadius && !treeDetailVm.IsInPlot && treeDetailVm.Distance.IsNullOrZero() ?
                "Out of Plot tree needs distance." : null;

            return message;
        }
    }
}
