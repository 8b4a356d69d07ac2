using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology.Transects
{
    /// <summary>
    /// Validation metadata for the <see cref="RangeMicroPlotLayer"/> list.
    /// </summary>
    public class RangeMicroPlotLayerListValidationMetadata
        : Core.ListValidationMetadata
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public RangeMicroPlotLayerListValidationMetadata()
            : base(typeof(IdSelfTrackingCollection<RangeMicroPlotLayer>))
        {
        }
    }
}
