/*
 * Requires a basal area factor on a variable-radius plot cluster that has a real measurement
 * status. The message is returned only when every exemption below fails.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster
{
    public class BasalAreaFactorBr113 : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var plotCluster = (PlotClusterVm) instance;

            // A null cluster, a fixed-radius plot, a BAF already entered, an empty status or
            // status "NOC" each return null.
            if (plotCluster == null ||
                !plotCluster.IsVariableRadius || 
                plotCluster.BasalAreaFactor.HasValue ||
                plotCluster.MeasurementStatus.IsNullOrEmpty() ||
                plotCluster.MeasurementStatus == "NOC")
                return null;

            return "Variable Plot requires BAF or Band.";
        }
    }
}
