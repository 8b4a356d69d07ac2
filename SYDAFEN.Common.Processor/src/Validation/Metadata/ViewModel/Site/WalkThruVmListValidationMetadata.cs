/*
 * Binds list-level validation metadata to the tracked collection of WalkThruVm rows and adds no
 * entries of its own.
 */
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Metadata.ViewModel.Site
{
    public class WalkThruVmListValidationMetadata : ListValidationMetadata
    {
        public WalkThruVmListValidationMetadata()
            : base(typeof(IdSelfTrackingCollection<WalkThruVm>))
        {
        }
    }
}
