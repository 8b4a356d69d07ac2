/*
 * Supplies list validation metadata for a self-tracking collection of site feature assessments by
 * passing that collection type to the base list validation.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology
{
    public class SiteFeatureAssessmentListValidationMetadata : ListValidationMetadata
    {
        public SiteFeatureAssessmentListValidationMetadata()
            : base(typeof (IdSelfTrackingCollection<SiteFeatureAssessment>))
        {
        }
    }
}
