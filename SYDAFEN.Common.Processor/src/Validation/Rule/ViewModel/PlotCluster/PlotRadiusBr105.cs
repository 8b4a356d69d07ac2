/*
 * Requires a PlotRadius value on a plot cluster of category TD or GC that has a fixed radius and
 * PlotShape "CI"; any other cluster returns null.
 */
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster
{
    public class PlotRadiusBr105 : InstanceRule
    {
        public override RuleResult Validate(SYDAFEN.Common.Domain.Validation.ValidationData validation,
                                            Utility.Tracking.ISelfTracking instance)
        {
            PlotClusterVm plotCluster = (PlotClusterVm)instance;
            string message = null;

            // Each nested condition narrows the case. For example, a GC cluster with shape "CI", a
            // fixed radius and no PlotRadius gets "Fixed radius is required."
            if (plotCluster.Category == SYDAFEN.Common.Domain.Enum.PlotCategory.TD || 
                plotCluster.Category == SYDAFEN.Common.Domain.Enum.PlotCategory.GC) 
            {
                if (!plotCluster.IsVariableRadius && plotCluster.PlotShape == "CI")
                {
                    if (!plotCluster.PlotRadius.HasValue) 
                    {
                        message = "Fixed radius is required."; 
                    }
                }
            }
            
            return message;
        }
    }
}
