/*
 * Requires an ocular layer's species percentages to total exactly 100. A total of zero is reported
 * as an empty composition, and any other total is reported as wrong. The first percent cell is
 * always the highlighted property.
 */
using System.Linq;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.GroundCall
{
    public class LayerOcularTreeSpeciesSumPercentValid : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var speciesCollection = ((OcularLayer) instance).TreeSpecies;
            // LINQ Sum over nullable values skips nulls, so missing percents count as nothing. For
            // example, 60 and 40 pass, and 60 and 30 give 90 and fail.
            var sum = speciesCollection.Sum(lts => lts.SpeciesPercent);
            var ruleResult = new RuleResult();
            // FirstOrDefault leaves the instance null when the layer has no species.
            ruleResult.Instance = speciesCollection.FirstOrDefault();
            // An empty layer or one with all percents null sums to 0 and gets the "empty" message
            // rather than the "not 100%" one.
            ruleResult.Message = (sum == null || sum == 0)
                                     ? "Layer composition is empty."
                                     : (sum == 100 ? null : "Sum of Layer composition is not 100%.");
            ruleResult.Properties = new[] {"SpeciesPercent1"};
            return ruleResult;
        }
    }
}
