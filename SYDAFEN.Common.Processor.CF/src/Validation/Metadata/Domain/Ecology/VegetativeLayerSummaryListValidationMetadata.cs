/*
 * Registers list-level validation for a self-tracking collection of VegetativeLayerSummary items,
 * using only what the ListValidationMetadata base sets up.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology
{
    public class VegetativeLayerSummaryListValidationMetadata : ListValidationMetadata
    {
        public VegetativeLayerSummaryListValidationMetadata()
            : base(typeof(IdSelfTrackingCollection<VegetativeLayerSummary>))
        {

        }

    }
}
