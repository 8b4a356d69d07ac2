/*
 * Holds two ground-call rules. One totals CoverPercent across a NonVegetatedCover collection and
 * reports a sum over 100. The other reports a plot cluster without full GPS when the global tree
 * list has a site tree whose PlotMeasurementId matches the plot's Id.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;
using System.Linq.Expressions;
using System.Linq;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.GroundCall
{
    public class NonVegetatedCoverListPercentSumLe100 : InstanceRule
    {

        /*
        NonVegetatedCover percentages should sum to 100 max.
        */
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var vm = (IIdSelfTrackingCollection<NonVegetatedCover>)instance;

            // Sum over int? skips null entries and yields 0 for an empty collection, so HasValue
            // is true here; for example 40, 50, null and 20 give 110 and trigger the message.
            int? totalSum = vm.Sum(nvc => nvc.CoverPercent);

            var ret = new RuleResult
            {
                Instance = vm.FirstOrDefault(),
                Message = totalSum.HasValue && totalSum.Value > 100 ? "Total Non-Vegetated Cover% exceeds 100." : null
            };

            return ret;
        }
    }

    public class GroundCallXgoLeadingSppPlotNeedsGps : InstanceRule
    {
        readonly IGlobal _global;

        public GroundCallXgoLeadingSppPlotNeedsGps(IGlobal global)
        {
            _global = global;
        }

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var plot = instance as PlotClusterVm;
            if (!plot.HasFullGps)
            {
                // The site-tree lookup runs only when GPS is incomplete, so plots with full GPS
                // never scan the tree list.
                bool hasSiteTree = _global.TreeDetails.Any(td => td.PlotMeasurementId == plot.Id && td.IsSiteTree);

                if (hasSiteTree)
                {
                    var message = "Plot with sample tree should have GPS coordinates.";
                    return message;
                }
            }

            return null;
        }
    }
}
