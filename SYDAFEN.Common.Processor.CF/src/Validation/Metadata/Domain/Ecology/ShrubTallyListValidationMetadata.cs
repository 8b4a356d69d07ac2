/*
 * Registers shrub tally lists for validation by handing the base list metadata the runtime type
 * IdSelfTrackingCollection<ShrubTally>; no rules are added.
 */
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology
{
    public class ShrubTallyListValidationMetadata : ListValidationMetadata
    {
        public ShrubTallyListValidationMetadata()
            : base(typeof(IdSelfTrackingCollection<ShrubTally>))
        {
        }
    }
}
