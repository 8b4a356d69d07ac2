/*
 * Registers list-level validation for a self-tracking collection of SurfaceSubstrate items, using
 * only what the ListValidationMetadata base sets up.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology.Transects
{
    public class SurfaceSubstrateListValidationMetadata : ListValidationMetadata
    {
        public SurfaceSubstrateListValidationMetadata()
            : base(typeof(IdSelfTrackingCollection<SurfaceSubstrate>))
        {
            
        }


    }
}
