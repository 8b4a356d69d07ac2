using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology.Transects
{
    /// <summary>
    /// Validation metadata for the <see cref="SurfaceSubstrate"/> list.
    /// </summary>
    public class SurfaceSubstrateListValidationMetadata
        : Core.ListValidationMetadata
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public SurfaceSubstrateListValidationMetadata()
            : base(typeof(IdSelfTrackingCollection<SurfaceSubstrate>))
        {
        }
    }
}
