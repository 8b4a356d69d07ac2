/*
 * Fixed-plot rule that puts every tree numbered 80 through 99 out and leaves all others to the VRI
 * fixed-plot test.
 */
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;


namespace SYDAFEN.Common.Processor.Tool.InOutCalculator
{
    public class GcFixedPlotInOutCalculator : VriFixedPlotInOutCalculator
    {
        public override bool? IsOut(TreeDetailVm tree)
        {
            if (tree.Number >= 80 && tree.Number <= 99)
            {
                return true;
            }

            return base.IsOut(tree);
        }
    }
}
