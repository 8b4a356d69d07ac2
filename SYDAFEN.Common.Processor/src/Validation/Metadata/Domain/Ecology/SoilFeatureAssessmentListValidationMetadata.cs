/*
 * Validation metadata for a collection of soil feature assessments: only the collection type
 * reaches ListValidationMetadata, and no list rules are added.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology
{
    public class SoilFeatureAssessmentListValidationMetadata : ListValidationMetadata
    {
        public SoilFeatureAssessmentListValidationMetadata()
            : base(typeof(IdSelfTrackingCollection<SoilFeatureAssessment>))
        {
        }
    }
}
