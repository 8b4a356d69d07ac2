/*
 * Marks trees numbered 80 through 99 as out whatever their distance. Any other number, including
 * null, goes to the fixed-plot radius check.
 */
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;

namespace SYDAFEN.Common.Processor.Tool.InOutCalculator
{
    public class GcFixedPlotInOutCalculator : VriFixedPlotInOutCalculator
    {
        public override bool? IsOut(TreeDetailVm tree)
        {
            if (tree.Number >= 80 && tree.Number < 100)
                return true;

            return base.IsOut(tree);
        }
    }
}
