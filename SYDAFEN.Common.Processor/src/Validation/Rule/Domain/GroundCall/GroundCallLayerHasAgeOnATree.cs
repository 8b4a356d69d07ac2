/*
 * Checks that each tree layer on the plot has at least one tree carrying an age, meaning a
 * microscope age or an age measure of "NOC". Layers come from trees that are not out of plot and
 * are kept only if the "Layer" lookup also lists them; each such layer yields one result tied to
 * its first tree. When the plot measurement's ground call measure is "C", no layer is checked and
 * every tree gets a result with no message. The list of results is converted to the rule's return
 * type.
 */
using System.Collections.Generic;
using System.Linq;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Tool.SampleTreeCalculator;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Metadata.TreeDetail;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.GroundCall
{
    public class GroundCallLayerHasAgeOnATree : InstanceRule
    {
        private readonly IGlobal _global;
        private readonly ILookupCache _lookupCache;
        /// <summary>
        /// Supplies the tree detail property descriptors that every result below points at.
        /// </summary>
        private readonly TreeDetailVmMetadata _metadata;
        private readonly GroundCallSampleTreeCalculator _leadingSpeciesCalculator;

        public GroundCallLayerHasAgeOnATree(GroundCallSampleTreeCalculator leadingSpeciesCalculator,
            ILookupCache lookupCache, IGlobal global)
        {
            _leadingSpeciesCalculator = leadingSpeciesCalculator;
            _lookupCache = lookupCache;
            _global = global;
            _metadata = new TreeDetailVmMetadata();
        }

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var ruleResults = new List<RuleResult>();

            var allTreesInGlobal = _global.TreeDetails;
            if (allTreesInGlobal != null && allTreesInGlobal.Any())
            {
                // The plot measurement is taken from the first tree, so all trees are treated as
                // belonging to that plot.
                var pm = DomainProcessor.PlotMeasurement(allTreesInGlobal.First().PlotMeasurementId);
                if (pm.GroundCallMeasure != "C")
                {
                    var leadingSpeciesDict =
                        new Dictionary<string, IdSelfTrackingCollection<LeadingSpeciesVm>>();

                    // The join keeps only tree layers that also appear among the lookup's values;
                    // Dictionary.Add throws if the lookup yields the same layer twice.
                    _lookupCache.Values("Layer").Join(allTreesInGlobal.Where(td => td.IsOutOfPlot.IsFalse()).Select(
                        td => td.Layer).Distinct().Where(layer => layer != null),
                        layer => layer,
                        value => value,
                        (layer, value) => layer).ForEach(layer =>
                        leadingSpeciesDict.Add(layer, _leadingSpeciesCalculator.Calculate(SiteVisitSequence.Current,
                            layer)));

                    leadingSpeciesDict.ForEach(kvp =>
                    {
                        var layer = kvp.Key;
                        // Trees are gathered here from the whole list, so an out-of-plot tree with
                        // an age still satisfies its layer.
                        var treeDetailVms = allTreesInGlobal.Where(td => td.Layer == layer).ToList();
                        // For layer 2 with no tree that has a MicroscopeAge or an AgeMeasure of
                        // "NOC", the message reads "Layer 2 has no tree with Total Age."
                        var agesBelongsToATree =
                            treeDetailVms.Any(td => td.MicroscopeAge != null || td.AgeMeasure=="NOC");
                        if (treeDetailVms.Any())
                            ruleResults.Add(new RuleResult
                            {
                                Message =
                                    agesBelongsToATree
                                        ? null
                                        : string.Format("Layer {0} has no tree with Total Age.", kvp.Key),
                                Instance = treeDetailVms.First(td => td.Layer == layer),
                                Properties = new[]
                                {_metadata.MicroscopeAge.Property, _metadata.AgeMeasure.Property, _metadata.Layer.Property, 
                                _metadata.Species.Property,_metadata.Diameter.Property,_metadata.TotalHeight.Property,
                                    _metadata.ProratedLength.Property,_metadata.ProratedRingCount.Property}
                            });
                    });
                }
                else
                {
                    // The null message on each tree's result means no tree is flagged under this
                    // ground call measure.
                    allTreesInGlobal.ForEach(td => ruleResults.Add(new RuleResult
                    {
                        Instance = td,
                        Properties = new[]
                        {_metadata.MicroscopeAge.Property, _metadata.AgeMeasure.Property, _metadata.Layer.Property,  _metadata.Species.Property,
                            _metadata.Diameter.Property,  _metadata.TotalHeight.Property,_metadata.ProratedLength.Property,
                        _metadata.ProratedRingCount.Property}
                    }));
                }
            }

            return ruleResults;
        }
    }
}
