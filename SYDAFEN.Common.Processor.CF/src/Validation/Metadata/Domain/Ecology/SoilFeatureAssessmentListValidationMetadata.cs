/*
 * Registers list-level validation metadata for a self-tracking collection of SoilFeatureAssessment
 * items, adding no rules of its own.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology
{
    public class SoilFeatureAssessmentListValidationMetadata : ListValidationMetadata 
    {
        #region "Constructors"
        public SoilFeatureAssessmentListValidationMetadata() : base(typeof(IdSelfTrackingCollection<SoilFeatureAssessment>)) {}

        #endregion
    }
}
