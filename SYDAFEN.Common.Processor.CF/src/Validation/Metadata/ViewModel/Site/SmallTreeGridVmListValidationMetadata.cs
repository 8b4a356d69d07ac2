/*
 * Builds the list-level validation metadata for a self-tracking collection of small tree grid view
 * models. It registers one correctable rule that checks the TreeSpecies property across all site
 * visits.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.Site;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Metadata.Site;

namespace SYDAFEN.Common.Processor.Validation.Metadata.ViewModel.Site
{
    public class SmallTreeGridVmListValidationMetadata : ListValidationMetadata
    {
        #region Constructors

        public SmallTreeGridVmListValidationMetadata()
            : base(typeof(IdSelfTrackingCollection<SYDAFEN.Common.Domain.ViewModel.Site.SmallTreeGridVm>))
        {
            // A per-item metadata instance is created only to supply the TreeSpecies property
            // descriptor that the list rule targets.
            var smallTreeGridVmMetadata = new SmallTreeGridVmMetadata();

            // The rule object comes from Injector.Resolve, so SmallTreeTallyUniqueSpecies must be
            // registered before this constructor runs.
            Add(
                ListValidation.Correctable(
                    "BR1100.4",
                    ErrorType.Correctable,
                    smallTreeGridVmMetadata.TreeSpecies,
                    SiteVisitFilter.All,
                    "Small Tree Dot Tally",
                    "Small Tree Dot Tally List",
                    Injector.Resolve<SmallTreeTallyUniqueSpecies>()));
        }

        #endregion
    }
}
