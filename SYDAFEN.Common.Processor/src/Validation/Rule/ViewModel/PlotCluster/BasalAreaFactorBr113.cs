/*
 * Flags a variable-radius plot cluster that has no BasalAreaFactor value while its
 * MeasurementStatus is set to something other than "NOC".
 */
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Enumerable;
using SYDAFEN.Common.Processor.Validation.Rule.Required;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.Processor.Data;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster
{
    public class BasalAreaFactorBr113 : InstanceRule
    {
        public override RuleResult Validate(SYDAFEN.Common.Domain.Validation.ValidationData validation,
                                            ISelfTracking instance)
        {
            PlotClusterVm plotCluster = (PlotClusterVm)instance;
            // Every condition must hold for the message to appear. A null instance, a fixed
            // radius, a BasalAreaFactor value, an empty status or "NOC" each yield null.
            return plotCluster != null &&
                    plotCluster.IsVariableRadius &&
                    !plotCluster.BasalAreaFactor.HasValue &&
                    !plotCluster.MeasurementStatus.IsNullOrEmpty() &&
                    plotCluster.MeasurementStatus != "NOC"
                    ?
                    "Variable Plot requires BAF or Band."
                    :
                    null;
        }
    }
}
