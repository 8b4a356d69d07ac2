/*
 * Registers three ground-call checks for ocular layer tree species entries. Every check is limited
 * to the GroundCall site visit filter and shown under Ground Call Summary and Ground Call Ocular
 * Layers. BR069 warns when the species percent falls outside a percent range whose minimum is 1.
 * BR3079 is fatal when the species code fails the TreeSpecies lookup. BR020 checks species and
 * percent together as one instance rule. Each rule object is resolved from the injector with named
 * constructor parameters.
 */
using SYDAFEN.Common.Domain.Metadata.GroundCall;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.GroundCall;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Processor.Validation.Rule.Range;

namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.GroundCall
{
  public class LayerTreeSpeciesValidationMetadata : ValidationMetadata
  {
    /// <summary>
    /// The validated type is OcularLayerTreeSpecies, but the property descriptors used below come
    /// from LayerTreeSpeciesMetadata.
    /// </summary>
    public LayerTreeSpeciesValidationMetadata() : base(typeof (OcularLayerTreeSpecies))
    {
      // SpeciesPercent's Name also goes to PercentRange as its name parameter.
      var model = new LayerTreeSpeciesMetadata();
      //BR069 Percent cannot be less than 1% or greater than 100%. 
      Add(PropertyValidation.Correctable(
        "BR069",
        ErrorType.Warning,
        model.SpeciesPercent,
        SiteVisitFilter.GroundCall,
        "Ground Call Summary",
        "Ground Call Ocular Layers",
        Injector.Resolve<PercentRange>(Injector.IsParameter(1,"min"),
        Injector.IsParameter(model.SpeciesPercent.Name, "name"))));
      //BR3079 Species must be a valid tree species
      Add(PropertyValidation.Correctable(
              "BR3079",
              ErrorType.Fatal,
              model.Species,
              SiteVisitFilter.GroundCall,
              "Ground Call Summary",
              "Ground Call Ocular Layers",
        Injector.Resolve<Rule.Code.CodeValid>(Injector.IsParameter("TreeSpecies","lookupSource"))));
      //BR020 Species and Percent are both required
      Add(
        InstanceValidation.Correctable(
          "BR020", ErrorType.Error, new[] {model.Species, model.SpeciesPercent}, SiteVisitFilter.GroundCall,
          "Ground Call Summary", "Ground Call Ocular Layers", Injector.Resolve<LayerTreeSpeciesPercentAndSpeciesRequiredI>()));
    }
  }
}
