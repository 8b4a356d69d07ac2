/*
 * Judges a tree's in/out status with fixed radii picked by diameter: trees at or above the break
 * of 9 are tested against 11.28 and smaller ones against 5.64. Plot dimensions are not used.
 */
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Tool.InOutCalculator
{
    public class CmiNfiYsmInOutCalculator : InOutCalculatorImpl
    {
        public const float TREE_DIAMETER_PLOT_RADIUS_BREAK = 9;

        public override bool? IsOut(TreeDetailVm tree)
        {
            // A tree with no diameter is reported as in plot (false), never null.
            var ret = false;

            if (tree.Diameter != null)
                ret = (bool)(tree.Diameter >= TREE_DIAMETER_PLOT_RADIUS_BREAK
                    ? InOutCalculatorImpl.FixedTreeIsOut((float?)tree.Distance, 11.28f)
                    : InOutCalculatorImpl.FixedTreeIsOut((float?)tree.Distance, 5.64f));

            return ret;
        }

        public override void SetPlotDimensions(PlotClusterVm pm) { }
    }
}
