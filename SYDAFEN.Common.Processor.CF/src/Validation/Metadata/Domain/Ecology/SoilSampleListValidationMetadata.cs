/*
 * Registers list-level validation for tracked collections of soil samples, applying one
 * correctable, failing rule to sample locations during ground call site visits.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.Ecology;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology
{
    public class SoilSampleListValidationMetadata : ListValidationMetadata
    {
        public SoilSampleListValidationMetadata()
            : base(typeof(IdSelfTrackingCollection<SoilSample>))
        {
            // Property descriptors come from SoilSampleMetadata, so the validation targets its
            // Location entry; the SoilSampleLocationUnique rule is resolved through Injector once,
            // when this metadata is constructed.
            var metadata = new SoilSampleMetadata();
            Add(InstanceValidation.Correctable("BR3207", ErrorType.Failed, metadata.Location, filter: SiteVisitFilter.GroundCall, tag: "Soil Sample", label: "Soil Sample", rule: Injector.Resolve<SoilSampleLocationUnique>()));
        }
    }
}
