/*
 * Builds validation metadata for SoilHorizon with a single critical, correctable rule on the
 * horizon designation, applied under the NfiVriIncludeQa site-visit filter.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Required;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology
{
  public class SoilHorizonValidationMetadata : ValidationMetadata
  {
    public SoilHorizonValidationMetadata() : base(typeof(SoilHorizon))
    {
      SoilHorizonMetadata metadata = new SoilHorizonMetadata();
      // BR3203 resolves a RequiredString rule with false passed for its allowEmptyStrings
      // parameter, and carries the labels Soil Sample and Soil Horizon.
      this.Add(PropertyValidation.Correctable("BR3203", ErrorType.Critical, metadata.Designation, SiteVisitFilter.NfiVriIncludeQa, "Soil Sample", "Soil Horizon", Injector.Resolve<RequiredString>(Injector.IsParameter(false, "allowEmptyStrings"))));
    }
  }
}
