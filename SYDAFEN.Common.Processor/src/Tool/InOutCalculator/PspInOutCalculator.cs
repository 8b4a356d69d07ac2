/*
 * Decides whether a tree falls outside the plot, using the main radius for trees of diameter 4.0
 * or more and the small-tree sub-plot radius for smaller ones.
 */
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.ViewModel.Model.Site;


namespace SYDAFEN.Common.Processor.Tool.InOutCalculator
{
    public class PspInOutCalculator : InOutCalculatorImpl
    {
        public const float TREE_DIAMETER_PLOT_RADIUS_BREAK = 4.0F;

        private float? _radius;
        private float? _subPlotRadius;
        private string _plotShape;

        public override bool? IsOut(TreeDetailVm tree)
        {
            var result = false;

            // A null diameter, or a dropped or out-of-plot sample tree, counts as in.
            if (tree.Diameter != null && !tree.IsDroppedOrOutOfPlotSampleTree)
            {                
                if (tree.Diameter >= TREE_DIAMETER_PLOT_RADIUS_BREAK)
                {
                    // Large trees are tested only on a "CI" plot; for example, a diameter of 4.0
                    // on any other shape stays in.
                    if (_plotShape == "CI")
                        result = FixedTreeIsOut(tree.Distance, _radius);
                }
                else
                    result = FixedTreeIsOut(tree.Distance, _subPlotRadius);
            }

            return result;
        }

        public override void SetPlotDimensions(PlotClusterVm pm)
        {
            _radius = pm.PlotRadius;
            _subPlotRadius = pm.SmallTreeSubPlotRadius;
            _plotShape = pm.PlotShape;
        }
    }
}
