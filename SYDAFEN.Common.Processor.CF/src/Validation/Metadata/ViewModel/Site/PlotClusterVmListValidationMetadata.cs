/*
 * Builds the validation entries for the tracked collection of plot cluster view models. The
 * constructor creates one PlotClusterVmMetadata and uses its property descriptors to register
 * three list-level and two instance-level correctable checks. Each entry carries a rule code, a
 * severity, a site-visit filter, a caption and a rule object resolved from the injector.
 */
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Core;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.GroundCall;
using SYDAFEN.Common.Processor.Validation.Rule.ViewModel.PlotCluster;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.ViewModel.Metadata.Site;

namespace SYDAFEN.Common.Processor.Validation.Metadata.ViewModel.Site
{
    public class PlotClusterVmListValidationMetadata : ListValidationMetadata
    {
        public PlotClusterVmListValidationMetadata() : base(typeof(IdSelfTrackingCollection<PlotClusterVm>))
        {
			// This one metadata object supplies the property descriptors shared by all five
			// entries below.
			PlotClusterVmMetadata metadata = new PlotClusterVmMetadata( );

			// The final array passes other rule codes with this entry; BR114 on the next line
			// passes BR3090 among its own.
			Add(ListValidation.Correctable( "BR3090", ErrorType.Error, new PropertyMetadata[] { metadata.PlotRadius, metadata.BasalAreaFactor, metadata.IsVariableRadius }, SiteVisitFilter.GroundCall, "Plot Cluster Ground Call", Injector.Resolve<AllPlotRadiiOrBaFactorsEqualBr1001>(), new[] { "BR113", "BR1000" }));
			Add(ListValidation.Correctable( "BR114", ErrorType.Error, metadata.IsVariableRadius, SiteVisitFilter.GroundCall, "Plot Cluster Ground Call", Injector.Resolve<AllPlotsFixedOrVariable>(), new[] { "BR3090", "BR113", "BR1000" }));
			// Unlike the two entries above, this one passes a second caption string and no array
			// of related codes.
			Add(ListValidation.Correctable("BR3089", ErrorType.Error, metadata.PlotNumber, SiteVisitFilter.GroundCall, "Plot Cluster Ground Call", "Ground Call Plot Clusters", Injector.Resolve<AllPlotNumbersUniqueByCategory>()));
			// This entry and the next watch the same five properties. They differ in rule, filter
			// (Xgv or Xgo) and severity (Error or Warning).
			Add(InstanceValidation.Correctable("BR1016", ErrorType.Error, new PropertyMetadata[] { metadata.UtmEasting, metadata.UtmNorthing, metadata.UtmZone, metadata.PlotNumber, metadata.MeasurementStatus }, SiteVisitFilter.GroundCallXgv, "Plot Cluster Ground Call", "Ground Call Plot Clusters",
			Injector.Resolve<GroundCallXgvMustHaveOneGpsPlot>( )));
			Add(InstanceValidation.Correctable("BR1023", ErrorType.Warning, new PropertyMetadata[] { metadata.UtmEasting, metadata.UtmNorthing, metadata.UtmZone, metadata.PlotNumber, metadata.MeasurementStatus }, SiteVisitFilter.GroundCallXgo, "Plot Cluster Ground Call", "Ground Call Plot Clusters",
			Injector.Resolve<GroundCallXgoMustHaveOneGpsPlot>( )));
		}
    }
}
