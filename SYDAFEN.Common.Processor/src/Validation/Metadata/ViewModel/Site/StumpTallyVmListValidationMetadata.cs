/*
 * Binds list-level validation metadata to the tracked collection of StumpTallyVm rows but adds no
 * entries of its own. All stump tally rules are registered per row in
 * StumpTallyVmValidationMetadata.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.ViewModel.Site;
using SYDAFEN.Common.ViewModel.Metadata.Site;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Processor.Validation.Rule.Range;
using SYDAFEN.Common.Processor.Validation.Rule.ViewModel;
using SYDAFEN.Common.Processor.Validation.Rule.ViewModel.Tallys;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Metadata.ViewModel.Site
{
    public class StumpTallyVmListValidationMetadata : ListValidationMetadata
    {
        public StumpTallyVmListValidationMetadata()
            : base(typeof(IdSelfTrackingCollection<StumpTallyVm>))
        {
        }
    }
}
