/*
 * Requires a diameter on a numbered tree when its plot measurement has ground call measure "M".
 */
namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail
{
    using Core;
    using SYDAFEN.Common.Domain.Validation;
    using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
    using SYDAFEN.Common.Utility.Tracking;

    public class TreeDiameterRequiredGc : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var tree = (TreeDetailVm)instance;
            // && short-circuits, so the plot measurement is looked up only for a numbered tree
            // that has no diameter.
            return tree.Number.HasValue && !tree.Diameter.HasValue && DomainProcessor.PlotMeasurement(tree.PlotMeasurementId).GroundCallMeasure == "M" ? "Tree Diameter is missing." : null;
        }
    }
}
