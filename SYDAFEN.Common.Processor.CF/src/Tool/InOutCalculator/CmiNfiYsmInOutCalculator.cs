using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Tool.InOutCalculator
{
    /// <summary>
    /// Calculator for sub plots (CMI/NFI fixed sized plots)
    /// </summary>
    public class CmiNfiYsmInOutCalculator : InOutCalculatorImpl
    {
        #region Public Values

        /// <summary>
        /// Any tree that has a diameter >= 9.0 cm is defined as a Large Tree (LT). Small Tree (ST) subplots have a
        /// 5.64 m radius. Large Tree (LT) subplots have an 11.28 m radius.
        /// </summary>
        public const float TREE_DIAMETER_PLOT_RADIUS_BREAK = 9.0f;

        #endregion

        #region Overrides

        /// <summary>
        /// Determines if a tree is out of the plot based on if the tree is a point tree and has a distance greater than
        /// the plot's radius.  If this is not the case returns the value of the flag assocaited with the tree
        /// </summary>
        public override bool? IsOut(TreeDetailVm tree)
        {
            // A tree with no diameter is treated as in, whatever its distance.
            bool isOut = false;
            if (tree.Diameter.HasValue)
            {
                // Trees at or above the 9.0 cm break use the 11.28 m large tree radius, others
                // 5.64 m. Example: 9.0 cm at 8 m is in, 8.9 cm at 8 m is out.
                isOut = tree.Diameter >= TREE_DIAMETER_PLOT_RADIUS_BREAK ? FixedTreeIsOut(tree.Distance, 11.28f) : FixedTreeIsOut(tree.Distance, 5.64f);
            }
            return isOut;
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
