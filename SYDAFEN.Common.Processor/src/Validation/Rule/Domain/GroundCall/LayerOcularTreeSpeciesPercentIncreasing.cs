/*
 * Checks each ocular layer of a calibration call for species percentages that rise along the
 * sequence order. A species is flagged whenever its percent is lower than the next species'
 * percent. It returns one result per layer: an error naming the flagged species for offending
 * layers, and an empty result for the rest. The list is returned where a RuleResult is expected,
 * which relies on an implicit conversion from the list.
 */
using System.Collections.Generic;
using System.Linq;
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
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var ruleResults = new List<RuleResult>();
            // The cast throws if the instance is not a CalibrationCall.
            var layers = ((CalibrationCall)instance).OcularLayers;
            // With null or no layers, the returned list is empty and no layer gets a result.
            if (layers != null && layers.Any())
            {
                layers.ForEach(layer =>
                                   {
                                       var layerTreeSpecies =
                                           layer.TreeSpecies.OrderBy(ts => ts.Sequence).ToList();
                                       // A layer with zero or one species has nothing to compare
                                       // and falls to the empty result below.
                                       if (layerTreeSpecies.Count() > 1)
                                       {
                                           var increasingTreeSpecies = new List<string>();
                                           // Each adjacent pair is compared; the loop stops one
                                           // short of the end because index i + 1 is read.
                                           for (var i = 0; i < (layerTreeSpecies.Count - 1); i++)
                                           {
                                               // A pair is skipped if either percent is null, so
                                               // gaps in the data never flag a species.
                                               if (layerTreeSpecies[i].SpeciesPercent != null)
                                               {
                                                   if (layerTreeSpecies[i + 1].SpeciesPercent != null)
                                                   {
                                                       // For example, percents 50, 30, 40 at sequences 1 to
                                                       // 3 give the pairs (50, 30), which is fine, and (30,
                                                       // 40), which is rising, so the species at sequence 2
                                                       // is flagged. Equal neighbours are not flagged.
                                                       if (layerTreeSpecies[i].SpeciesPercent.Value <
                                                           layerTreeSpecies[i + 1].SpeciesPercent.Value)
                                                       {
                                                           // The earlier species of the pair is recorded, not
                                                           // the larger one that follows it.
                                                           increasingTreeSpecies.Add(layerTreeSpecies[i].Species);
                                                       }
                                                   }
                                               }
                                           }
                                           if (increasingTreeSpecies.Any())
                                           {
                                               // All flagged species are joined into one message
                                               // per layer, such as "A, B".
                                               ruleResults.Add(new RuleResult
                                                                   {
                                                                       Message =
                                                                           string.Format(
                                                                               "Layer {0} tree species {1} have % less than the following species.",
                                                                               layer.Code, string.Join(", ", increasingTreeSpecies.ToArray())),
                                                                       Instance = layer,
                                                                       Properties =

                                                                           new[]
                                                                               {
                                                                                   new LayerTreeSpeciesMetadata().
                                                                                       SpeciesPercent.Property +
                                                                                   layerTreeSpecies.First(
                                                                                       ts =>
                                                                                       ts.Species ==
                                                                                       increasingTreeSpecies.First()).
                                                                                       Sequence
                                                                               }
                                                                   });
                                           }
                                           else
                                           {
                                               // A layer that has comparable species but no rise
                                               // still gets an explicit result, so every layer with
                                               // species is reported.
                                               ruleResults.Add(new RuleResult
                                                                   {
                                                                       Message = null,
                                                                       Instance = layer,
                                                                       Properties = null
                                                                   });
                                           }
                                       }
                                       else
                                       {
                                           // A layer with fewer than two species is reported as
                                           // passing.
                                           ruleResults.Add(new RuleResult {Message = null, Instance = layer, Properties = null});
                                       }
                                   });
            }
            return ruleResults;
        }
    }
}
