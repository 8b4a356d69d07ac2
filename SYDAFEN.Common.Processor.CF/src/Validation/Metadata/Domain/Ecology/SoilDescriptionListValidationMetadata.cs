/*
 * Registers list validation metadata for soil descriptions by passing their tracked collection
 * type to the base. It adds no rules itself.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology
{
    public class SoilDescriptionListValidationMetadata : ListValidationMetadata
    {
        public SoilDescriptionListValidationMetadata()
            : base(typeof(IdSelfTrackingCollection<SoilDescription>))
        {
        }
    }
}
