/*
 * Declares the per-row check on a SmallTreeGridVm's TreeSpecies, taken from a new
 * SmallTreeGridVmMetadata instance and tested by NullableCodeValid bound to the TreeSpecies lookup
 * source.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.ViewModel.Site;
using SYDAFEN.Common.ViewModel.Metadata.Site;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Processor.Validation.Metadata.ViewModel.Site
{
    public class SmallTreeGridVmValidationMetadata : ValidationMetadata
    {
        public SmallTreeGridVmValidationMetadata()
            : base(typeof(SmallTreeGridVm))
        {
            SmallTreeGridVmMetadata metadata = new SmallTreeGridVmMetadata();
            // The trailing codes refer to other entries by code. BR1100.4 is the list-level
            // species entry in SmallTreeGridVmListValidationMetadata, so the row check and the
            // list check are linked through that code.
            Add(PropertyValidation.Correctable(
                "BR001.2",
                ErrorType.Warning,
                metadata.TreeSpecies,
                SiteVisitFilter.All,
                "Small Tree Dot Tally",
                "Small Tree Dot Tally List",
                Injector.Resolve<NullableCodeValid>(Injector.IsParameter("TreeSpecies", "lookupSource")),
                "BR3124",
                "BR1100.4"
            ));
        }
    }
}
