/*
 * Registers list validation metadata for small woody debris tallies by passing their tracked
 * collection type to the base. It adds no rules.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology.Transects
{
    public class SmallWoodyDebrisTallyListValidationMetadata : ListValidationMetadata
    {
        public SmallWoodyDebrisTallyListValidationMetadata()
            : base(typeof(IdSelfTrackingCollection<SmallWoodyDebrisTally>))
        {
        }
    }
}
