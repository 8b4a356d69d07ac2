namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology
{
    using SYDAFEN.Common.Domain.Data;
    using SYDAFEN.Common.Processor.Validation.Metadata.Core;
    using SYDAFEN.Common.Utility.Tracking;

    /// <summary> Validation metadata for the <see cref="SoilHorizon"/> list. </summary>
    public class SoilHorizonListValidationMetadata : ListValidationMetadata
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SoilHorizonListValidationMetadata"/> class.
        /// </summary>
        public SoilHorizonListValidationMetadata()
            : base(typeof(IdSelfTrackingCollection<SoilHorizon>))
        {
        }
    }
}
