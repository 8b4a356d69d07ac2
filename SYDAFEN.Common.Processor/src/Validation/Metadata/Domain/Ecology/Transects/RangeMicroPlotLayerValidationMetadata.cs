using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Validation.Core;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology.Transects
{
    /// <summary>
    /// Validation metadata for the <see cref="RangeMicroPlotLayer"/> class.
    /// </summary>
    public class RangeMicroPlotLayerValidationMetadata
        : Core.ValidationMetadata
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public RangeMicroPlotLayerValidationMetadata()
            : base(typeof(RangeMicroPlotLayer))
        {
        }
    }
}
