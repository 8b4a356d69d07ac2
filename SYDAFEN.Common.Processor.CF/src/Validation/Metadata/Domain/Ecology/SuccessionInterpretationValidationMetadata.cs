/*
 * Builds validation metadata for SuccessionInterpretation, taking its property metadata from the
 * SuccessionVmViewMetadata view rather than from domain metadata. It also declares an empty list
 * metadata for collections of succession disturbances. Every rule is informational, correctable,
 * filtered by CmiNfiVriIncludeQa and labelled Succession. One range rule covers the percentage of
 * living old trees, and four code rules check the current and previous species entries against the
 * TreeSpecies lookup.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Range;
using SYDAFEN.Common.Processor.View.Metadata.View.Ecology;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology
{
  public class SuccessionInterpretationValidationMetadata : ValidationMetadata
  {
    public SuccessionInterpretationValidationMetadata() : base(typeof(SuccessionInterpretation))
    {
      SuccessionVmViewMetadata viewMetadata = new SuccessionVmViewMetadata();
      // Only a minimum of 0 and the property name are passed to NullablePercentRange, and no
      // maximum is given here.
      this.Add(PropertyValidation.Correctable("BR181", ErrorType.Information, viewMetadata.TbPercentLivingOldTrees, SiteVisitFilter.CmiNfiVriIncludeQa, "Succession", Injector.Resolve<NullablePercentRange>(Injector.IsParameter(0, "min"), Injector.IsParameter(viewMetadata.TbPercentLivingOldTrees.Name, "name"))));
      // The lookup source is the literal TreeSpecies instead of a LookupSource read from metadata,
      // so the same string is repeated in all four species rules. Both code rules resolve to
      // NullableCodeValid.
      this.Add(PropertyValidation.Correctable("BR3155", ErrorType.Information, viewMetadata.TbCurrentSpp1, SiteVisitFilter.CmiNfiVriIncludeQa, "Succession", Injector.Resolve<NullableCodeValid>(Injector.IsParameter("TreeSpecies", "lookupSource"))));
      this.Add(PropertyValidation.Correctable("BR3156", ErrorType.Information, viewMetadata.TbCurrentSpp2, SiteVisitFilter.CmiNfiVriIncludeQa, "Succession", Injector.Resolve<NullableCodeValid>(Injector.IsParameter("TreeSpecies", "lookupSource"))));
      this.Add(PropertyValidation.Correctable("BR3153", ErrorType.Information, viewMetadata.TbPreviousSpp1, SiteVisitFilter.CmiNfiVriIncludeQa, "Succession", Injector.Resolve<NullableCodeValid>(Injector.IsParameter("TreeSpecies", "lookupSource"))));
      this.Add(PropertyValidation.Correctable("BR3154", ErrorType.Information, viewMetadata.TbPreviousSpp2, SiteVisitFilter.CmiNfiVriIncludeQa, "Succession", Injector.Resolve<NullableCodeValid>(Injector.IsParameter("TreeSpecies", "lookupSource"))));
    }
  }

  /// <summary>
  /// Registers no rules of its own for an IdSelfTrackingCollection of
  /// SuccessionInterpretationDisturbance.
  /// </summary>
  public class SuccessionInterpretationDisturbancesListValidationMetadata : ListValidationMetadata
  {
    public SuccessionInterpretationDisturbancesListValidationMetadata() : base(typeof(IdSelfTrackingCollection<SuccessionInterpretationDisturbance>)) { }
  }
}
