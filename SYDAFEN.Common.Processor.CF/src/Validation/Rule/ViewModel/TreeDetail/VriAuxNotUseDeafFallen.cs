using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
    /// <summary>
    /// Rejects the dead fallen stance "D F" in the cases tested below, depending on the plot
    /// cluster's setting.
    /// </summary>
    public class VriAuxNotUseDeafFallen : InstanceRule
    {
        private readonly IDataGlobal _dataGlobal;
        private readonly IGlobal _global;

        public VriAuxNotUseDeafFallen(IGlobal global, IDataGlobal dataGlobal)
        {
            _dataGlobal = dataGlobal;
            _global = global;
        }

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
           
            var tree = (TreeDetailVm) instance;

            // The message is raised only when the measurement type is Auxiliary, the available
            // cluster disallows auxiliary dead or fallen, and the stance is exactly "D F".
            var err = 
                (tree.PlotMeasurementType == PlotMeasurementType.Auxiliary &&
                    !_global.GetAvailableTreePlotCluster().CanUseAuxiliaryPlotDeadOrFallen && (tree.TreeExtantStance == "D F"))
                    ? "Dead Fallen not allowed in Aux Plot." : null;

            return err;
             
        }
    }
}
