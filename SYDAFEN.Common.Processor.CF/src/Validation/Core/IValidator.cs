/*
 * Declares validation of one self-tracking instance, with a settable ValidateAll switch, a
 * write-only progress sink and a per-site-visit reset.
 */
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Core
{
  public interface IValidator
  {
    bool ValidateAll { get; set; }
    ValidatorProgress ValidatorFeedback { set; }
    bool Validate(ISelfTracking instance);
    void ResetValidatorForSiteVisit();
  }
}
