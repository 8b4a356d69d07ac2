/*
 * Registers the list-wide check for the small tree dot tally grid, applied to the whole tracked
 * collection of SmallTreeGridVm rows. It is one correctable Warning entry on the TreeSpecies
 * column, and its descriptor comes from a fresh SmallTreeGridVmMetadata. Its code BR1100.4 is the
 * one the per-row species entry lists among its trailing codes.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.ViewModel.Site;
using SYDAFEN.Common.ViewModel.Metadata.Site;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.Site;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Metadata.ViewModel.Site
{
    public class SmallTreeGridVmListValidationMetadata : ListValidationMetadata
    {
        public SmallTreeGridVmListValidationMetadata()
            : base(typeof(IdSelfTrackingCollection<SmallTreeGridVm>))
        {
            SmallTreeGridVmMetadata metadata = new SmallTreeGridVmMetadata();
            Add(ListValidation.Correctable(
                "BR1100.4",
                ErrorType.Warning,
                metadata.TreeSpecies,
                SiteVisitFilter.All,
                "Small Tree Dot Tally",
                "Small Tree Dot Tally List",
                Injector.Resolve<SmallTreeTallyUniqueSpecies>()
            ));
        }
    }
}
