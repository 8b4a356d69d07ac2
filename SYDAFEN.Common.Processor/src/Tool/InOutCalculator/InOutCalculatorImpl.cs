/*
 * Base for the in/out strategies, with a shared fixed-radius test. A tree is out only when both
 * distance and radius are known and distance exceeds radius, so a tree exactly on the radius
 * counts as in.
 */
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Tool.InOutCalculator
{
    public abstract class InOutCalculatorImpl
    {
        public abstract bool? IsOut(TreeDetailVm tree);
        public abstract void SetPlotDimensions(PlotClusterVm pm);

        public static bool FixedTreeIsOut(float? distance, float? plotRadius)
        {
            var ret = !(distance is null || plotRadius is null) && distance > (float)plotRadius;

            return ret;
        }
    }
}
