/*
 * Builds the validation metadata for SmallTreeGridVm. It registers one correctable property
 * validation on the TreeSpecies field, tagged with the rule code "BR001.2", and its code check
 * comes from a NullableCodeValid rule resolved through the injector.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Domain.ViewModel.Site;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.ViewModel.Metadata.Site;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Core;

namespace SYDAFEN.Common.Processor.Validation.Metadata.ViewModel.Site
{
    public class SmallTreeGridVmValidationMetadata : ValidationMetadata
    {
        #region Constructors
        public SmallTreeGridVmValidationMetadata() :
            base(typeof(SmallTreeGridVm))
        {
            var vmm = new SmallTreeGridVmMetadata();

            var BR1100_2 = "BR001.2";
            // A Loud error that applies to every site visit filter (SiteVisitFilter.All).
            var Error = ErrorType.Loud;
            var Property = vmm.TreeSpecies;
            var Filter = SiteVisitFilter.All;

            var Title = "Small Tree Dot Tally";
            var Description = "Small Tree Dot Tally List";
            // The injector builds the rule, supplying "TreeSpecies" for the constructor parameter
            // named lookupSource.
            var Rule = Injector.Resolve<NullableCodeValid>(Injector.IsParameter("TreeSpecies", "lookupSource"));

            // "BR3124" and "BR1100.4" go to Correctable after the rule, and Add then attaches the
            // finished validation to this metadata.
            var v = PropertyValidation.Correctable(BR1100_2, Error, Property, Filter, Title, Description, Rule, "BR3124", "BR1100.4");
            Add(v);

        }
        #endregion
    }
}
