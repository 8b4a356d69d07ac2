/*
 * Registers the field checks for a single soil description record. The constructor reads property
 * descriptors from a new SoilDescriptionMetadata and adds seven correctable property rules, each
 * filtered by SiteVisitFilter.NfiVriIncludeQa and grouped under "Soil Feature Assessment". Six of
 * them also carry the record's id property name and GetGridName, which picks the grid label from
 * IsOrganic. The soil texture code rule uses the shorter overload, which takes neither.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Processor.Validation.Rule.Range;
using SYDAFEN.Common.Processor.Validation.Rule.String;
using SYDAFEN.Common.Utility.DependencyInjection;
using System.Collections.Generic;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology
{
    public class SoilDescriptionValidationMetadata : ValidationMetadata
    {
        public SoilDescriptionValidationMetadata()
            : base(typeof(SoilDescription))
        {
            SoilDescriptionMetadata metadata = new SoilDescriptionMetadata();
            // The id property name is read through the IdClassMetadata<SoilDescription> view of
            // the metadata and shared by every rule that takes an id name. The cast fails at run
            // time if SoilDescriptionMetadata does not implement that interface.
            string idName = ((IdClassMetadata<SoilDescription>) metadata).Id.Name;

            // The coarse fragment percentage rules pass only a minimum of 0 and the property name,
            // with no maximum given here.
            Add(PropertyValidation.Correctable("BR3129", ErrorType.Standards, idName, metadata.CoarseFragmentsCobblePercent, SiteVisitFilter.NfiVriIncludeQa, "Soil Feature Assessment", GetGridName, Injector.Resolve<NullablePercentRange>(Injector.IsParameter(0, "min"), Injector.IsParameter(metadata.CoarseFragmentsCobblePercent.Name, "name"))));
            // Depth is the only non-percentage numeric check here, bounded from 0.0 to 2000.0 as
            // floats.
            Add(PropertyValidation.Correctable("BR171", ErrorType.Standards, idName, metadata.Depth, SiteVisitFilter.NfiVriIncludeQa, "Soil Feature Assessment", GetGridName, Injector.Resolve<FloatRange>(Injector.IsParameter(0.0f, "min"), Injector.IsParameter(2000.0f, "max"), Injector.IsParameter(metadata.Depth.Name, "name"))));
            Add(PropertyValidation.Correctable("BR3130", ErrorType.Standards, idName, metadata.CoarseFragmentsGravelPercent, SiteVisitFilter.NfiVriIncludeQa, "Soil Feature Assessment", GetGridName, Injector.Resolve<NullablePercentRange>(Injector.IsParameter(0, "min"), Injector.IsParameter(metadata.CoarseFragmentsGravelPercent.Name, "name"))));
            Add(PropertyValidation.Correctable("BR179", ErrorType.Standards, metadata.SoilTexture, SiteVisitFilter.NfiVriIncludeQa, "Soil Feature Assessment", Injector.Resolve<CodeValid>(Injector.IsParameter(metadata.SoilTexture.LookupSource, "lookupSource"))));
            Add(PropertyValidation.Correctable("BR3133", ErrorType.Standards, idName, metadata.CoarseFragmentsPercent, SiteVisitFilter.NfiVriIncludeQa, "Soil Feature Assessment", GetGridName, Injector.Resolve<NullablePercentRange>(Injector.IsParameter(0, "min"), Injector.IsParameter(metadata.CoarseFragmentsPercent.Name, "name"))));
            Add(PropertyValidation.Correctable("BR3132", ErrorType.Standards, idName, metadata.CoarseFragmentsStonePercent, SiteVisitFilter.NfiVriIncludeQa, "Soil Feature Assessment", GetGridName, Injector.Resolve<NullablePercentRange>(Injector.IsParameter(0, "min"), Injector.IsParameter(metadata.CoarseFragmentsStonePercent.Name, "name"))));
            // This is the only Quality-level rule in the file. It caps HorizonDescription at 10
            // characters and passes no property name to StringLength.
            Add(PropertyValidation.Correctable("BR3131", ErrorType.Quality, idName, metadata.HorizonDescription, SiteVisitFilter.NfiVriIncludeQa, "Soil Feature Assessment", GetGridName, Injector.Resolve<StringLength>(Injector.IsParameter(10, "max"))));
        }

        private static IEnumerable<string> GetGridName(object instance) {
            // For example, a record with IsOrganic true yields the single grid name "Organic Soil
            // Description", and any other record yields "Soil Description". The cast throws if the
            // instance is of another type.
            string name = ((SoilDescription) instance).IsOrganic ? "Organic Soil Description" : "Soil Description";
            return new List<string> { name };
        }
    }
}
