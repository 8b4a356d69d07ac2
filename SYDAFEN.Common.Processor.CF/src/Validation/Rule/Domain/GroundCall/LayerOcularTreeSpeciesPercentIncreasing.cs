/*
 * Checks, for a calibration call, that species percentages within each ocular layer do not rise
 * along the species sequence. Layers are visited in order and each adds exactly one RuleResult: an
 * error naming the species whose percent is below the next species, or an empty result with a null
 * message. With no layers, the collected list stays empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.GroundCall;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.GroundCall
{
    public class LayerOcularTreeSpeciesPercentIncreasing : InstanceRule
    {
        #region Overrides

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            List<RuleResult> ruleResults = new List<RuleResult>();

            // The instance must be a CalibrationCall, or the cast throws InvalidCastException.
            IIdSelfTrackingCollection<OcularLayer> layers = ((CalibrationCall)instance).OcularLayers;
            // Null or empty layer collections yield an empty result list.
            if (layers == null || !layers.Any())
            {
                return ruleResults;
            }

            layers.ForEach((layer) =>
                                {
                                    // Sorting by Sequence makes the pairwise comparison follow
                                    // entry order.
                                    List<OcularLayerTreeSpecies> orderedTreeSpecies = layer.TreeSpecies.OrderBy(ts => ts.Sequence).ToList();

                                    // With zero or one species no pair exists, so the layer falls
                                    // through to the empty result.
                                    if (orderedTreeSpecies.Count() > 1)
                                    {
                                        List<string> increasingTreeSpecies = new List<string>();
                                        // Compares each adjacent pair. With percents 40, 50, 10 in
                                        // sequence order, 40 < 50 flags the first species and 50 >
                                        // 10 flags nothing; a pair is skipped when either percent
                                        // is missing.
                                        for (var i=0; i < orderedTreeSpecies.Count - 1; i++)
                                        {
                                            if (orderedTreeSpecies[i].SpeciesPercent.HasValue && orderedTreeSpecies[i + 1].SpeciesPercent.HasValue &&
                                                orderedTreeSpecies[i].SpeciesPercent.Value < orderedTreeSpecies[i+1].SpeciesPercent.Value)
                                            {
                                                // The earlier species of the pair is recorded, since
                                                // its percent is the smaller one.
                                                increasingTreeSpecies.Add(orderedTreeSpecies[i].Species);
                                            }
                                        }

                                        if (increasingTreeSpecies.Any())
                                        {
                                            // The message lists every flagged species, but only
                                            // one field is highlighted: the SpeciesPercent
                                            // property name followed by the Sequence of the first
                                            // flagged species. When two entries share a species,
                                            // First picks the one with the lower sequence.
                                            ruleResults.Add(new RuleResult
                                                                {
                                                                    Message =
                                                                        string.Format(
                                                                            @"Layer {0} tree species {1} have % less than the following species.", 
                                                                            layer.Code, 
                                                                            String.Join(", ", increasingTreeSpecies.ToArray())),
                                                                    Instance = layer,
                                                                    Properties = new[]
                                                                                    {
                                                                                        new LayerTreeSpeciesMetadata().SpeciesPercent.Property + 
                                                                                            orderedTreeSpecies.First(
                                                                                                ts => ts.Species == increasingTreeSpecies.First()).Sequence
                                                                                    }
                                                                });
                                            // Leaves only the lambda for this layer, so it skips
                                            // the empty result; ForEach then moves on to the next
                                            // layer.
                                            return;
                                        }
                                    }

                                    // Layers with no increase still get a result for the layer,
                                    // with null message and properties.
                                    ruleResults.Add(new RuleResult
                                        {
                                            Message = null,
                                            Instance = layer,
                                            Properties = null
                                        });
                                });
            return ruleResults;
        }

        #endregion

        #region Constructor

        public LayerOcularTreeSpeciesPercentIncreasing() { }
        #endregion
    }
}
