using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Tool.InOutCalculator
{
    /// <summary>
    /// Special tree size calculator that ignores all tree dimensions
    /// </summary>
    public class NullInOutCalculator : InOutCalculatorImpl
    {
        #region Overrides
        
        /// <summary>
        /// Determines if a tree is out of the plot based on if the tree is a point tree and has a distance greater than
        /// the plot's radius.  If this is not the case returns the value of the flag assocaited with the tree
        /// </summary>
        public override bool? IsOut(TreeDetailVm tree)
        {
            // This calculator ignores all dimensions and returns the stored flag, which may be
            // null.
            return tree.IsOutOfPlot;
        }

        /// <summary>
        /// Sets the plot dimensions.  If the is a fixed plot, the plot size is set to the plot's tree size code.  If this
        /// is a sized plot the plot dimensions are determined based on the average of the trees diameters (and sometimes 
        /// the heights)
        /// </summary>
        public override void SetPlotDimensions(PlotClusterVm pm)
        {
        }

        #endregion
    }
}
