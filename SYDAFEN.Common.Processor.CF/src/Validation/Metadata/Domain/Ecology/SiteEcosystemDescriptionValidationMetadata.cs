/*
 * Declares validation for a site ecosystem description by passing rule code BR3111 and the
 * NfiVriIncludeQa filter to the commented-metadata base. It then adds three correctable property
 * rules under the "Site Classification" group. Site uniformity must be a valid code and failing
 * that is Fatal. BGC zone and subzone only have to be non-empty, and failing either gives a
 * Warning.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Ecology;

using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Processor.Validation.Rule.String;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology
{
    public class SiteEcosystemDescriptionValidationMetadata : CommentedValidationMetadata
    {
        public SiteEcosystemDescriptionValidationMetadata()
            : base(typeof(SiteEcosystemDescription), "BR3111", SiteVisitFilter.NfiVriIncludeQa)
        {
            var siteEcosystemDescriptionVmMetadata = new SiteEcosystemDescriptionMetadata();

            // CodeValid is used here rather than the nullable variant, so a missing site
            // uniformity is checked as a code value and not skipped.
            Add(PropertyValidation.Correctable("BR3112", ErrorType.Fatal, siteEcosystemDescriptionVmMetadata.SiteUniformity, SiteVisitFilter.NfiVriIncludeQa, "Site Classification",
                  Injector.Resolve<CodeValid>(
                      Injector.IsParameter(siteEcosystemDescriptionVmMetadata.SiteUniformity.LookupSource,
                          "lookupSource"))));

            Add(PropertyValidation.Correctable("BR3114", ErrorType.Warning, siteEcosystemDescriptionVmMetadata.BgcSubzone, SiteVisitFilter.NfiVriIncludeQa, "Site Classification",
                  Injector.Resolve<StringNotEmpty>()));

            Add(PropertyValidation.Correctable("BR3113", ErrorType.Warning, siteEcosystemDescriptionVmMetadata.BgcZone, SiteVisitFilter.NfiVriIncludeQa, "Site Classification",
                  Injector.Resolve<StringNotEmpty>()));
        }
    }
}
