/*
 * Declares validation metadata for ShrubTally. It checks basal diameter class, species and extance
 * against code lookups, under the NfiVriIncludeQa filter and the "Shrubs" labels.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology
{
    public class ShrubTallyValidationMetadata : ValidationMetadata
    {
        public ShrubTallyValidationMetadata() : base(typeof(ShrubTally))
        {
            // Supplies the property descriptors that the rules below point at.
            var metadata = new ShrubTallyMetadata();

            // Every rule in this file is an Error and passes "BR3109" as its final argument. Each
            // CodeValid is resolved with a literal lookup source name, not one read from the
            // metadata.
            Add(PropertyValidation.Correctable("BR3106", ErrorType.Error, metadata.BasalDiameterClass, SiteVisitFilter.NfiVriIncludeQa, "Shrubs", "Shrubs", Injector.Resolve<CodeValid>(Injector.IsParameter("BasalDiameterClass", "lookupSource")), "BR3109"));
            Add(PropertyValidation.Correctable("BR3108", ErrorType.Error, metadata.Species, SiteVisitFilter.NfiVriIncludeQa, "Shrubs", "Shrubs", Injector.Resolve<CodeValid>(Injector.IsParameter("ShrubSpecies", "lookupSource")), "BR3109"));
            Add(PropertyValidation.Correctable("BR3107", ErrorType.Error, metadata.Extance, SiteVisitFilter.NfiVriIncludeQa, "Shrubs", "Shrubs", Injector.Resolve<CodeValid>(Injector.IsParameter("ShrubExtance", "lookupSource")), "BR3109"));
        }
    }
}
