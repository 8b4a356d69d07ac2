/*
 * Registers the validations for SiteEcosystemLocation records. There is one correctable instance
 * check, BR155, resolved from the injector. It is tied to the site series percentage and site
 * description location properties and is limited to the NfiVriIncludeQa site visit filter. Its
 * results are reported under Site Classification.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.Ecology;
using SYDAFEN.Common.Utility.DependencyInjection;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology
{
  public class SiteEcosystemLocationValidationMetadata : ValidationMetadata
  {
    public SiteEcosystemLocationValidationMetadata() : base(typeof (SiteEcosystemLocation))
    {
      // Supplies the property descriptors that BR155 attaches its result to.
      var model = new SiteEcosystemLocationMetadata();
      //BR155 Site Series Percentage(s) must be 25, 20, 15, or 10 and total can't exceed 100.
      Add(
        InstanceValidation.Correctable(
          "BR155", ErrorType.Error, new[]{model.SiteSeriesPercentage, model.SiteDescriptionLocation}, SiteVisitFilter.NfiVriIncludeQa,
          "Site Classification",
          Injector.Resolve<RangeMeasurementSiteSeriesPercentageValid>()));
    }
  }
}
