/*
 * Fails a tree loss indicator whose starting location is above the owning tree's total height.
 * Indicators with code "SNG", or with either value missing, are skipped.
 */
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Tracking;
using System.Linq;

namespace SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeLoss
{
    public class TreeLossLocationFromVsTreeHeight : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var indicator = (TreeLossIndicatorVm) instance;
            // The global is resolved on every call, and Single throws unless exactly one tree
            // detail has the indicator's tree measurement id.
            var tree = Injector.Resolve<IGlobal>().TreeDetails.Single(td => td.Id == indicator.TreeMeasurementId);

            // For example, LocationFrom 12 with height 10 fails; LocationFrom 10 with height 10
            // passes.
            return indicator.Code != "SNG"
                   && indicator.LocationFrom.HasValue
                   && tree.TotalHeight.HasValue
                   && indicator.LocationFrom.Value > tree.TotalHeight.Value
                ? "Loss Indicator From exceeds Tree Height."
                : null;
        }
    }
}
