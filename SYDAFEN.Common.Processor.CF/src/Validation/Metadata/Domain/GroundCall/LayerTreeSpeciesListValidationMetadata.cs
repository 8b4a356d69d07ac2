/*
 * Supplies list validation metadata for ocular layer tree species, handing the base their
 * self-tracking collection type and adding nothing else.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.GroundCall
{
    public class LayerTreeSpeciesListValidationMetadata : ListValidationMetadata
    {
        public LayerTreeSpeciesListValidationMetadata() : base(typeof (IdSelfTrackingCollection<OcularLayerTreeSpecies>))
        {
        }
    }
}
