using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology
{
    /// <summary>
    /// Validation metadata for the <see cref="VegetativeLayerSummary"/> list.
    /// </summary>
    public class VegetativeLayerSummaryListValidationMetadata
        : Core.ListValidationMetadata
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public VegetativeLayerSummaryListValidationMetadata()
            : base(typeof(IdSelfTrackingCollection<VegetativeLayerSummary>))
        {
        }
    }
}
