/*
 * Requires at least one tree in layer 1 or the dead layer "D" when the given plot measurement
 * collection has entries and the global tree list has trees. The outcome is reported on the first
 * tree, and every other tree gets a result with no message, all pointing at the Layer property.
 */
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Metadata.TreeDetail;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.GroundCall
{
    public class GroundCallMustHave1OrDLayerTree : InstanceRule
    {
        private readonly IGlobal _global;
        private readonly TreeDetailVmMetadata _metadata;

        public GroundCallMustHave1OrDLayerTree(IGlobal global)
        {
            _global = global;
            _metadata = new TreeDetailVmMetadata();
        }

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var plotMeasurements = (IIdSelfTrackingCollection<PlotMeasurement>)instance;
            // A null or empty collection marks the requirement as met up front, so the layer check
            // below is skipped.
            var requirementMet = plotMeasurements == null || !plotMeasurements.Any();

            var treeDetailVms = _global.TreeDetails;
            // True whenever the tree list has any entries; with none, an empty list is returned
            // and nothing is flagged.
            var hasMultiLayerVariablePlot = treeDetailVms != null && treeDetailVms.Any();
            if (hasMultiLayerVariablePlot && !requirementMet)
            {
                // For example, trees only in layers 2 and 3 leave this false, giving "Need layer 1
                // or layer D tree."
                requirementMet = treeDetailVms.Any(td => td.Layer == "1" || td.Layer == "D");
            }

            var ruleResults = new List<RuleResult>();

            if (hasMultiLayerVariablePlot)
            {
                var firstTreeDetailVm = treeDetailVms.FirstOrDefault();
                if (firstTreeDetailVm != null)
                {
                    ruleResults.Add(new RuleResult
                    {
                        Instance = firstTreeDetailVm,
                        Message = requirementMet ? null : "Need layer 1 or layer D tree.",
                        Properties = new[] {_metadata.Layer.Property}
                    });
                    treeDetailVms.Skip(1).ForEach(detailVm => ruleResults.Add(new RuleResult
                    {
                        Instance = detailVm,
                        Message = null,
                        Properties = new[] {_metadata.Layer.Property}
                    }));
                }
            }

            return ruleResults;
        }
    }
}
