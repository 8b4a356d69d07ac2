using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Tool.InOutCalculator
{
    /// <summary>
    /// Used to calculate whether a tree is in or out of the plot
    /// </summary>
    public abstract class InOutCalculatorImpl
    {
        #region Methods

        /// <summary>
        /// Determines if a tree is out of the plot based on if the tree is a point tree and has a distance greater than
        /// the plot's radius.  If this is not the case returns the value of the flag assocaited with the tree
        /// </summary>
        public abstract bool? IsOut(TreeDetailVm tree);

        /// <summary>
        /// Sets the plot dimensions.  If the is a fixed plot, the plot size is set to the plot's tree size code.  If this
        /// is a sized plot the plot dimensions are determined based on the average of the trees diameters (and sometimes 
        /// the heights)
        /// </summary>
        public abstract void SetPlotDimensions(PlotClusterVm pm);
        #endregion

        /// <summary>
        /// Determines if a point tree is out of the plot by comparing its distance to
        /// the plot's radius.
        /// </summary>
        /// <param name="distance">The distance.</param>
        /// <param name="plotRadius">The plot radius.</param>
        public static bool FixedTreeIsOut(float? distance, float? plotRadius)
        {
            // If either distance or radius is missing the tree counts as in, never out.
            bool isOut = false;

            if (distance.HasValue && plotRadius.HasValue)
            {
                // A tree exactly at the radius is in; only a distance strictly greater is out.
                isOut = distance.Value > plotRadius.GetValueOrDefault();
            }

            return isOut;
        }

        #region Constructors

        /// <summary>
        /// Prevent instantiation of base calculator
        /// </summary>
        protected InOutCalculatorImpl() { }

        #endregion
    }
}
