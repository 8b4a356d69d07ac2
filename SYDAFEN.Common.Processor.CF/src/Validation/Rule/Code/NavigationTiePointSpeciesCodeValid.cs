/*
 * Checks the tie-point reference tree species on a site navigation record by passing it to a
 * species code validator. The validator is resolved once, in the constructor, with the lookup
 * source "TreeSpecies". When the site purpose is PSP and no species has been entered, the check is
 * skipped.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.Domain.Validation;

namespace SYDAFEN.Common.Processor.Validation.Rule.Code
{
    public class NavigationTiePointSpeciesCodeValid : InstanceRule
    {
        private readonly IDataGlobal _dg;
        private readonly CodeValid _sppCodeValidator;
        public NavigationTiePointSpeciesCodeValid(IDataGlobal dg)
        {
            _dg = dg;
            // The same validator is reused by every call to Validate on this rule instance.
            _sppCodeValidator = Injector.Resolve<CodeValid>(Injector.IsParameter("TreeSpecies", "lookupSource"));
        }

        public override RuleResult Validate(ValidationData validation, ISelfTracking instance)
        {
            var vm = instance as SiteNavigationVm;
            // A null result means the record passes. An empty species is accepted only for PSP
            // purposes; for any other purpose an empty value still goes to the code validator.
            return (_dg.SitePurpose.IsPsp() && vm.TiePointReferenceFeatureTreeSpecies.IsNullOrEmpty())? null : _sppCodeValidator.Validate(validation, instance, vm.TiePointReferenceFeatureTreeSpecies);
        }
    }
}
