/*
 * Registers list validation metadata for collections of stump tally view models by handing the
 * collection type to the list base.
 */
namespace SYDAFEN.Common.Processor.Validation.Metadata.ViewModel.Site
{
    using Core;
    using Domain.ViewModel.Site;
    using SYDAFEN.Common.Utility.Tracking;

    public class StumpTallyVmListValidationMetadata : ListValidationMetadata
    {
        public StumpTallyVmListValidationMetadata() : base(typeof(IdSelfTrackingCollection<StumpTallyVm>))
        {
        }
    }
}
