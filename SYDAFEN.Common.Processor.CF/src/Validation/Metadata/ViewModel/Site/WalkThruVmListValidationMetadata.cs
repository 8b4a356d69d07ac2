/*
 * Declares list-level validation metadata for an IdSelfTrackingCollection of WalkThruVm items. It
 * registers no rules and passes only the collection type.
 */
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Metadata.ViewModel.Site
{
  public class WalkThruVmListValidationMetadata : ListValidationMetadata
  {
    public WalkThruVmListValidationMetadata() : base(typeof (IdSelfTrackingCollection<WalkThruVm>))
    {
    }
  }
}
