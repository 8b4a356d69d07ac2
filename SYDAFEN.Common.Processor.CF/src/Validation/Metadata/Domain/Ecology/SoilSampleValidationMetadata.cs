/*
 * Builds validation metadata for SoilSample. The constructor registers nine single-property rules
 * and one rule over the whole instance, and all of them are critical, correctable, filtered by
 * NfiVriIncludeQa and labelled Soil Sample. One SoilSampleMetadata instance supplies each rule's
 * target property and, where a rule needs them, its lookup source or display name. Numeric limits
 * are fixed here and handed to the range rules as named Injector parameters.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.Ecology;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology
{
  public class SoilSampleValidationMetadata : ValidationMetadata
  {
    public SoilSampleValidationMetadata() : base(typeof(SoilSample))
    {
      SoilSampleMetadata metadata = new SoilSampleMetadata();
      // Depths use SoilSampleFloatRange from 0.0 to 999.9 with the property's own name, and
      // TopDepth gets the same limits under BR3209.
      this.Add(PropertyValidation.Correctable("BR3201", ErrorType.Critical, metadata.BottomDepth, SiteVisitFilter.NfiVriIncludeQa, "Soil Sample", "Soil Sample", Injector.Resolve<SoilSampleFloatRange>(Injector.IsParameter(0.0F, "min"), Injector.IsParameter(999.9F, "max"), Injector.IsParameter(metadata.BottomDepth.Name, "name"))));
      // Horizon measurement type and sample type are checked by SoilSampleCodeValid against their
      // metadata lookup source, while Location and Method use the generic CodeValid.
      this.Add(PropertyValidation.Correctable("BR3204", ErrorType.Critical, metadata.HorizonMeasurementType, SiteVisitFilter.NfiVriIncludeQa, "Soil Sample", "Soil Sample", Injector.Resolve<SoilSampleCodeValid>(Injector.IsParameter(metadata.HorizonMeasurementType.LookupSource, "lookupSource"))));
      // Length accepts 0 to 99. Width accepts 1 to 99, so a zero width fails where a zero length
      // passes. Volume accepts 1 to 9999999.
      this.Add(PropertyValidation.Correctable("BR3205", ErrorType.Critical, metadata.Length, SiteVisitFilter.NfiVriIncludeQa, "Soil Sample", "Soil Sample", Injector.Resolve<SoilSampleIntRange>(Injector.IsParameter(0, "min"), Injector.IsParameter(99, "max"), Injector.IsParameter(metadata.Length.Name, "name"))));
      this.Add(PropertyValidation.Correctable("BR3206", ErrorType.Critical, metadata.Location, SiteVisitFilter.NfiVriIncludeQa, "Soil Sample", "Soil Sample", Injector.Resolve<CodeValid>(Injector.IsParameter(metadata.Location.LookupSource, "lookupSource"))));
      this.Add(PropertyValidation.Correctable("BR3208", ErrorType.Critical, metadata.Method, SiteVisitFilter.NfiVriIncludeQa, "Soil Sample", "Soil Sample", Injector.Resolve<CodeValid>(Injector.IsParameter(metadata.Method.LookupSource, "lookupSource"))));
      this.Add(PropertyValidation.Correctable("BR3210", ErrorType.Critical, metadata.SampleType, SiteVisitFilter.NfiVriIncludeQa, "Soil Sample", "Soil Sample", Injector.Resolve<SoilSampleCodeValid>(Injector.IsParameter(metadata.SampleType.LookupSource, "lookupSource"))));
      this.Add(PropertyValidation.Correctable("BR3209", ErrorType.Critical, metadata.TopDepth, SiteVisitFilter.NfiVriIncludeQa, "Soil Sample", "Soil Sample", Injector.Resolve<SoilSampleFloatRange>(Injector.IsParameter(0.0F, "min"), Injector.IsParameter(999.9F, "max"), Injector.IsParameter(metadata.TopDepth.Name, "name"))));
      // The upper limit of 9999999 is passed as an int, matching SoilSampleIntRange rather than
      // the float rule used for depths.
      this.Add(PropertyValidation.Correctable("BR3211", ErrorType.Critical, metadata.Volume, SiteVisitFilter.NfiVriIncludeQa, "Soil Sample", "Soil Sample", Injector.Resolve<SoilSampleIntRange>(Injector.IsParameter(1, "min"), Injector.IsParameter(9999999, "max"), Injector.IsParameter(metadata.Volume.Name, "name"))));
      this.Add(PropertyValidation.Correctable("BR3212", ErrorType.Critical, metadata.Width, SiteVisitFilter.NfiVriIncludeQa, "Soil Sample", "Soil Sample", Injector.Resolve<SoilSampleIntRange>(Injector.IsParameter(1, "min"), Injector.IsParameter(99, "max"), Injector.IsParameter(metadata.Width.Name, "name"))));
      // BR3202 checks TopDepth, BottomDepth and Method together through
      // SoilSampleBottomDepthLessThanTopDepth. It also passes the depth rule codes BR3209 and
      // BR3201 as trailing arguments, so renaming either code means updating it here as well.
      this.Add(InstanceValidation.Correctable("BR3202", ErrorType.Critical, new PropertyMetadata[] { metadata.TopDepth, metadata.BottomDepth, metadata.Method }, SiteVisitFilter.NfiVriIncludeQa, "Soil Sample", "Soil Sample", Injector.Resolve<SoilSampleBottomDepthLessThanTopDepth>(), "BR3209", "BR3201"));
    }
  }
}
