using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology.Transects
{
    /// <summary>
    /// Validation metadata for the <see cref="RangeMicroPlot"/> list.
    /// </summary>
    public class RangeMicroPlotListValidationMetadata
        : Core.ListValidationMetadata
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public RangeMicroPlotListValidationMetadata()
            : base(typeof(IdSelfTrackingCollection<RangeMicroPlot>))
        {
        }
    }
}
