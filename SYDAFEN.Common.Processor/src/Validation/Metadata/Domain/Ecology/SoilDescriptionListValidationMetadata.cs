/*
 * Declares the validation metadata for a collection of soil descriptions by passing the
 * IdSelfTrackingCollection<SoilDescription> type to ListValidationMetadata and adding no
 * list-level rules.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Range;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology
{
    public class SoilDescriptionListValidationMetadata : ListValidationMetadata
    {
        /// <summary>
        /// The body is empty, so nothing beyond the base constructor runs for this collection type.
        /// </summary>
        public SoilDescriptionListValidationMetadata()
            : base(typeof(IdSelfTrackingCollection<SoilDescription>))
        {
        }
    }
}
