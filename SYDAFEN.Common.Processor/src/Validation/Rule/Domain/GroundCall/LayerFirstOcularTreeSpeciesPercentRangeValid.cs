/*
 * Checks the leading species of an ocular layer, which is the entry with Sequence 1. Its percent
 * must be within 17 to 100 inclusive. A layer with no leading species passes.
 */
using System.Linq;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.GroundCall
{
    public class LayerFirstOcularTreeSpeciesPercentRangeValid : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var layer = (OcularLayer) instance;
            // SingleOrDefault returns null when no entry has Sequence 1 and throws when more than
            // one does.
            var leadingTreeSpecies = layer.TreeSpecies.SingleOrDefault(lts => lts.Sequence == 1);
            var result = new RuleResult {Instance = leadingTreeSpecies};

            // A leading species with a null percent fails; for example, 16 fails, while 17 and 100
            // pass.
            result.Message = (leadingTreeSpecies == null) || ((leadingTreeSpecies.SpeciesPercent != null) &&
                             (leadingTreeSpecies.SpeciesPercent >= 17) && (leadingTreeSpecies.SpeciesPercent <= 100))
                                 ? null
                                 : string.Format("Leading SPP % must be between 17 and 100.", layer.Code);
            return result;
        }
    }
}
