/*
 * Registers validation metadata for a tracked collection of SuccessionInterpretationTreeSpecies
 * items through the list base class, passing only the collection type and adding no rules.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology
{
    public class SuccessionInterpretationTreeSpeciesListValidationMetadata : ListValidationMetadata
    {
        public SuccessionInterpretationTreeSpeciesListValidationMetadata()
            : base(typeof(IdSelfTrackingCollection<SuccessionInterpretationTreeSpecies>))
        {
        }
    }
}
