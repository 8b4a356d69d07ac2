/*
 * Checks that every tree layer has at least one tree with an age, meaning a microscope age or an
 * age measure of "NOC". This check runs only when the plot measure is not "C". The layers checked
 * are the "Layer" lookup values that also appear on in-plot trees. Each such layer gets one result
 * on its first tree, with a message only when no tree in it qualifies. For measure "C", each tree
 * instead gets a message-free result. All results are returned together as one RuleResult.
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
    public class GroundCallLayerHasAgeOnATree : InstanceRule
    {
        /// <summary>
        /// Supplies the tree list under check; Validate never reads its own instance argument.
        /// </summary>
        private readonly IGlobal _global;
        private readonly ILookupCache _lookupCache;
        /// <summary>
        /// Provides the property descriptors named in every result, tying each result to those tree
        /// fields.
        /// </summary>
        private readonly TreeDetailVmMetadata _metadata;
        private readonly GroundCallSampleTreeCalculator _leadingSpeciesCalculator;


        public GroundCallLayerHasAgeOnATree(GroundCallSampleTreeCalculator leadingSpeciesCalculator,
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

            // A null or empty tree list returns an empty result list.
            if (treeDetails != null &&
                treeDetails.Any())
            {
                // The measure is taken from the first tree's plot measurement only. Any value
                // other than "C", null included, leads to the per-layer checks.
                var isGroundCallXgo =
                    DomainProcessor.PlotMeasurement(treeDetails.First().PlotMeasurementId).GroundCallMeasure != "C";

                if (isGroundCallXgo)
                {

                    var leadingSpeciesDict = new Dictionary<string, IdSelfTrackingCollection<LeadingSpeciesVm>>();

                    // Enumerable.Join keeps the lookup's order and drops layers missing from the
                    // lookup or found only on out-of-plot trees. For example, lookup values A, B,
                    // C with in-plot layers C, A give A then C.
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
                        // Dictionary.Add throws if the lookup yields the same layer twice. The
                        // keys added here drive the loop below.
                        leadingSpeciesDict.Add(layer, _leadingSpeciesCalculator.Calculate(SiteVisitSequence.Current, layer));
                    });

                    leadingSpeciesDict.ForEach(kvp =>
                    {
                        var layer = kvp.Key;

                        // Unlike the layer list, this selection includes out-of-plot trees, so an
                        // out-of-plot tree with an age can satisfy its layer.
                        var validTd = treeDetails.Where(td => td.Layer == layer).ToList();

                        var isReferenceTree = validTd.Any(td => td.MicroscopeAge.HasValue || td.AgeMeasure == "NOC");

                        if (validTd.Any())
                        {
                            // Example: if every tree in layer B lacks a microscope age and has an
                            // age measure other than "NOC", the first B tree gets "Layer B has no
                            // tree with Total Age." One qualifying tree makes Message null.
                            ruleResults.Add(new RuleResult
                            {
                                Message = isReferenceTree ? null : string.Format("Layer {0} has no tree with Total Age.", kvp.Key),
                                Instance = validTd.First(td => td.Layer == layer),
                                Properties = new[]
                                    {
                                        _metadata.MicroscopeAge.Property,
                                        _metadata.AgeMeasure.Property,
                                        _metadata.Layer.Property,
                                        _metadata.Species.Property,
                                        _metadata.Diameter.Property,
                                        _metadata.TotalHeight.Property,
                                        _metadata.ProratedLength.Property,
                                        _metadata.ProratedRingCount.Property,
                                    }
                            });
                        }
                    });
                }
                else
                {
                    // For non-Xgo measures, every tree gets a message-free result, which clears
                    // any age error, including one on Layer.
                    treeDetails.ForEach(td =>
                    {
                        ruleResults.Add(new RuleResult
                        {
                            Instance = td,
                            Properties = new[]
                                    {
                                        _metadata.MicroscopeAge.Property,
                                        _metadata.AgeMeasure.Property,
                                        _metadata.Layer.Property,
                                        _metadata.Species.Property,
                                        _metadata.Diameter.Property,
                                        _metadata.TotalHeight.Property,
                                        _metadata.ProratedLength.Property,
                                        _metadata.ProratedRingCount.Property,
                                    }
                        });
                    });
                }
            }

            // Returning a List<RuleResult> where a RuleResult is declared compiles only through a
            // user-defined implicit conversion.
            return ruleResults;
        }
    }
}
