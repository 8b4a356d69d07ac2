using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Site;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Site
{
    /// <summary>
    /// validation metadata for the <typeparamref name="IdSelfTrackingCollection{T}"/>where T is <see cref="PlotCorner"/>
    /// </summary>
    public class PlotCornerListValidationMetadata : ListValidationMetadata
    {
        /// <summary>
        /// initializes a new instance of the <see cref="PlotCornerListValidationMetadata"/>
        /// </summary>
        public PlotCornerListValidationMetadata()
            : base(typeof(IdSelfTrackingCollection<PlotCorner>))
        {
        }
    }
}
