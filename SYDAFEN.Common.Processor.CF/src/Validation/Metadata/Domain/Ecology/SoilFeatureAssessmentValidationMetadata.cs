/*
 * Registers the validation rules for SoilFeatureAssessment objects. Every rule is critical and
 * correctable, applies under the NfiVriIncludeQa site-visit filter and is grouped under "Soil
 * Feature Assessment". Seven property rules check a coded property against that property's own
 * lookup source. One instance rule, attached to pit depth, compares the pit depth with the total
 * soil depth. The property descriptors all come from a single SoilFeatureAssessmentMetadata
 * instance.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.Ecology;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology
{
    using Domain = SYDAFEN.Common.Domain;

    public class SoilFeatureAssessmentValidationMetadata : ValidationMetadata
    {
        #region Constructors

        public SoilFeatureAssessmentValidationMetadata()
            : base(typeof(SoilFeatureAssessment))
        {
            // Supplies the property descriptors and their LookupSource values used by every rule
            // below.
            var soilFeatureAssessmentMetadata = new SoilFeatureAssessmentMetadata();
            // The rule is built by the injector, which passes the property's lookup source into
            // the constructor parameter named "lookupSource"; the next lines follow the same
            // pattern for other properties.
            Add(PropertyValidation.Correctable("BR168", SYDAFEN.Common.Domain.Enum.ErrorType.Critical, soilFeatureAssessmentMetadata.SoilColor, SYDAFEN.Common.Domain.Core.SiteVisitFilter.NfiVriIncludeQa, "Soil Feature Assessment",  Injector.Resolve<NullableCodeValid>(Injector.IsParameter(soilFeatureAssessmentMetadata.SoilColor.LookupSource, "lookupSource"))));
            Add(PropertyValidation.Correctable("BR3134", SYDAFEN.Common.Domain.Enum.ErrorType.Critical, soilFeatureAssessmentMetadata.HumusForm, SYDAFEN.Common.Domain.Core.SiteVisitFilter.NfiVriIncludeQa, "Soil Feature Assessment",  Injector.Resolve<NullableCodeValid>(Injector.IsParameter(soilFeatureAssessmentMetadata.HumusForm.LookupSource, "lookupSource"))));
            // Uses CodeValid rather than NullableCodeValid, unlike the other six property rules in
            // this constructor.
            Add(PropertyValidation.Correctable("BR3135", SYDAFEN.Common.Domain.Enum.ErrorType.Critical, soilFeatureAssessmentMetadata.MeasurementLocation, SYDAFEN.Common.Domain.Core.SiteVisitFilter.NfiVriIncludeQa, "Soil Feature Assessment",  Injector.Resolve<CodeValid>(Injector.IsParameter(soilFeatureAssessmentMetadata.MeasurementLocation.LookupSource, "lookupSource"))));
            Add(PropertyValidation.Correctable("BR3136", SYDAFEN.Common.Domain.Enum.ErrorType.Critical, soilFeatureAssessmentMetadata.PredominantSurficialMaterial, SYDAFEN.Common.Domain.Core.SiteVisitFilter.NfiVriIncludeQa, "Soil Feature Assessment",  Injector.Resolve<NullableCodeValid>(Injector.IsParameter(soilFeatureAssessmentMetadata.PredominantSurficialMaterial.LookupSource, "lookupSource"))));
            Add(PropertyValidation.Correctable("BR3137", SYDAFEN.Common.Domain.Enum.ErrorType.Critical, soilFeatureAssessmentMetadata.SecondarySurficialMaterial, SYDAFEN.Common.Domain.Core.SiteVisitFilter.NfiVriIncludeQa, "Soil Feature Assessment",  Injector.Resolve<NullableCodeValid>(Injector.IsParameter(soilFeatureAssessmentMetadata.SecondarySurficialMaterial.LookupSource, "lookupSource"))));
            Add(PropertyValidation.Correctable("BR3139", SYDAFEN.Common.Domain.Enum.ErrorType.Critical, soilFeatureAssessmentMetadata.SoilDrainage, SYDAFEN.Common.Domain.Core.SiteVisitFilter.NfiVriIncludeQa, "Soil Feature Assessment",  Injector.Resolve<NullableCodeValid>(Injector.IsParameter(soilFeatureAssessmentMetadata.SoilDrainage.LookupSource, "lookupSource"))));
            Add(PropertyValidation.Correctable("BR176", SYDAFEN.Common.Domain.Enum.ErrorType.Critical, soilFeatureAssessmentMetadata.SoilMoisture, SYDAFEN.Common.Domain.Core.SiteVisitFilter.NfiVriIncludeQa, "Soil Feature Assessment",  Injector.Resolve<NullableCodeValid>(Injector.IsParameter(soilFeatureAssessmentMetadata.SoilMoisture.LookupSource, "lookupSource"))));
            // An instance-level rule with no injected parameters; PitDepth is the property the
            // result is reported against.
            Add(InstanceValidation.Correctable("BR174", SYDAFEN.Common.Domain.Enum.ErrorType.Critical, soilFeatureAssessmentMetadata.PitDepth, SYDAFEN.Common.Domain.Core.SiteVisitFilter.NfiVriIncludeQa, "Soil Feature Assessment",  Injector.Resolve<SoilPitDepthVsTotalSoilDepth>()));
        }

        #endregion Constructors
    }
}
