/*
 * Validates each tree species entry in an ocular layer for ground calls. It checks the species
 * percent range, checks the species code against the TreeSpecies lookup, and runs an instance rule
 * over both fields together. All three are reported under Ground Call Summary and Ground Call
 * Ocular Layers. BR069 is the identifier that the layer-level rules BR019 and BR022 pass as their
 * trailing argument.
 */
namespace SYDAFEN.Common.Processor.Validation.Metadata.Domain.GroundCall
{
    using SYDAFEN.Common.Domain.Core;
    using SYDAFEN.Common.Domain.Data;
    using SYDAFEN.Common.Domain.Enum;
    using SYDAFEN.Common.Domain.Metadata.GroundCall;
    using SYDAFEN.Common.Processor.Validation.Core;
    using SYDAFEN.Common.Processor.Validation.Metadata.Core;
    using SYDAFEN.Common.Processor.Validation.Rule.Code;
    using SYDAFEN.Common.Processor.Validation.Rule.Domain.GroundCall;
    using SYDAFEN.Common.Processor.Validation.Rule.Range;
    using SYDAFEN.Common.Utility.DependencyInjection;

    /// <summary> Validation metadata for the <see cref="OcularLayerTreeSpecies" /> entity. </summary>
    public class LayerTreeSpeciesValidationMetadata : ValidationMetadata
    {
        /// <summary> The constructor. </summary>
        public LayerTreeSpeciesValidationMetadata() : base(typeof(OcularLayerTreeSpecies))
        {
            var metadata = new LayerTreeSpeciesMetadata();

            // The lower bound here is 1, compared with 0 for the calibration call cover percents.
            // A species entry at 0 percent is therefore flagged, though only as a Warning.
            Add(PropertyValidation.Correctable("BR069", ErrorType.Warning, metadata.SpeciesPercent, SiteVisitFilter.GroundCall, "Ground Call Summary", "Ground Call Ocular Layers", Injector.Resolve<PercentRange>(Injector.IsParameter(1, "min"), Injector.IsParameter(metadata.SpeciesPercent.Name, "name"))));
            Add(PropertyValidation.Correctable("BR3079", ErrorType.Uncorrectable, metadata.Species, SiteVisitFilter.GroundCall, "Ground Call Summary", "Ground Call Ocular Layers", Injector.Resolve<CodeValid>(Injector.IsParameter("TreeSpecies", "lookupSource"))));

            // BR020 sees the species and its percent at once, whereas the two property rules above
            // each judge a single value in isolation.
            Add(InstanceValidation.Correctable("BR020", ErrorType.Correctable, new[] { metadata.Species, metadata.SpeciesPercent }, SiteVisitFilter.GroundCall, "Ground Call Summary", "Ground Call Ocular Layers", Injector.Resolve<LayerTreeSpeciesPercentAndSpeciesRequiredI>()));
        }
    }
}
