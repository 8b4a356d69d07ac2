/*
 * Checks that an ocular layer's tree species percentages total exactly 100. The result is attached
 * to the first species entry under the property name "SpeciesPercent1".
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using System.Linq;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.GroundCall
{
    public class LayerOcularTreeSpeciesSumPercentValid : InstanceRule
    {
        public override RuleResult Validate(Common.Domain.Validation.ValidationData validation, ISelfTracking instance)
        {
            var vm = (OcularLayer)instance;
            var trackingCollection = vm.TreeSpecies;

            // Sum over an empty species list is 0, which takes the empty-composition message.
            var sum = trackingCollection.Sum(lts => lts.SpeciesPercent);

            var result = new RuleResult
            {
                Instance = trackingCollection.FirstOrDefault(),
                Message = sum == null || sum == 0
                   ? "Layer composition is empty."
                   : sum != 100 ? "Sum of Layer composition is not 100%."
                   : null,
                Properties = new string[] { "SpeciesPercent1" }
            };
            return result;
        }
    }
}
