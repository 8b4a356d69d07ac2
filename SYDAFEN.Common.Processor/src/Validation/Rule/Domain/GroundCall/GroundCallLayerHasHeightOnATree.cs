/*
 * Checks that each tree layer found among the in-plot tree details has at least one tree with a
 * total height. The tree details come from the global object, and the plot measurement of the
 * first detail decides which branch runs. When the ground call measure is not "C", every layer
 * found both in the Layer lookup values and on in-plot trees gets a leading species calculation
 * and one result. When the measure is "C", every tree detail gets a result with no message. Both
 * branches attach the TotalHeight and Layer properties to each result.
 */
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Tool.SampleTreeCalculator;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Metadata.TreeDetail;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.GroundCall
{
    public class GroundCallLayerHasHeightOnATree : InstanceRule
    {
        private readonly IGlobal _global;
        private readonly ILookupCache _lookupCache;
        private readonly TreeDetailVmMetadata _metadata;
        private readonly GroundCallSampleTreeCalculator _leadingSpeciesCalculator;

        public GroundCallLayerHasHeightOnATree(GroundCallSampleTreeCalculator leadingSpeciesCalculator,
            ILookupCache lookupCache, IGlobal global)
        {
            _leadingSpeciesCalculator = leadingSpeciesCalculator;
            _lookupCache = lookupCache;
            _global = global;

            // Supplies the TotalHeight and Layer property names used in every result below.
            _metadata = new TreeDetailVmMetadata();
        }

        #region IRule

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var ruleResults = new List<RuleResult>();
            var treeDetails = _global.TreeDetails;
            // With no tree details, the empty list is returned. It converts to a RuleResult whose
            // RuleResults reads null.
            if (treeDetails != null && treeDetails.Any())
            {
                // Only the first detail's plot measurement id is looked up, so its ground call
                // measure governs all the details.
                var plotMeasurement = DomainProcessor.PlotMeasurement(treeDetails.First().PlotMeasurementId);
                var groundCallMeasure = plotMeasurement.GroundCallMeasure;

                if (groundCallMeasure != "C")
                {
                    var leadingSpeciesDict = new Dictionary<string, IdSelfTrackingCollection<LeadingSpeciesVm>>();
                    // The join keeps the distinct, non-null layers of in-plot trees that also
                    // appear in the Layer lookup values. The calculator runs once for each kept
                    // layer, and its result is stored under that layer.
                    _lookupCache.Values("Layer")
                        .Join(treeDetails.Where(td => td.IsOutOfPlot.IsFalse()).Select(td => td.Layer).Distinct()
                                .Where(layer => layer != null),
                            layer => layer,
                            value => value,
                            (layer, value) => layer)
                        .ForEach(layer => leadingSpeciesDict.Add(layer,
                            _leadingSpeciesCalculator.Calculate(SiteVisitSequence.None, layer)));

                    leadingSpeciesDict.ForEach(kvp =>
                    {
                        var layer = kvp.Key;
                        // This takes every detail with the layer, including out-of-plot ones, even
                        // though the layer list came only from in-plot trees.
                        var layerTreeDetails = treeDetails.Where(td => td.Layer == layer)
                            .ToList();

                        var hasHeight = layerTreeDetails.Any(td => td.TotalHeight != null);                            

                        if (layerTreeDetails.Any())
                        {
                            // One result per layer, attached to the first tree in that layer. The
                            // message is null when any tree in the layer has a total height. For
                            // example, a layer whose heights are null and 12 passes, while one
                            // with only nulls fails.
                            ruleResults.Add(new RuleResult
                            {
                                Message = hasHeight
                                    ? null
                                    : $"Layer {kvp.Key} has no tree with Total Height.",
                                Instance = layerTreeDetails.First(td => td.Layer == layer),
                                Properties = new[]
                                {
                                    _metadata.TotalHeight.Property, _metadata.Layer.Property
                                }
                            });
                        }
                    });
                }
                else
                {
                    // For "C", no height check runs, and each detail gets a message-free result on
                    // the same two properties.
                    treeDetails.ForEach(td =>
                    {
                        ruleResults.Add(new RuleResult
                        {
                            Instance = td,
                            Properties = new[]
                            {
                                _metadata.TotalHeight.Property, _metadata.Layer.Property
                            }
                        });
                    });
                }
            }

            return ruleResults;
        }

        #endregion
    }
}
