/*
 * Registers collection-wide checks for a tracked list of plot cluster view models. The constructor
 * builds one PlotClusterVmMetadata to name the properties each check reports against. It then adds
 * five validations, each pairing a rule resolved from the Injector with a name, an error type and
 * a SiteVisitFilter scope. Three go through ListValidation and two through InstanceValidation, and
 * two of them name other validations as dependencies by string.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Domain.ViewModel;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.GroundCall;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.Site;
using SYDAFEN.Common.Processor.Validation.Rule.Range;
using SYDAFEN.Common.Processor.Validation.Rule.Required;
using SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Metadata.Site;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.Common.Processor.Validation.Metadata.ViewModel.Site
{
    public class PlotClusterVmListValidationMetadata : ListValidationMetadata
    {
        #region Constructors
        
        public PlotClusterVmListValidationMetadata() : base(typeof(IdSelfTrackingCollection<PlotClusterVm>))
        {
            // One metadata instance supplies every PropertyMetadata used below, so all the checks
            // refer to the same property descriptors.
            var meta = new PlotClusterVmMetadata();

            // BR3090 ties its rule to three properties at once and depends on BR113 and BR1000,
            // neither of which is added in this constructor.
            Add(ListValidation.Correctable(
                name: "BR3090",
                errorType: ErrorType.CaveatForOverride,
                properties: new PropertyMetadata[] { meta.PlotRadius, meta.BasalAreaFactor, meta.IsVariableRadius }
                ,
                scope: SiteVisitFilter.GroundCall,
                "Plot Cluster Ground Call",
                rule: Injector.Resolve<AllPlotRadiiOrBaFactorsEqualBr1001>(),
                dependencies: new[] { "BR113", "BR1000" }
            ));
            // BR114 depends on BR3090, added just above, and on the same two names BR3090 lists.
            // Like BR3090, it passes only one label string after the scope, where the other three
            // checks pass two.
            Add(ListValidation.Correctable(
                name: "BR114",
                errorType: ErrorType.CaveatForOverride,
                meta.IsVariableRadius
                ,
                scope: SiteVisitFilter.GroundCall,
                "Plot Cluster Ground Call",
                rule: Injector.Resolve<AllPlotsFixedOrVariable>(),
                dependencies: new[] { "BR3090", "BR113", "BR1000" }
            ));
            // BR3089 declares no dependencies and is tied only to the plot number property.
            Add(ListValidation.Correctable(
                name: "BR3089",
                errorType: ErrorType.CaveatForOverride,
                meta.PlotNumber
                ,
                scope: SiteVisitFilter.GroundCall,
                "Plot Cluster Ground Call",
                "Ground Call Plot Clusters",
                rule: Injector.Resolve<AllPlotNumbersUniqueByCategory>()
            ));
            // BR1016 and the next check share the same five properties and the same call shape but
            // differ in scope and severity: this one is a CaveatForOverride under GroundCallXgv,
            // the next a CorrectableError under GroundCallXgo.
            Add(InstanceValidation.Correctable(
                name: "BR1016",
                errorType: ErrorType.CaveatForOverride,
                properties: new PropertyMetadata[] { meta.UtmEasting, meta.UtmNorthing, meta.UtmZone, meta.PlotNumber, meta.MeasurementStatus }
                ,
                scope: SiteVisitFilter.GroundCallXgv,
                "Plot Cluster Ground Call",
                "Ground Call Plot Clusters",
                rule: Injector.Resolve<Processor.Validation.Rule.Domain.GroundCall.GroundCallXgvMustHaveOneGpsPlot>()
            ));
            // Every rule is resolved while this constructor runs, so the Injector must be able to
            // supply these rule types by the time the metadata is created.
            Add(InstanceValidation.Correctable(
                name: "BR1023",
                errorType: ErrorType.CorrectableError,
                properties: new PropertyMetadata[] { meta.UtmEasting, meta.UtmNorthing, meta.UtmZone, meta.PlotNumber, meta.MeasurementStatus }
                ,
                scope: SiteVisitFilter.GroundCallXgo,
                "Plot Cluster Ground Call",
                "Ground Call Plot Clusters",
                rule: Injector.Resolve<Processor.Validation.Rule.Domain.GroundCall.GroundCallXgoMustHaveOneGpsPlot>()
            ));
        }
        #endregion Constructors
    }
}
