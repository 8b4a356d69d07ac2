/*
 * Decides whether a tree lies outside a plot by testing its distance against a radius chosen by
 * its diameter. SetPlotDimensions stores the radii and shape that IsOut reads, so it must run
 * first for each plot.
 */
using SYDAFEN.Common.Domain.Enum;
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

        /// <summary>
        /// Trees without a diameter, or flagged as dropped or out of plot, give false. A diameter
        /// of 3.5 is below 4.0 and is tested against the subplot radius whatever the shape. A
        /// diameter of 4.0 is tested only when the shape is "CI"; otherwise the result stays false.
        /// </summary>
        public override bool? IsOut(TreeDetailVm tree)
        {
            var isOut = false;
            if (tree.Diameter.HasValue && !tree.IsDroppedOrOutOfPlotSampleTree)
            {
                // TDBH >= 4
                if (tree.Diameter >= TREE_DIAMETER_PLOT_RADIUS_BREAK && tree.Diameter != null)
                {
                    // If circular  
                    if (_plotShape == "CI")
                    {
                        isOut = FixedTreeIsOut(tree.Distance, _radius);
                    }
                }
                //TDBH < 4
                else 
                {
                    isOut = FixedTreeIsOut(tree.Distance, _subPlotRadius);
                }
            }

            return isOut;
        }

        public override void SetPlotDimensions(PlotClusterVm pm)
        {
            _radius = pm.PlotRadius;
            _subPlotRadius = pm.SmallTreeSubPlotRadius;
            _plotShape = pm.PlotShape;
        }
    }
}
