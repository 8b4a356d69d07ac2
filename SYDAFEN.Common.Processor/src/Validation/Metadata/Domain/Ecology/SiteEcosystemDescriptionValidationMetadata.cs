/*
 * Defines validation for SiteEcosystemDescription on top of CommentedValidationMetadata. That base
 * receives the type, rule code BR3111 and the NfiVriIncludeQa filter through its constructor. The
 * constructor then adds three correctable rules under Site Classification. One is an Error-level
 * code check on site uniformity, and two are Critical-level non-empty checks on BGC zone and
 * subzone.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Processor.Validation.Rule.Range;
using SYDAFEN.Common.Processor.Validation.Rule.String;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology
{
    public class SiteEcosystemDescriptionValidationMetadata : CommentedValidationMetadata
    {
        #region Public Constructors
        public SiteEcosystemDescriptionValidationMetadata() : 
            base(typeof(SiteEcosystemDescription), "BR3111", SiteVisitFilter.NfiVriIncludeQa)
        {
            var modelMetadata = new SiteEcosystemDescriptionMetadata();

            Add(PropertyValidation.Correctable("BR3112", ErrorType.Error, modelMetadata.SiteUniformity, SiteVisitFilter.NfiVriIncludeQa, "Site Classification", 
                Injector.Resolve<CodeValid>(Injector.IsParameter(modelMetadata.SiteUniformity.LookupSource, "lookupSource"))));

			// Subzone and zone are the only Critical rules in this file. Both use StringNotEmpty,
			// which is resolved without parameters.
			Add(PropertyValidation.Correctable("BR3114", ErrorType.Critical, modelMetadata.BgcSubzone, SiteVisitFilter.NfiVriIncludeQa, "Site Classification", 
				Injector.Resolve<StringNotEmpty>()));

			Add(PropertyValidation.Correctable("BR3113", ErrorType.Critical, modelMetadata.BgcZone, SiteVisitFilter.NfiVriIncludeQa, "Site Classification", 
				Injector.Resolve<StringNotEmpty>()));
		}
		#endregion
	}
}
