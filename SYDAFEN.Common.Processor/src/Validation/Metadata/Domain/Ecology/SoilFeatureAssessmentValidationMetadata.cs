/*
 * Registers the checks on a soil feature assessment record. Every check is correctable, filtered
 * by SiteVisitFilter.NfiVriIncludeQa and grouped under "Soil Feature Assessment". Seven
 * code-valued properties are each checked against their own lookup source, and one instance rule
 * compares pit depth with total soil depth. None of these rules take an id name or a grid-name
 * callback, unlike the soil description checks.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.Ecology;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology
{
    public class SoilFeatureAssessmentValidationMetadata : ValidationMetadata
    {
        public SoilFeatureAssessmentValidationMetadata()
            : base(typeof(SoilFeatureAssessment))
        {
            SoilFeatureAssessmentMetadata metadata = new SoilFeatureAssessmentMetadata();

            // Codes that may be left empty use NullableCodeValid with the property's own
            // LookupSource.
            Add(PropertyValidation.Correctable("BR168", ErrorType.Standards, metadata.SoilColor, SiteVisitFilter.NfiVriIncludeQa, "Soil Feature Assessment", Injector.Resolve<NullableCodeValid>(Injector.IsParameter(metadata.SoilColor.LookupSource, "lookupSource"))));
            Add(PropertyValidation.Correctable("BR3134", ErrorType.Standards, metadata.HumusForm, SiteVisitFilter.NfiVriIncludeQa, "Soil Feature Assessment", Injector.Resolve<NullableCodeValid>(Injector.IsParameter(metadata.HumusForm.LookupSource, "lookupSource"))));
            // Measurement location is the only code here checked with CodeValid rather than
            // NullableCodeValid. It is also the only Quality-level rule in the file.
            Add(PropertyValidation.Correctable("BR3135", ErrorType.Quality, metadata.MeasurementLocation, SiteVisitFilter.NfiVriIncludeQa, "Soil Feature Assessment", Injector.Resolve<CodeValid>(Injector.IsParameter(metadata.MeasurementLocation.LookupSource, "lookupSource"))));
            Add(PropertyValidation.Correctable("BR3136", ErrorType.Standards, metadata.PredominantSurficialMaterial, SiteVisitFilter.NfiVriIncludeQa, "Soil Feature Assessment", Injector.Resolve<NullableCodeValid>(Injector.IsParameter(metadata.PredominantSurficialMaterial.LookupSource, "lookupSource"))));
            Add(PropertyValidation.Correctable("BR3137", ErrorType.Standards, metadata.SecondarySurficialMaterial, SiteVisitFilter.NfiVriIncludeQa, "Soil Feature Assessment", Injector.Resolve<NullableCodeValid>(Injector.IsParameter(metadata.SecondarySurficialMaterial.LookupSource, "lookupSource"))));
            Add(PropertyValidation.Correctable("BR3139", ErrorType.Standards, metadata.SoilDrainage, SiteVisitFilter.NfiVriIncludeQa, "Soil Feature Assessment", Injector.Resolve<NullableCodeValid>(Injector.IsParameter(metadata.SoilDrainage.LookupSource, "lookupSource"))));
            Add(PropertyValidation.Correctable("BR176", ErrorType.Standards, metadata.SoilMoisture, SiteVisitFilter.NfiVriIncludeQa, "Soil Feature Assessment", Injector.Resolve<NullableCodeValid>(Injector.IsParameter(metadata.SoilMoisture.LookupSource, "lookupSource"))));
            // BR174 is an instance rule attached to PitDepth. SoilPitDepthVsTotalSoilDepth is
            // resolved without parameters, so the comparison and the fields it reads are set in
            // that rule class.
            Add(InstanceValidation.Correctable("BR174", ErrorType.Standards, metadata.PitDepth, SiteVisitFilter.NfiVriIncludeQa, "Soil Feature Assessment", Injector.Resolve<SoilPitDepthVsTotalSoilDepth>()));
        }
    }
}
