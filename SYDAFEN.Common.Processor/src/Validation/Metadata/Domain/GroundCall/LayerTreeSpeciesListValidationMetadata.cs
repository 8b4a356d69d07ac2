namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.GroundCall
{
    using SYDAFEN.Common.Domain.Data;
    using SYDAFEN.Common.Processor.Validation.Metadata.Core;
    using SYDAFEN.Common.Utility.Tracking;

    /// <summary> Validation metadata for the <see cref="OcularLayerTreeSpecies" /> entity. </summary>
    public class LayerTreeSpeciesListValidationMetadata : ListValidationMetadata
    {
        /// <summary> The constructor. </summary>
        public LayerTreeSpeciesListValidationMetadata() : base(typeof(IdSelfTrackingCollection<OcularLayerTreeSpecies>))
        {
        }
    }
}
