/*
 * Registers validation metadata for a tracked collection of NaturalDisturbance items, giving the
 * base only the collection type and adding no rules.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology
{
    public class NaturalDisturbanceListValidationMetadata : ValidationMetadata
    {
        public NaturalDisturbanceListValidationMetadata()
            : base(typeof(IdSelfTrackingCollection<NaturalDisturbance>))
        {
        }
    }
}
