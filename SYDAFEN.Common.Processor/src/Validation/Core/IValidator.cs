/*
 * Declares validation of self-tracking instances, with a progress callback and a reset per site
 * visit.
 */
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Core {
    public interface IValidator {
        bool ValidateAll { get; set; }
        ValidatorProgress ValidatorFeedback { set; }

        bool Validate( ISelfTracking instance );
        void ResetValidatorForSiteVisit();
    }
}
