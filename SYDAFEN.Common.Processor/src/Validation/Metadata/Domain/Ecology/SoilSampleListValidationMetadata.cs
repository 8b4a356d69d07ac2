/*
 * Adds one rule at the level of the soil sample collection, attached to the Location property
 * through SoilSampleLocationUnique, so the rule is registered against the whole list rather than a
 * single sample.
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
            SoilSampleMetadata metadata = new SoilSampleMetadata();

            // Unlike the per-sample rules, this rule uses the GroundCall site visit filter and the
            // QualityAssurance error type.
            Add(InstanceValidation.Correctable("BR3207", ErrorType.QualityAssurance, metadata.Location, SiteVisitFilter.GroundCall, "Soil Sample", "Soil Sample", Injector.Resolve<SoilSampleLocationUnique>()));
        }
    }
}
