/*
 * Contract for objects that update the plot parameters held in a PlotClusterVm.
 */
namespace SYDAFEN.Common.ViewModel.Tool {
    public interface IInOutCalculatorPlotParameters {
        void UpdatePlotParameters(Model.Site.PlotClusterVm pvm);
    }
}
