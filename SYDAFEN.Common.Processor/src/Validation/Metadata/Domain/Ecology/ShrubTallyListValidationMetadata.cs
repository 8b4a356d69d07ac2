namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology
{
    using SYDAFEN.Common.Domain.Data;
    using SYDAFEN.Common.Processor.Validation.Metadata.Core;
    using SYDAFEN.Common.Utility.Tracking;

    /// <summary> Validation metadata for the ShrubTally list. </summary>
    public class ShrubTallyListValidationMetadata : ListValidationMetadata
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ShrubTallyListValidationMetadata" /> class.
        /// </summary>
        public ShrubTallyListValidationMetadata()
            : base(typeof(IdSelfTrackingCollection<ShrubTally>))
        {
        }
    }
}
