/*
 * Reports a tree that lies outside the plot, unless it is a dropped or out-of-plot sample tree or
 * the current plot cluster uses a variable radius. Trees that are in the plot, or excused, return
 * null before the cluster is looked up.
 */
using         SYDAFEN.Common.Domain.Validation;
using         SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using         SYDAFEN.Common.ViewModel.Model.Site;
using         SYDAFEN.Common.ViewModel.Model.TreeDetail;
using         SYDAFEN.Common.Processor.Data;
using         SYDAFEN.Common.Processor.Validation.Rule.Core;
using         SYDAFEN.Common.Utility.Tracking;
namespace
               SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail {
    public class TreeOutOfFixedRadius : InstanceRule {
        private readonly IGlobal _global;
        public TreeOutOfFixedRadius(IGlobal global) {
            _global = global;
        }
        public override RuleResult Validate(ValidationData validation,ISelfTracking instance) {
            var tree = (TreeDetailVm)instance;
            // Both exemptions are read from the tree itself, so most trees pass without touching
            // the shared global state.
            if ( tree.IsInPlot || tree.IsDroppedOrOutOfPlotSampleTree) {
                return null;
            }
            var cluster = _global.GetAvailableTreePlotCluster();
            // In a variable-radius cluster, being out of the plot is not reported here, so only
            // fixed-radius clusters produce the message.
            if ( cluster.IsVariableRadius ) {
                return null;
            }
            return "is out of the plot."; //Out of plot
        }
    }
}
