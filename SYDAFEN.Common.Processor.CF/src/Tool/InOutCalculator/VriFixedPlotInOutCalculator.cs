/*
 * Judges trees against a fixed-radius plot. SetPlotDimensions caches the plot radius, and IsOut
 * passes that radius with the tree's distance to the shared FixedTreeIsOut check.
 */
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Tool.InOutCalculator
{
    public class VriFixedPlotInOutCalculator : InOutCalculatorImpl
    {
        private float? _plotRadius;

        public override bool? IsOut(TreeDetailVm tree)
        {
            return InOutCalculatorImpl.FixedTreeIsOut(tree.Distance, _plotRadius);
        }

        public override void SetPlotDimensions(PlotClusterVm pm)
        {
            _plotRadius = pm.PlotRadius;
        }
    }
}
