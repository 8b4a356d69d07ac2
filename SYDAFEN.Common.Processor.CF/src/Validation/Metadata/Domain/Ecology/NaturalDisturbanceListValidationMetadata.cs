/*
 * Declares validation metadata for a collection of NaturalDisturbance items that adds no rules of
 * its own.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology
{
    public class NaturalDisturbanceListValidationMetadata : ValidationMetadata
    {
        public NaturalDisturbanceListValidationMetadata() : base(typeof(IdSelfTrackingCollection<NaturalDisturbance>))
        { }
    }
}
