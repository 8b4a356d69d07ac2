namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.GroundCall
{
    using SYDAFEN.Common.Domain.Data;
    using SYDAFEN.Common.Processor.Validation.Metadata.Core;
    using SYDAFEN.Common.Utility.Tracking;

    /// <summary> Validation metadata for the <see cref="OcularLayer" /> entity. </summary>
    public class LayerListValidationMetadata : ListValidationMetadata
    {
        /// <summary> The constructor. </summary>
        public LayerListValidationMetadata() : base(typeof(IdSelfTrackingCollection<OcularLayer>))
        {
        }
    }
}
