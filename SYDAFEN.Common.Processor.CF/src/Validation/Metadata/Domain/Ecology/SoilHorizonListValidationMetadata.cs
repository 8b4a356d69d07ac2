/*
 * Supplies list validation metadata keyed to the self-tracking collection type of soil horizons,
 * adding no rules of its own.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology
{
    public class SoilHorizonListValidationMetadata : ListValidationMetadata
    {
        public SoilHorizonListValidationMetadata() : base(typeof (IdSelfTrackingCollection<SoilHorizon>))
        {
        }
    }
}
