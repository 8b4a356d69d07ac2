/*
 * Fallback strategy that computes nothing: it returns the out-of-plot flag already stored on the
 * tree and ignores plot dimensions.
 */
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Tool.InOutCalculator
{
    public class NullInOutCalculator : InOutCalculatorImpl
    {
        public override bool? IsOut(TreeDetailVm tree)
        {
            return tree.IsOutOfPlot;
        }

        public override void SetPlotDimensions(PlotClusterVm pm)
        {
        }
    }
}
