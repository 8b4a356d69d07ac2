using SYDAFEN.Common.ViewModel.Model.Site;
namespace SYDAFEN.Common.ViewModel.Tool
{
    /// <summary>
    /// Used for Mapping the BITS Parameters to the InOut Viewmodel
    /// </summary>
    public interface IInOutCalculatorPlotParameters
    {
        /// <summary>
        /// Pushes the settings of the given plot cluster into the in/out calculator model.
        /// </summary>
        void UpdatePlotParameters(PlotClusterVm pvm);
    }
}
