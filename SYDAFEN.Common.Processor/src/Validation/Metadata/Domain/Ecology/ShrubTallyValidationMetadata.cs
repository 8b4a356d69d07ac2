/*
 * Registers three lookup-code checks on shrub tally rows for NFI/VRI site visits, QA included.
 * Basal diameter class, species and extance must each hold a valid code from its named lookup
 * source. All three are reported under the Shrubs headings, and each passes BR3109 as its trailing
 * identifier.
 */
namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology
{
    using SYDAFEN.Common.Domain.Core;
    using SYDAFEN.Common.Domain.Data;
    using SYDAFEN.Common.Domain.Enum;
    using SYDAFEN.Common.Domain.Metadata.Ecology;
    using SYDAFEN.Common.Processor.Validation.Core;
    using SYDAFEN.Common.Processor.Validation.Metadata.Core;
    using SYDAFEN.Common.Processor.Validation.Rule;
    using SYDAFEN.Common.Processor.Validation.Rule.Code;
    using SYDAFEN.Common.Utility.DependencyInjection;

    /// <summary> Validation metadata for the <see cref="ShrubTally" /> class. </summary>
    public class ShrubTallyValidationMetadata : ValidationMetadata
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ShrubTallyValidationMetadata"/> class.
        /// </summary>
        public ShrubTallyValidationMetadata()
            : base(typeof(ShrubTally))
        {
            // The property descriptors on this object tell each rule which ShrubTally field it
            // reports against.
            var metadata = new ShrubTallyMetadata();

            // Here the lookup source is a literal name rather than one read from the descriptor.
            // The species and extance checks below follow the same pattern.
            Add(PropertyValidation.Correctable("BR3106", ErrorType.Uncorrectable, metadata.BasalDiameterClass, SiteVisitFilter.NfiVriIncludeQa, "Shrubs", "Shrubs", Injector.Resolve<CodeValid>(Injector.IsParameter("BasalDiameterClass", "lookupSource")), "BR3109"));
            Add(PropertyValidation.Correctable("BR3108", ErrorType.Uncorrectable, metadata.Species, SiteVisitFilter.NfiVriIncludeQa, "Shrubs", "Shrubs", Injector.Resolve<CodeValid>(Injector.IsParameter("ShrubSpecies", "lookupSource")), "BR3109"));
            Add(PropertyValidation.Correctable("BR3107", ErrorType.Uncorrectable, metadata.Extance, SiteVisitFilter.NfiVriIncludeQa, "Shrubs", "Shrubs", Injector.Resolve<CodeValid>(Injector.IsParameter("ShrubExtance", "lookupSource")), "BR3109"));
        }
    }
}
