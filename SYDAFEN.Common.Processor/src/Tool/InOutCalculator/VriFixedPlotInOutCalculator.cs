/*
 * Fixed-radius plot rule: the plot radius from SetPlotDimensions and the tree's distance go to
 * FixedTreeIsOut, which gives the answer.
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
            return FixedTreeIsOut(tree.Distance, _plotRadius);
        }

        public override void SetPlotDimensions(PlotClusterVm pm)
        {
            _plotRadius = pm.PlotRadius;
        }
    }
}
