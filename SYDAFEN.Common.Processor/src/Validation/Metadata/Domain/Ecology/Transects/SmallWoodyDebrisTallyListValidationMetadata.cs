using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology.Transects
{
    /// <summary>
    /// Validation metadata for the <see cref="SmallWoodyDebrisTally"/> list.
    /// </summary>
    public class SmallWoodyDebrisTallyListValidationMetadata
        : Core.ListValidationMetadata
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public SmallWoodyDebrisTallyListValidationMetadata()
            : base(typeof(IdSelfTrackingCollection<SmallWoodyDebrisTally>))
        {
        }
    }
}
