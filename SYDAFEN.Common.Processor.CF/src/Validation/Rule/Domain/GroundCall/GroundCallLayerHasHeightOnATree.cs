/*
 * Checks that every tree layer has at least one tree with a total height, whenever the plot
 * measure is not "C". The layers come from joining the "Layer" lookup values with the distinct
 * layers of in-plot trees. Each layer gets one result on its first tree, carrying a message only
 * if no tree in that layer has a height. When the measure is "C", every tree gets a message-free
 * result on the same two fields. The gathered list is returned as a single RuleResult.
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
using SYDAFEN.Common.Utility.Resources;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Metadata.TreeDetail;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.GroundCall
{
    public class GroundCallLayerHasHeightOnATree : InstanceRule
    {
        /// <summary>
        /// Source of the tree list; the instance passed to Validate is not used.
        /// </summary>
        private readonly IGlobal _global;
        private readonly ILookupCache _lookupCache;
        private readonly TreeDetailVmMetadata _metadata;
        private readonly GroundCallSampleTreeCalculator _leadingSpeciesCalculator;


        public GroundCallLayerHasHeightOnATree(GroundCallSampleTreeCalculator leadingSpeciesCalculator,
            ILookupCache lookupCache,
            IGlobal global)
        {
            _leadingSpeciesCalculator = leadingSpeciesCalculator;
            _lookupCache = lookupCache;
            _global = global;

            _metadata = new TreeDetailVmMetadata();
        }

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var ruleResults = new List<RuleResult>();

            var treeDetails = _global.TreeDetails;

            // With no trees, or a null list, an empty result list is returned.
            if (treeDetails != null &&
                treeDetails.Any())
            {
                // Only the first tree's plot measurement is consulted. A measure other than "C",
                // including null, selects the per-layer check.
                var isGroundCallXgo =
                    DomainProcessor.PlotMeasurement(treeDetails.First().PlotMeasurementId).GroundCallMeasure != "C";

                if (isGroundCallXgo)
                {

                    var leadingSpeciesDict = new Dictionary<string, IdSelfTrackingCollection<LeadingSpeciesVm>>();

                    // The join follows lookup order and keeps only layers present both in the
                    // lookup and on in-plot trees.
                    var layers = _lookupCache.Values("Layer")
                        .Join(treeDetails.Where(td => td.IsOutOfPlot.IsFalse())
                                         .Select(td => td.Layer)
                                         .Where(layer => layer != null)
                                         .Distinct(),
                            layer => layer,
                            value => value,
                            (layer, value) => layer);

                    layers.ForEach(layer =>
                        {
                            // A duplicate lookup value would make Add throw ArgumentException.
                            leadingSpeciesDict.Add(layer, _leadingSpeciesCalculator.Calculate(SiteVisitSequence.Current, layer));
                        });

                    leadingSpeciesDict.ForEach(kvp =>
                    {
                        var layer = kvp.Key;

                        // Out-of-plot trees in the layer are included here, so their heights
                        // count.
                        var validTd = treeDetails.Where(td => td.Layer == layer).ToList();

                        var isReferenceTree = validTd.Any(td => td.TotalHeight.HasValue);

                        if (validTd.Any())
                        {
                            // Example: if layer C has two trees and only the second has
                            // TotalHeight, Message is null and the result sits on the first tree.
                            // If neither has a height, the message reads "Layer C has no tree with
                            // Total Height.".
                            ruleResults.Add(new RuleResult
                            {
                                Message = isReferenceTree ? null : string.Format("Layer {0} has no tree with Total Height.", kvp.Key),
                                Instance = validTd.First(td => td.Layer == layer),
                                Properties = new[]
                                    {
                                        _metadata.TotalHeight.Property,
                                        _metadata.Layer.Property,
                                    }
                            });
                        }
                    });
                }
                else
                {
                    treeDetails.ForEach(td =>
                    {
                        // These results carry no message and name TotalHeight and Layer for each
                        // tree.
                        ruleResults.Add(new RuleResult
                        {
                            Instance = td,
                            Properties = new[]
                                    {
                                        _metadata.TotalHeight.Property,
                                        _metadata.Layer.Property,
                                    }
                        });
                    });
                }
            }

            return ruleResults;
        }
    }
}
