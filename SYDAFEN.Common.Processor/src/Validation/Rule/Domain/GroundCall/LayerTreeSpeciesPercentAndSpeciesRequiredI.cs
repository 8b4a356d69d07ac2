/*
 * Checks a single ocular layer species entry. If a species is named, its percent is required. The
 * percent and species properties are set on every result, numbered by the entry's Sequence, so
 * they point at the row's cells whether or not it fails.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.GroundCall;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Rule.Domain.GroundCall
{
    public class LayerTreeSpeciesPercentAndSpeciesRequiredI : InstanceRule
    {
        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var speciesRecord = (OcularLayerTreeSpecies)instance;
            var treeSppMetadata = new LayerTreeSpeciesMetadata();
            var result = new RuleResult();

            // A blank or whitespace species makes the row count as unused, so a missing percent
            // there is allowed.
            if (!speciesRecord.Species.IsNullOrWhiteSpace())
            {
                if (speciesRecord.SpeciesPercent == null)
                {
                    // The message starts in lowercase, as written.
                    result.Message = "is missing the %.";
                }
            }
            // Each property name has the Sequence appended; for sequence 3, the name ends in "3".
            // This ties the error to the matching grid row.
            result.Properties = new[]
                                    {
                                        treeSppMetadata.SpeciesPercent.Property + speciesRecord.Sequence,
                                        treeSppMetadata.Species.Property + speciesRecord.Sequence
                                    };
            return result;
        }
    }
}
