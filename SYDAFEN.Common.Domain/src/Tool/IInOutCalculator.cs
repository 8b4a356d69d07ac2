/*
 * Decides from a tree detail view model whether the tree is out, and returns a nullable bool so
 * that no answer is possible.
 */
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;

namespace SYDAFEN.Common.Domain.Tool
{
    public interface IInOutCalculator
    {
        bool? CalculateIsOut(TreeDetailVm tvm);
    }
}
