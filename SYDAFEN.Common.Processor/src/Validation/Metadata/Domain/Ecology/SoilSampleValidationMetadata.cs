/*
 * Registers the checks on one soil sample, all correctable and Quality-level, filtered by
 * SiteVisitFilter.NfiVriIncludeQa and labelled "Soil Sample" in both name slots. Nine property
 * rules bound the numeric fields and check the code fields against their lookup sources. Most of
 * them use soil-sample-specific rule classes. A final instance rule then relates the top depth,
 * bottom depth and method, and refers back to the codes of the two depth range rules.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.Ecology;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology
{
    public class SoilSampleValidationMetadata : ValidationMetadata
    {
        public SoilSampleValidationMetadata()
            : base(typeof(SoilSample))
        {
            SoilSampleMetadata metadata = new SoilSampleMetadata();

            // Both depth bounds use SoilSampleFloatRange over 0.0 to 999.9 and pass the property
            // name.
            Add(PropertyValidation.Correctable("BR3201", ErrorType.Quality, metadata.BottomDepth, SiteVisitFilter.NfiVriIncludeQa, "Soil Sample", "Soil Sample", Injector.Resolve<SoilSampleFloatRange>(Injector.IsParameter(0.0f, "min"), Injector.IsParameter(999.9f, "max"), Injector.IsParameter(metadata.BottomDepth.Name, "name"))));
            Add(PropertyValidation.Correctable("BR3204", ErrorType.Quality, metadata.HorizonMeasurementType, SiteVisitFilter.NfiVriIncludeQa, "Soil Sample", "Soil Sample", Injector.Resolve<SoilSampleCodeValid>(Injector.IsParameter(metadata.HorizonMeasurementType.LookupSource, "lookupSource"))));
            // Length allows 0 to 99. Width starts at 1, and volume runs from 1 to 9999999, so a
            // zero width or volume fails where a zero length passes.
            Add(PropertyValidation.Correctable("BR3205", ErrorType.Quality, metadata.Length, SiteVisitFilter.NfiVriIncludeQa, "Soil Sample", "Soil Sample", Injector.Resolve<SoilSampleIntRange>(Injector.IsParameter(0, "min"), Injector.IsParameter(99, "max"), Injector.IsParameter(metadata.Length.Name, "name"))));
            // Location and Method use the general CodeValid, while measurement type and sample
            // type use SoilSampleCodeValid.
            Add(PropertyValidation.Correctable("BR3206", ErrorType.Quality, metadata.Location, SiteVisitFilter.NfiVriIncludeQa, "Soil Sample", "Soil Sample", Injector.Resolve<CodeValid>(Injector.IsParameter(metadata.Location.LookupSource, "lookupSource"))));
            Add(PropertyValidation.Correctable("BR3208", ErrorType.Quality, metadata.Method, SiteVisitFilter.NfiVriIncludeQa, "Soil Sample", "Soil Sample", Injector.Resolve<CodeValid>(Injector.IsParameter(metadata.Method.LookupSource, "lookupSource"))));
            Add(PropertyValidation.Correctable("BR3210", ErrorType.Quality, metadata.SampleType, SiteVisitFilter.NfiVriIncludeQa, "Soil Sample", "Soil Sample", Injector.Resolve<SoilSampleCodeValid>(Injector.IsParameter(metadata.SampleType.LookupSource, "lookupSource"))));
            // BR3209 is the code of this TopDepth range rule, and the cross-field rule below names
            // it again.
            Add(PropertyValidation.Correctable("BR3209", ErrorType.Quality, metadata.TopDepth, SiteVisitFilter.NfiVriIncludeQa, "Soil Sample", "Soil Sample", Injector.Resolve<SoilSampleFloatRange>(Injector.IsParameter(0.0f, "min"), Injector.IsParameter(999.9f, "max"), Injector.IsParameter(metadata.TopDepth.Name, "name"))));
            Add(PropertyValidation.Correctable("BR3211", ErrorType.Quality, metadata.Volume, SiteVisitFilter.NfiVriIncludeQa, "Soil Sample", "Soil Sample", Injector.Resolve<SoilSampleIntRange>(Injector.IsParameter(1, "min"), Injector.IsParameter(9999999, "max"), Injector.IsParameter(metadata.Volume.Name, "name"))));
            Add(PropertyValidation.Correctable("BR3212", ErrorType.Quality, metadata.Width, SiteVisitFilter.NfiVriIncludeQa, "Soil Sample", "Soil Sample", Injector.Resolve<SoilSampleIntRange>(Injector.IsParameter(1, "min"), Injector.IsParameter(99, "max"), Injector.IsParameter(metadata.Width.Name, "name"))));

            // This rule reads TopDepth, BottomDepth and Method together. Its trailing arguments
            // name the TopDepth and BottomDepth range rule codes registered above, so renaming
            // either code means changing it in both places.
            Add(InstanceValidation.Correctable("BR3202", ErrorType.Quality, new PropertyMetadata[] { metadata.TopDepth, metadata.BottomDepth, metadata.Method }, SiteVisitFilter.NfiVriIncludeQa, "Soil Sample", "Soil Sample", Injector.Resolve<SoilSampleBottomDepthLessThanTopDepth>(), "BR3209", "BR3201"));
        }
    }
}
