/*
 * Registers list validation metadata for a tracked id collection of crew member responsibility
 * view models; no rules are added here.
 */
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Metadata.ViewModel.Site {
  public class CrewMemberResponsibilityVmListValidationMetadata : ListValidationMetadata {
    public CrewMemberResponsibilityVmListValidationMetadata()
      : base( typeof(Utility.Tracking.IdSelfTrackingCollection<CrewMemberResponsibilityVm> ) ) {
    }
  }
}
