using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology.Transects
{
    /// <summary>
    /// Validation metadata for the <see cref="CoarseWoodyDebrisPiece"/> list.
    /// </summary>
    public class CoarseWoodyDebrisPieceListValidationMetadata
        : Core.ListValidationMetadata
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public CoarseWoodyDebrisPieceListValidationMetadata()
            : base(typeof(IdSelfTrackingCollection<CoarseWoodyDebrisPiece>))
        {
        }
    }
}
