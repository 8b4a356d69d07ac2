using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology
{
    /// <summary>
    /// Validation metadata for the <see cref="VegetativePlotItem"/> list.
    /// </summary>
    public class VegetativePlotItemListValidationMetadata
        : Core.ListValidationMetadata
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public VegetativePlotItemListValidationMetadata()
            : base(typeof(IdSelfTrackingCollection<VegetativePlotItem>))
        {
        }
    }
}
