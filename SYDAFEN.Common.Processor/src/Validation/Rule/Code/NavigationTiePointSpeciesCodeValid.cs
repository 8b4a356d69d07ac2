/*
 * Validates the tie-point reference feature tree species on a SiteNavigationVm instance. For a PSP
 * site purpose, an empty species is accepted. Otherwise the value is checked by a CodeValid
 * resolved for the TreeSpecies lookup, so missing or unknown species are reported with that rule's
 * messages.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.Validation;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.LookUp;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Rule.Code
{
    public class NavigationTiePointSpeciesCodeValid : InstanceRule
    {
        /// <summary>
        /// Supplies the site purpose that decides whether an empty species is allowed.
        /// </summary>
        private readonly IDataGlobal _dg;
        private readonly CodeValid _sppCodeValidator;

        public NavigationTiePointSpeciesCodeValid(IDataGlobal dg)
        {
            _dg = dg;
            // The CodeValid is resolved through the injector with "TreeSpecies" given for its
            // lookupSource parameter. It is created once per rule instance.
            _sppCodeValidator = Injector.Resolve<CodeValid>(Injector.IsParameter("TreeSpecies", "lookupSource"));
        }

        public override RuleResult Validate(ValidationData validation, Utility.Tracking.ISelfTracking instance)
        {
            var siteNavigationVm = instance as SiteNavigationVm;
            // The && binds tighter than ?:, so the species check is skipped only when the site is
            // PSP and the species is empty. A non-PSP site with no species reaches CodeValid and
            // is reported as missing.
            return _dg.SitePurpose.IsPsp() && siteNavigationVm.TiePointReferenceFeatureTreeSpecies.IsNullOrEmpty() ? null :
                    _sppCodeValidator.Validate(validation, instance, siteNavigationVm.TiePointReferenceFeatureTreeSpecies);
        }
    }
}
