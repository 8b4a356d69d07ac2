/*
 * Builds the Ninject binding table that the rest of the program resolves its services from. Load
 * maps each interface, base type or concrete class to the class Ninject should construct and to a
 * lifetime. Services with one binding can be requested singly, while IMapping, IClassMetadata,
 * IValidationMetadata, IDisplay, ICommandController, IViewMetadata and ViewMapping carry many
 * bindings each and must be read as collections. Two bindings use ToMethod so that a second
 * interface is served by the object another binding already produces. Nothing is constructed while
 * Load runs: each class is built on its first request, with its own constructor parameters
 * resolved from this same table.
 */
using Ninject;
using Ninject.Modules;
using SYDAFEN.Common.Data.Repository;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Domain.Metadata.Ecology;
using SYDAFEN.Common.Domain.Metadata.GroundCall;
using SYDAFEN.Common.Domain.Metadata.Site;
using SYDAFEN.Common.Domain.Metadata.TreeDetail;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.Lookup;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.Validation.Formatting;
using SYDAFEN.Common.Processor.Validation.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology;
using SYDAFEN.Common.Processor.Validation.Metadata.Domain.Ecology.Transects;
using SYDAFEN.Common.Processor.Validation.Metadata.Domain.GroundCall;
using SYDAFEN.Common.Processor.Validation.Metadata.Domain.Site;
using SYDAFEN.Common.Processor.Validation.Metadata.Domain.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Metadata.ViewModel.Site;
using SYDAFEN.Common.Processor.Validation.Metadata.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Validation.Rule.Required;
using SYDAFEN.Common.Processor.Validation.Rule.String;
using SYDAFEN.Common.Processor.Validation.Rule.ViewModel.DamageAgent;
using SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail;
using SYDAFEN.Common.UI.Dialogs.Core;
using SYDAFEN.Common.UI.Displays.Domain.Ecology;
using SYDAFEN.Common.UI.Displays.Domain.GroundCall;
using SYDAFEN.Common.UI.Displays.Domain.Site;
using SYDAFEN.Common.UI.Displays.Domain.TreeDetail;
using SYDAFEN.Common.UI.Displays.ViewModel.Ecology;
using SYDAFEN.Common.UI.Displays.ViewModel.GroundCall;
using SYDAFEN.Common.UI.Displays.ViewModel.Site;
using SYDAFEN.Common.UI.Displays.ViewModel.TreeDetail;
using SYDAFEN.Common.UI.Validation.Core;
using SYDAFEN.Common.UI.Validation.Formatter;
using SYDAFEN.Common.UI.Validation.View.Home;
using SYDAFEN.Common.UI.View.Mappings;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Reflection;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Utility.IO.Repository;
using SYDAFEN.Common.ViewModel.Metadata.Ecology;
using SYDAFEN.Common.ViewModel.Metadata.GroundCall;
using SYDAFEN.Common.ViewModel.Metadata.Site;
using SYDAFEN.Common.ViewModel.Metadata.TreeDetail;

namespace SYDAFEN.Common.DependencyInjection
{
    /// <summary>
    /// Registers the application's services with Ninject. A binding without a scope call is
    /// transient, so Ninject builds a new instance on every request. InSingletonScope keeps one
    /// instance for each binding for the life of the kernel. The regions only group lines; they
    /// have no effect on how anything resolves.
    /// </summary>
    public class DependencyRegistry : NinjectModule
    {
        /// <summary>
        /// Ninject calls this once, when the module is loaded into a kernel. Loading the same
        /// module into that kernel again would add every binding a second time.
        /// </summary>
        public override void Load()
        {
            // The singleton is created on the first request, not here, and that same
            // LookupRepository is returned to every later consumer. If Ninject cannot satisfy one
            // of LookupRepository's constructor parameters, the ActivationException surfaces at
            // that first request, not while the module loads.
            Kernel.Bind<ILookupRepository>().To<LookupRepository>().InSingletonScope();

            // This binding has no scope, so every consumer gets its own DomainRepository. The
            // repositories around it are shared.
            Kernel.Bind<IDomainRepository>().To<DomainRepository>();
            // If a singleton such as this one takes a transient service like IDomainRepository in
            // its constructor, it keeps the instance it received for its whole life. The
            // per-consumer rule for DomainRepository therefore yields a fresh object only for each
            // newly built consumer.
            Kernel.Bind<IDomainMetadataRepository>().To<DomainMetadataRepository>().InSingletonScope();

            // Because this interface has exactly one binding, Get<IGroundCallProjectRepository>
            // resolves without ambiguity. A second Bind for the same interface would make every
            // single request for it fail. Swapping the implementation in another module calls for
            // Rebind rather than Bind.
            Kernel.Bind<IGroundCallProjectRepository>().To<GroundCallProjectRepository>().InSingletonScope();

            #region Business

           

            // Domain.EventAggregator.DbMetadataChange is a partial name. C# looks it up through
            // the enclosing namespaces, so it is found under SYDAFEN.Common. As a singleton, one
            // DbMetadataChange object reaches every consumer, and anything attached to it is
            // visible to all of them.
            Kernel.Bind<Domain.EventAggregator.DbMetadataChange.IDbMetadataChange>().To<Domain.EventAggregator.DbMetadataChange.DbMetadataChange>().InSingletonScope();

            #endregion Business

            #region Mapping

            // IMapping has many bindings. Consumers must take IEnumerable<IMapping> or call
            // GetAll. A single Get<IMapping> would fail because more than one binding matches.
            // Every mapping type appears here once; listing a type a second time would hand
            // consumers two instances of it.
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.AccessNoteMapping>().InSingletonScope();
            // Every IMapping binding in this run has its own singleton. The
            // CoarseWoodyDebrisPieceMapping object made on the first collection request is the
            // same one found in every later collection.
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.CoarseWoodyDebrisPieceMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.CrewMemberCertificationMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.CrewMemberMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.CrewMemberResponsibilityMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.DocumentMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.GpsFileMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.IntegratedPlotCenterMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.LocationMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.LogAssessmentMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.PhotoMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.PlotCornerMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.PlotDiagramMapping>().InSingletonScope();
            // PlotMapping and PlotMeasurementMapping on the next line are separate types with
            // separate bindings. Each contributes one entry to the IMapping collection.
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.PlotMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.PlotMeasurementMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.RangeMeasurementMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.RangeMicroPlotMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.RangeMicroPlotLayerMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.PolygonBoundaryMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.SiteMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.ReferenceFeatureMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.ReferencePointMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.ShrubTallyMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.SiteEcosystemDescriptionMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.SiteEcosystemLocationMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.SiteFeatureAssessmentMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.SiteNavigationMapping>().InSingletonScope();
            // SiteMapping, SiteVisitMapping and the other Site-prefixed mappings are distinct
            // classes. Each needs its own line here to appear in the collection; Ninject does not
            // gather types by name or namespace on its own.
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.SiteVisitMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.SmallTreeTallyMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.SoilDescriptionMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.SoilFeatureAssessmentMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.StumpTallyMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.SuccessionInterpretationMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.SuccessionInterpretationDisturbanceMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.SuccessionInterpretationTreeSpeciesMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.SuccessionHistoryMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.TreeCoverOriginMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.PlotTreeTreatmentMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.NaturalDisturbanceMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.TiePointMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.TrackLogMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.TransectMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.TreeDamageMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.TreeLossIndicatorMapping>().InSingletonScope();
            // This TreeMapping is Data.Mapping.Domain.TreeMapping. A different class with the same
            // short name is added at the end of the module, and the full namespaces are what keep
            // the two apart.
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.TreeMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.TreeMeasurementMapping>().InSingletonScope();
            // ValidationResultMapping, ValidationResultQmMapping and
            // ValidationResultQmEntityMapping further down are three different types. All three
            // sit in the same IMapping collection.
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.ValidationResultMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.VegetativeLayerCoverageMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.VegetativeLayerSummaryMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.VegetativePlotItemMapping>().InSingletonScope();
            // The Query and View mappings share the IMapping list with the Domain mappings.
            // Consumers see them all as one collection, in the order they are registered.
            Kernel.Bind<IMapping>().To<Data.Mapping.Query.Site.WalkThruVmMapping>().InSingletonScope();
            // The Query.Site view-model mappings are singletons like the Domain ones. Whatever
            // state a mapping object holds is shared by every consumer of the collection.
            Kernel.Bind<IMapping>().To<Data.Mapping.Query.Site.SmallTreeTallyVmsMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Query.Site.StumpTallyVmsMapping>().InSingletonScope();
            // DomainMetadataMapping is a Data.Mapping.Domain class even though it is listed among
            // the Query entries. Its position affects only where it falls in the enumerated
            // collection.
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.DomainMetadataMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.SmallWoodyDebrisMeasurementMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.SmallWoodyDebrisTallyMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.SurfaceSubstrateMapping>().InSingletonScope();
            // These mapping types live under Domain.Mappings, not Data.Mapping. The full namespace
            // is what tells them apart from the Data.Mapping types.
            Kernel.Bind<IMapping>().To<Domain.Mappings.SiteGroundCallProjectMapping>().InSingletonScope();
            // The two crew member mappings here come from Domain.Mappings. They are distinct from
            // CrewMemberMapping and CrewMemberCertificationMapping registered earlier under
            // Data.Mapping.Domain, and all four are enumerated.
            Kernel.Bind<IMapping>().To<Domain.Mappings.CrewMemberGroundCallCrewMemberMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Domain.Mappings.CrewMemberCertificationGroundCallCrewMemberCertificationMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.CalibrationCallMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.LayerMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.LayerTreeSpeciesMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.NonVegetatedCoverMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.SoilSampleMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Domain.SoilHorizonMapping>().InSingletonScope();
            // These two VriHeaderVm entity mappings come from Data.Mapping.View.Site.
            // VriHeaderVmMapping, a separate class from Data.Mapping.Query.Site, is added a few
            // lines later.
            Kernel.Bind<IMapping>().To<Data.Mapping.View.Site.VriHeaderVmSiteEntityMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.View.Site.VriHeaderVmSiteVisitEntityMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Query.Site.CrewMemberResponsibilityVmMapping>().InSingletonScope();
            // ProjectMapping and ProjectVmMapping, both under Query.ProjectView, are separate
            // bindings. SiteVisitVmMapping between them is a different class from the Domain
            // SiteVisitMapping.
            Kernel.Bind<IMapping>().To<Data.Mapping.Query.ProjectView.ProjectMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Query.ProjectView.SiteVisitVmMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Query.ProjectView.ProjectVmMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Query.Site.VriHeaderVmMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Query.TreeDetail.TreeDetailVmQmMapping>().InSingletonScope();
            // CodeMapping and the other Query.Lookup mappings are singletons in the same
            // collection. Nothing here groups them separately from the Domain mappings.
            Kernel.Bind<IMapping>().To<Data.Mapping.Query.Lookup.CodeMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.View.Site.CrewMemberResponsibilityVmEntityMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Query.Site.PlotClusterVmMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Query.TreeDetail.TreeLossIndicatorVmQmMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Query.Site.SiteNavigationVmMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Query.Lookup.DamageAgentSeverityRatingQmMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Query.Lookup.DimensionLimitsQmMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Query.Lookup.LandCoverClassificationQmMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Query.TreeDetail.LogAssessmentQmDomainMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Query.TreeDetail.TreeLossIndicatorQmMapping>().InSingletonScope();
            // ValidationResultQmMapping and ValidationResultQmEntityMapping at the end of this
            // region both come from Query.Validation. Each is a separate IMapping entry.
            Kernel.Bind<IMapping>().To<Data.Mapping.Query.Validation.ValidationResultQmMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Query.Lookup.BasalAreaFactorValueQmMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Query.Lookup.BioGeoClimaticQmMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Query.Lookup.CallGradeCriteriaQmMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Query.Lookup.ProgramPurposeQmMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Query.Lookup.SeverityRatingAllowedValueQmMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Query.Lookup.TreeSpeciesGradingXRefQmMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Query.Site.AccessNoteQmMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Query.Lookup.VegetativePhenologicalClassQmMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<Data.Mapping.Query.Lookup.VegetativeSpeciesQmMapping>().InSingletonScope();
            // The IMapping collection grows again in the ViewModel Mapping region and at the end
            // of Utilities. Consumers receive every one of these bindings regardless of which
            // region added it.
            Kernel.Bind<IMapping>().To<Data.Mapping.Query.Validation.ValidationResultQmEntityMapping>().InSingletonScope();

            #endregion Mapping

            #region Metadata

            // These class metadata bindings have no scope, so each GetAll call creates fresh
            // instances. More IClassMetadata bindings are added in the Utilities region, and
            // Ninject returns all of them together.
            Kernel.Bind<IClassMetadata>().To<AccessNoteMetadata>();
            // Ninject makes no choice among the IClassMetadata bindings. It returns them all, so
            // any selection between AccessNoteMetadata and AccessNoteListMetadata is made by the
            // code that receives the collection.
            Kernel.Bind<IClassMetadata>().To<AccessNoteListMetadata>();
            Kernel.Bind<IClassMetadata>().To<TreeMeasurementMetadata>();
            Kernel.Bind<IClassMetadata>().To<LogAssessmentMetadata>();
            Kernel.Bind<IClassMetadata>().To<TreeDamageMetadata>();
            Kernel.Bind<IClassMetadata>().To<TreeLossIndicatorMetadata>();
            Kernel.Bind<IClassMetadata>().To<PlotMeasurementMetadata>();
            Kernel.Bind<IClassMetadata>().To<PlotCornerMetadata>();
            Kernel.Bind<IClassMetadata>().To<StumpTallyMetadata>();
            Kernel.Bind<IClassMetadata>().To<SiteNavigationMetadata>();
            Kernel.Bind<IClassMetadata>().To<CoarseWoodyDebrisPieceMetadata>();
            // Because these metadata bindings are transient, two separate collection requests
            // yield different TransectMetadata objects. State placed on one is not seen through
            // the other.
            Kernel.Bind<IClassMetadata>().To<TransectMetadata>();
            Kernel.Bind<IClassMetadata>().To<SoilDescriptionMetadata>();
            Kernel.Bind<IClassMetadata>().To<SoilFeatureAssessmentMetadata>();
            Kernel.Bind<IClassMetadata>().To<SoilSampleMetadata>();
            Kernel.Bind<IClassMetadata>().To<SoilHorizonMetadata>();
            Kernel.Bind<IClassMetadata>().To<SuccessionHistoryMetadata>();
            Kernel.Bind<IClassMetadata>().To<TreeCoverOriginMetadata>();
            Kernel.Bind<IClassMetadata>().To<PlotTreeTreatmentMetadata>();
            Kernel.Bind<IClassMetadata>().To<SuccessionHistoryNaturalDisturbanceMetadata>();
            Kernel.Bind<IClassMetadata>().To<SuccessionInterpretationMetadata>();
            Kernel.Bind<IClassMetadata>().To<ShrubTallyMetadata>();
            Kernel.Bind<IClassMetadata>().To<SurfaceSubstrateMetadata>();
            Kernel.Bind<IClassMetadata>().To<RangeMeasurementMetadata>();
            Kernel.Bind<IClassMetadata>().To<RangeMicroPlotMetadata>();
            Kernel.Bind<IClassMetadata>().To<VegetativeLayerCoverageMetadata>();
            // VegetativePlotItemMetadata here and VegetativePlotItemVmMetadata in Utilities are
            // separate types. Both end up in the one IClassMetadata collection.
            Kernel.Bind<IClassMetadata>().To<VegetativePlotItemMetadata>();
            Kernel.Bind<IClassMetadata>().To<VegetativeLayerSummaryMetadata>();
            Kernel.Bind<IClassMetadata>().To<SiteEcosystemLocationMetadata>();
            Kernel.Bind<IClassMetadata>().To<SiteEcosystemDescriptionMetadata>();
            Kernel.Bind<IClassMetadata>().To<CalibrationCallMetadata>();
            Kernel.Bind<IClassMetadata>().To<LayerMetadata>();
            Kernel.Bind<IClassMetadata>().To<LayerTreeSpeciesMetadata>();
            // A single Get<IClassMetadata> would throw here, because many bindings match. Only
            // collection resolution works for this interface.
            Kernel.Bind<IClassMetadata>().To<NonVegetatedCoverMetadata>();


            #endregion Metadata

            #region Processor/Domain

            // Exactly one binding exists for IDomainProcessor, so it can be requested singly. Its
            // constructor parameters are looked up in this table only when it is first built, so
            // the order of Bind calls within Load does not matter for that.
            Kernel.Bind<IDomainProcessor>().To<DomainProcessor>().InSingletonScope();
            // LookupProcessor is a singleton. Any transient service it takes in its constructor is
            // kept by it for the life of the kernel.
            Kernel.Bind<ILookupProcessor>().To<LookupProcessor>().InSingletonScope();

            #endregion Processor/Domain

            #region Processor/Lookup

            // A single LookupCodeProvider is shared by every consumer of ILookupCodeProvider for
            // as long as the kernel lives.
            Kernel.Bind<ILookupCodeProvider>().To<LookupCodeProvider>().InSingletonScope();

            #endregion Processor/Lookup

            #region UI

            // The full name Utility.Map.Mapper is written out. A bare Mapper is not resolved
            // through the usings, so the namespace must stay in place.
            Kernel.Bind<IMapper>().To<Utility.Map.Mapper>().InSingletonScope();

            #endregion UI
            #region Domain

            // The interface is under Domain.LookUp while the class is under Processor.Lookup; C#
            // treats LookUp and Lookup as different names. The IMetadataLookupCache binding below
            // asks the kernel for this interface at resolution time, so this binding must stay
            // registered. Its explicit cast throws InvalidCastException if the class bound here
            // does not also implement IMetadataLookupCache.
            Kernel.Bind<Domain.LookUp.ILookupCache>().To<Processor.Lookup.LookupCache>().InSingletonScope();
            // Ninject caches a singleton per binding, not per implementation type. This binding
            // therefore resolves through the ILookupCache binding above, so both interfaces share
            // one LookupCache instance.
            Kernel.Bind<Processor.Lookup.IMetadataLookupCache>().ToMethod(ctx => (Processor.Lookup.IMetadataLookupCache)ctx.Kernel.Get<Domain.LookUp.ILookupCache>()).InSingletonScope();
            // A concrete type with no binding would still be built by Ninject through implicit
            // self-binding, but that would be transient. Binding the type to itself gives it
            // singleton scope, so all users share one lookup.
            Kernel.Bind<Domain.LookUp.BasalAreaFactorValueLookup>().To<Domain.LookUp.BasalAreaFactorValueLookup>().InSingletonScope(); // Domain/LookUp
            // No interface is registered for this lookup, so consumers must take the class type
            // itself to get the shared instance.
            Kernel.Bind<Domain.LookUp.BasalAreaFactorValueGroundCallLookup>().To<Domain.LookUp.BasalAreaFactorValueGroundCallLookup>().InSingletonScope(); // Domain/LookUp
            // IGlobal is a singleton, so anything stored on Global is shared by every consumer for
            // the life of the kernel.
            Kernel.Bind<IGlobal>().To<Global>().InSingletonScope();
            // IGlobal and IDataGlobal have separate bindings and separate singletons. Nothing in
            // this module makes Global and DataGlobal the same object.
            Kernel.Bind<Domain.Core.IDataGlobal>().To<Domain.Core.DataGlobal>().InSingletonScope();
            // A single Validator instance serves every caller, so any state it holds is shared
            // across all validation runs.
            Kernel.Bind<IValidator>().To<Validator>().InSingletonScope(); // Processor/Validation/Core
            // The get and set proxy providers are independent singletons. Each interface yields
            // its own object, and neither binding depends on the other.
            Kernel.Bind<Utility.BaseClass.IGetProxyProvider>().To<Utility.BaseClass.GetProxyProvider>().InSingletonScope();
            Kernel.Bind<Utility.BaseClass.ISetProxyProvider>().To<Utility.BaseClass.SetProxyProvider>().InSingletonScope();
            // IValidationFormatterProvider and IDisplayProvider each have a single binding, so
            // they can be injected as single dependencies. This differs from the IDisplay
            // collection registered later.
            Kernel.Bind<IValidationFormatterProvider>().To<ValidationFormatterProvider>().InSingletonScope();
            Kernel.Bind<IDisplayProvider>().To<DisplayProvider>().InSingletonScope();
            // Unlike the many IClassMetadata entries, IClassMetadataProvider has one binding and
            // can be requested on its own. Its full namespace is written out even though a using
            // for that namespace is present.
            Kernel.Bind<Processor.Validation.Metadata.Core.IClassMetadataProvider>().To<Processor.Validation.Metadata.Core.ClassMetadataProvider>().InSingletonScope();
            // ValidationClassProvider is shared across the kernel. Anything it caches is seen by
            // every consumer.
            Kernel.Bind<IValidationClassProvider>().To<ValidationClassProvider>().InSingletonScope();
            // The rule classes are bound to themselves so that each rule exists once and is reused
            // wherever it is injected.
            Kernel.Bind<SpeciesCodeValid>().To<SpeciesCodeValid>().InSingletonScope();
            // Without this explicit self-binding, Ninject would still build DamageCodeValid on
            // request, but a new one every time.
            Kernel.Bind<DamageCodeValid>().To<DamageCodeValid>().InSingletonScope();
            // The StringLength and NullableStringLength bindings that follow are transient and
            // supply only the parameter named min. Any other constructor parameters are still
            // resolved from the kernel. The 0 is passed as a boxed int, so the min parameter must
            // accept an int.
            Kernel.Bind<LogGradeValid>().To<LogGradeValid>().InSingletonScope();
            // "min" must match the constructor's parameter name exactly. If that parameter is
            // renamed, activation fails at runtime. The compiler does not catch it. This binding
            // is transient, so every StringLength gets its own instance with min set to 0.
            Kernel.Bind<StringLength>().To<StringLength>().WithConstructorArgument("min", 0);
            // This uses the same name-based argument as StringLength. If the "min" parameter of
            // NullableStringLength is renamed, this binding breaks at activation.
            Kernel.Bind<NullableStringLength>().To<NullableStringLength>().WithConstructorArgument("min", 0);

            #endregion Domain

            #region ValidationMetadata

            // Validation metadata is registered as many transient IValidationMetadata bindings.
            // Providers enumerate them with GetAll, so each enumeration builds new instances. Both
            // the single-item and List variants are registered.
            Kernel.Bind<IValidationMetadata>().To<AccessNoteValidationMetadata>();
            // Each validation metadata class is bound once. A class listed twice would put two
            // instances of it into every enumeration.
            Kernel.Bind<IValidationMetadata>().To<CrewMemberValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<AccessNoteListValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<SiteNavigationValidationMetadata>();
            // LogAssessmentListValidationMetadata comes before LogAssessmentValidationMetadata
            // here while other pairs are in the reverse order. The order changes only the sequence
            // of the enumeration, not which classes are returned.
            Kernel.Bind<IValidationMetadata>().To<LogAssessmentListValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<LogAssessmentValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<TreeLossIndicatorVmValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<LocationValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<CoarseWoodyDebrisPieceValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<CoarseWoodyDebrisPieceListValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<SiteEcosystemDescriptionValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<SiteEcosystemLocationValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<SiteEcosystemLocationListValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<TransectValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<TransectListValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<SiteFeatureAssessmentListValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<SmallWoodyDebrisTallyValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<SmallWoodyDebrisTallyListValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<SmallWoodyDebrisMeasurementValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<SoilFeatureAssessmentListValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<SoilFeatureAssessmentValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<SoilDescriptionListValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<SoilDescriptionValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<ShrubTallyValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<ShrubTallyListValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<SurfaceSubstrateValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<SurfaceSubstrateListValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<RangeMeasurementValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<RangeMicroPlotValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<RangeMicroPlotListValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<RangeMicroPlotLayerValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<RangeMicroPlotLayerListValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<CalibrationCallValidationMetadata>();
            // OcularLayerValidationMetadata and LayerListValidationMetadata are separate entries.
            // Nothing here links a single-item class to a List class; any pairing is up to the
            // code that reads the collection.
            Kernel.Bind<IValidationMetadata>().To<OcularLayerValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<LayerListValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<LayerTreeSpeciesValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<LayerTreeSpeciesListValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<NonVegetatedCoverListValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<NonVegetatedCoverValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<SoilSampleListValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<SoilSampleValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<SoilHorizonListValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<SoilHorizonValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<PlotCornerListValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<PlotCornerValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<SuccessionInterpretationValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<SuccessionInterpretationDisturbancesListValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<SuccessionInterpretationTreeSpeciesListValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<SuccessionInterpretationDisturbanceValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<SuccessionInterpretationTreeSpecieValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<SuccessionHistoryValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<TreeCoverOriginValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<TreeCoverOriginListValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<PlotTreeTreatmentValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<PlotTreeTreatmentListValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<NaturalDisturbanceValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<NaturalDisturbanceListValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<CrewMemberResponsibilityVmValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<CrewMemberResponsibilityVmListValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<VriHeaderVmValidationMetadata>();
            // The view-model validation metadata, such as TreeDetailVm and WalkThruVm, share this
            // collection with the domain ones. Consumers cannot tell them apart by binding, only
            // by the objects themselves.
            Kernel.Bind<IValidationMetadata>().To<TreeDetailVmValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<TreeDetailVmListValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<SiteNavigationVmValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<WalkThruVmListValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<WalkThruVmValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<PlotClusterVmValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<TreeDamageValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<TreeDamageListValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<TreeLossIndicatorVmListValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<SmallTreeGridVmValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<SmallTreeGridVmListValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<PlotClusterVmListValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<StumpTallyVmValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<StumpTallyVmListValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<PlotMeasurementValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<PlotMeasurementListValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<SiteFeatureAssessmentValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<VegetativeLayerCoverageListValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<VegetativeLayerCoverageValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<VegetativeLayerSummaryListValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<VegetativeLayerSummaryValidationMetadata>();
            Kernel.Bind<IValidationMetadata>().To<VegetativePlotItemListValidationMetadata>();
            // Because every entry is transient, an enumeration of IValidationMetadata constructs
            // all of these classes anew each time.
            Kernel.Bind<IValidationMetadata>().To<VegetativePlotItemValidationMetadata>();

            #endregion ValidationMetadata

            #region Displays

            // Displays are singletons gathered under IDisplay. Any state a display keeps is shared
            // by every screen that uses it.
            Kernel.Bind<IDisplay>().To<SiteVisitDisplay>().InSingletonScope();
            // IDisplay has many bindings, so Get<IDisplay> would throw. Consumers must take the
            // displays as a collection. Each entry holds its own singleton, so repeated
            // collections contain the same display objects.
            Kernel.Bind<IDisplay>().To<TreeDetailVmDisplay>().InSingletonScope();
            Kernel.Bind<IDisplay>().To<TreeDetailVmListDisplay>().InSingletonScope();
            Kernel.Bind<IDisplay>().To<AccessNoteDisplay>().InSingletonScope();
            Kernel.Bind<IDisplay>().To<AccessNoteListDisplay>().InSingletonScope();
            Kernel.Bind<IDisplay>().To<LogAssessmentDisplay>().InSingletonScope();
            Kernel.Bind<IDisplay>().To<TreeMeasurementDisplay>().InSingletonScope();
            Kernel.Bind<IDisplay>().To<TreeDamageDisplay>().InSingletonScope();
            Kernel.Bind<IDisplay>().To<TreeLossIndicatorVmDisplay>().InSingletonScope();
            Kernel.Bind<IDisplay>().To<WalkThruVmDisplay>().InSingletonScope();
            Kernel.Bind<IDisplay>().To<SmallTreeGridVmDisplay>().InSingletonScope();
            Kernel.Bind<IDisplay>().To<StumpTallyVmDisplay>().InSingletonScope();
            Kernel.Bind<IDisplay>().To<PlotDisplay>().InSingletonScope();
            Kernel.Bind<IDisplay>().To<PlotCornerDisplay>().InSingletonScope();
            Kernel.Bind<IDisplay>().To<SiteNavigationDisplay>().InSingletonScope();
            Kernel.Bind<IDisplay>().To<StumpTallyDisplay>().InSingletonScope();
            Kernel.Bind<IDisplay>().To<PlotMeasurementDisplay>().InSingletonScope();
            Kernel.Bind<IDisplay>().To<CrewMemberResponsibilityVmDisplay>().InSingletonScope();
            Kernel.Bind<IDisplay>().To<VriHeaderVmDisplay>().InSingletonScope();
            // GcHeaderVmDisplay and VriHeaderVmDisplay above are separate singletons. Only
            // VriHeaderVm has a validation metadata entry in this module, while both have
            // IClassMetadata entries in Utilities.
            Kernel.Bind<IDisplay>().To<GcHeaderVmDisplay>().InSingletonScope();
            Kernel.Bind<IDisplay>().To<PlotClusterVmDisplay>().InSingletonScope();
            Kernel.Bind<IDisplay>().To<SiteNavigationVmDisplay>().InSingletonScope();
            Kernel.Bind<IDisplay>().To<CoarseWoodyDebrisPieceDisplay>().InSingletonScope();
            Kernel.Bind<IDisplay>().To<TransectDisplay>().InSingletonScope();
            Kernel.Bind<IDisplay>().To<SmallWoodyDebrisMeasurementDisplay>().InSingletonScope();
            Kernel.Bind<IDisplay>().To<SmallWoodyDebrisTallyDisplay>().InSingletonScope();
            Kernel.Bind<IDisplay>().To<SoilFeatureAssessmentDisplay>().InSingletonScope();
            Kernel.Bind<IDisplay>().To<SoilDescriptionDisplay>().InSingletonScope();
            Kernel.Bind<IDisplay>().To<SiteFeatureAssessmentDisplay>().InSingletonScope();
            Kernel.Bind<IDisplay>().To<VegetativeLayerCoverageDisplay>().InSingletonScope();
            Kernel.Bind<IDisplay>().To<VegetativePlotItemDisplay>().InSingletonScope();
            // VegetativePlotItemDisplay and VegetativePlotItemVmDisplay are different classes
            // bound side by side. Both appear in the IDisplay collection.
            Kernel.Bind<IDisplay>().To<VegetativePlotItemVmDisplay>().InSingletonScope();
            Kernel.Bind<IDisplay>().To<VegetativeLayerSummaryDisplay>().InSingletonScope();
            Kernel.Bind<IDisplay>().To<SuccessionAdditionalDisplay>().InSingletonScope();
            Kernel.Bind<IDisplay>().To<TreeCoverOriginsDisplay>().InSingletonScope();
            Kernel.Bind<IDisplay>().To<PlotTreeTreatmentDisplay>().InSingletonScope();
            Kernel.Bind<IDisplay>().To<SuccessionInterpretationDisplay>().InSingletonScope();
            Kernel.Bind<IDisplay>().To<NaturalDisturbanceDisplay>().InSingletonScope();
            Kernel.Bind<IDisplay>().To<ShrubTallyDisplay>().InSingletonScope();
            Kernel.Bind<IDisplay>().To<SurfaceSubstrateDisplay>().InSingletonScope();
            Kernel.Bind<IDisplay>().To<ExposedBarkLengthDisplay>().InSingletonScope();
            Kernel.Bind<IDisplay>().To<RangeMicroPlotDisplay>().InSingletonScope();
            // RangeMicroPlotDisplay and RangeMicroPlotVmDisplay likewise form a domain and
            // view-model pair of separate singletons.
            Kernel.Bind<IDisplay>().To<RangeMicroPlotVmDisplay>().InSingletonScope();
            Kernel.Bind<IDisplay>().To<RangeMeasurementDisplay>().InSingletonScope();
            Kernel.Bind<IDisplay>().To<SiteEcoSystemLocationDisplay>().InSingletonScope();
            Kernel.Bind<IDisplay>().To<SiteEcoSystemDescriptionDisplay>().InSingletonScope();
            Kernel.Bind<IDisplay>().To<CalibrationCallDisplay>().InSingletonScope();
            Kernel.Bind<IDisplay>().To<LayerDisplay>().InSingletonScope();
            Kernel.Bind<IDisplay>().To<LayerTreeSpeciesDisplay>().InSingletonScope();
            Kernel.Bind<IDisplay>().To<NonVegetatedCoverDisplay>().InSingletonScope();
            Kernel.Bind<IDisplay>().To<SoilSampleDisplay>().InSingletonScope();
            Kernel.Bind<IDisplay>().To<SoilHorizonDisplay>().InSingletonScope();
            // OcularLayerVmDisplay closes the IDisplay list. A display class added without a line
            // here is absent from the collection.
            Kernel.Bind<IDisplay>().To<OcularLayerVmDisplay>().InSingletonScope();

            #endregion Displays

            #region Required

            // These required-value rules are self-bound so each one is a single shared instance.
            // Without these lines, implicit self-binding would make them transient.
            Kernel.Bind<NotDefault>().To<NotDefault>().InSingletonScope();
            // Each rule here is its own singleton. NotNullNotDefault and NotNullNotDefaultInt are
            // separate classes, not two scopes of one class.
            Kernel.Bind<NotNullNotDefault>().To<NotNullNotDefault>().InSingletonScope();
            Kernel.Bind<NotNullNotDefaultInt>().To<NotNullNotDefaultInt>().InSingletonScope();
            // NullableNotDefault follows the same self-bound singleton rule as the three rules
            // before it.
            Kernel.Bind<NullableNotDefault>().To<NullableNotDefault>().InSingletonScope();

            #endregion Required

            #region ViewModel Mapping

            // These view-model mappings have no scope, unlike the singleton data mappings earlier.
            // Each time the IMapping list is resolved, it holds new instances of them alongside
            // the shared ones.
            Kernel.Bind<IMapping>().To<Processor.Mappings.Ecology.RangeMicroPlotVmMapping>();
            // These mappings come from Processor.Mappings.Ecology, another namespace of IMapping
            // classes alongside Data.Mapping, Domain.Mappings and the ViewModel.Mappings entries
            // at the end of Load.
            Kernel.Bind<IMapping>().To<Processor.Mappings.Ecology.SmallWoodyDebrisVmMapping>();
            Kernel.Bind<IMapping>().To<Processor.Mappings.Ecology.VegetativePlotItemVmMapping>();
            // VegetativeLayerSummaryVmMapping is separate from the singleton
            // Data.Mapping.Domain.VegetativeLayerSummaryMapping. Both are in the collection, and
            // only this one is rebuilt on each resolution.
            Kernel.Bind<IMapping>().To<Processor.Mappings.Ecology.VegetativeLayerSummaryVmMapping>();

            #endregion ViewModel Mapping

            #region Validation

            // The event channels are singletons so that publishers and subscribers get the same
            // object. With a transient binding, a subscriber would attach to an instance no
            // publisher ever raises on.
            Kernel.Bind<Processor.Validation.Event.Validation.IValidationOccurred>().To<Processor.Validation.Event.Validation.ValidationOccurred>().InSingletonScope();
            // IValidationChange is shared in the same way as IValidationOccurred. Every publisher
            // and subscriber that takes it receives the same ValidationChange object.
            Kernel.Bind<Processor.Validation.Event.ValidationChange.IValidationChange>().To<Processor.Validation.Event.ValidationChange.ValidationChange>().InSingletonScope();
            // ValidationTime is shared too. ValidationTimeManager, bound next, relies on that if
            // it takes IValidationTime.
            Kernel.Bind<Processor.Validation.Event.ValidationTime.IValidationTime>().To<Processor.Validation.Event.ValidationTime.ValidationTime>().InSingletonScope();
            // ValidationTimeManager is self-bound as a singleton so it shares the single
            // ValidationTime channel bound just above.
            Kernel.Bind<Processor.Validation.Event.ValidationTime.ValidationTimeManager>().To<Processor.Validation.Event.ValidationTime.ValidationTimeManager>().InSingletonScope();
            // ValidationManager is requested by its class, not by an interface. The singleton
            // scope gives every consumer the same manager.
            Kernel.Bind<ValidationManager>().To<ValidationManager>().InSingletonScope();

            #endregion Validation

            #region 3rd Party

            // One Deleted object serves every consumer of IDeleted, so an event raised on it
            // reaches every handler attached through any consumer.
            Kernel.Bind<Utility.EventAggregator.SelfTracking.IDeleted>().To<Utility.EventAggregator.SelfTracking.Deleted>().InSingletonScope();

            #endregion 3rd Party

            #region Tool

            // The calculators are singletons, so any per-plot state they hold persists between
            // uses until it is overwritten.
            Kernel.Bind<Processor.Tool.IDefectCalculator>().To<Processor.Tool.DefectCalculator>().InSingletonScope();
            // The class shares its name with its namespace, Processor.Tool.InOutCalculator, and is
            // reached through that full path. The IInOutCalculatorPlotParameters binding below
            // casts the object from this binding, so InOutCalculator must also implement that
            // interface. Otherwise the first request for it throws InvalidCastException.
            Kernel.Bind<Domain.Tool.IInOutCalculator>().To<Processor.Tool.InOutCalculator.InOutCalculator>().InSingletonScope();
            // This binding resolves through the IInOutCalculator line above, so it reuses the
            // same InOutCalculator singleton rather than producing a second one.
            Kernel.Bind<ViewModel.Tool.IInOutCalculatorPlotParameters>().ToMethod(ctx => (ViewModel.Tool.IInOutCalculatorPlotParameters)ctx.Kernel.Get<Domain.Tool.IInOutCalculator>()).InSingletonScope();
            // Each in/out calculator variant is self-bound separately. Each one gets its own
            // singleton, and none of them is registered under IInOutCalculator.
            Kernel.Bind<Processor.Tool.InOutCalculator.PspInOutCalculator>().To<Processor.Tool.InOutCalculator.PspInOutCalculator>().InSingletonScope();
            // A consumer that takes one of these variant classes in its constructor gets that
            // variant's shared instance. It is a different object from the IInOutCalculator
            // singleton.
            Kernel.Bind<Processor.Tool.InOutCalculator.CmiNfiYsmInOutCalculator>().To<Processor.Tool.InOutCalculator.CmiNfiYsmInOutCalculator>().InSingletonScope();
            // NullInOutCalculator is self-bound and singleton like the other variants. A consumer
            // must ask for it by its class name.
            Kernel.Bind<Processor.Tool.InOutCalculator.NullInOutCalculator>().To<Processor.Tool.InOutCalculator.NullInOutCalculator>().InSingletonScope();
            Kernel.Bind<Processor.Tool.InOutCalculator.VariablePlotInOutCalculator>().To<Processor.Tool.InOutCalculator.VariablePlotInOutCalculator>().InSingletonScope();
            Kernel.Bind<Processor.Tool.InOutCalculator.VriFixedPlotInOutCalculator>().To<Processor.Tool.InOutCalculator.VriFixedPlotInOutCalculator>().InSingletonScope();
            // VriFixedPlotInOutCalculator and GcFixedPlotInOutCalculator are separate classes,
            // each with its own singleton.
            Kernel.Bind<Processor.Tool.InOutCalculator.GcFixedPlotInOutCalculator>().To<Processor.Tool.InOutCalculator.GcFixedPlotInOutCalculator>().InSingletonScope();

            #endregion Tool

            #region UI

            // The tooltip and wait cursor channels are singletons, so everything that raises or
            // listens on them shares one object each.
            Kernel.Bind<UI.EventAggregator.ToolTip.IToolTipChange>().To<UI.EventAggregator.ToolTip.ToolTipChange>().InSingletonScope();
            Kernel.Bind<UI.EventAggregator.WaitCursor.IWaitCursor>().To<UI.EventAggregator.WaitCursor.WaitCursorChange>().InSingletonScope();
            // WaitCursorController is self-bound and singleton, so there is one controller for the
            // kernel. It is distinct from the WaitCursorChange object bound to IWaitCursor.
            Kernel.Bind<UI.EventAggregator.WaitCursor.WaitCursorController>().To<UI.EventAggregator.WaitCursor.WaitCursorController>().InSingletonScope();

            // The provider has no scope, so each consumer gets its own CommandControllerProvider.
            // The ICommandController bindings that follow are transient too, so every resolution
            // builds new controllers.
            Kernel.Bind<UI.Controller.Core.ICommandControllerProvider>().To<UI.Controller.Core.CommandControllerProvider>();
            // ICommandController has many bindings, so it must be taken as a collection. A request
            // for the whole set builds a new instance of each controller listed here.
            Kernel.Bind<UI.Controller.Core.ICommandController>().To<UI.Controller.SiteTreeCommandController>();
            Kernel.Bind<UI.Controller.Core.ICommandController>().To<UI.Controller.TreeDetailsCommandController>();
            Kernel.Bind<UI.Controller.Core.ICommandController>().To<UI.Controller.TreeDetailsListCommandController>();
            Kernel.Bind<UI.Controller.Core.ICommandController>().To<UI.Controller.SiteNavigationCommandController>();
            Kernel.Bind<UI.Controller.Core.ICommandController>().To<UI.Controller.PlotClusterCommandController>();
            Kernel.Bind<UI.Controller.Core.ICommandController>().To<UI.Controller.PlotClusterPspCommandController>();
            Kernel.Bind<UI.Controller.Core.ICommandController>().To<UI.Controller.PlotClusterVriCommandController>();
            // PlotClusterCommandController and its Psp, Vri and GroundCall variants are four
            // separate classes, each a separate entry in the collection.
            Kernel.Bind<UI.Controller.Core.ICommandController>().To<UI.Controller.PlotClusterGroundCallCommandController>();
            Kernel.Bind<UI.Controller.Core.ICommandController>().To<UI.Controller.WalkThruCommandController>();
            Kernel.Bind<UI.Controller.Core.ICommandController>().To<UI.Controller.SmallTreeTallyCommandController>();
            // StumpTallyCommandController closes the list of controllers. A controller class
            // without a line here is not part of the collection.
            Kernel.Bind<UI.Controller.Core.ICommandController>().To<UI.Controller.StumpTallyCommandController>();

            // One EventAggregator is shared by the whole kernel. A second instance would split
            // publishers and subscribers apart from each other.
            Kernel.Bind<Utility.EventAggregator.Core.IEventAggregator>().To<Utility.EventAggregator.Core.EventAggregator>().InSingletonScope();
            Kernel.Bind<UI.EventAggregator.ShowGpsForm.IShowGpsForm>().To<UI.EventAggregator.ShowGpsForm.ShowGpsForm>().InSingletonScope();
            // SiteVisitChanged is a singleton, so every consumer that takes ISiteVisitChanged
            // shares one object.
            Kernel.Bind<Domain.EventAggregator.SiteVisit.ISiteVisitChanged>().To<Domain.EventAggregator.SiteVisit.SiteVisitChanged>().InSingletonScope();
            Kernel.Bind<UI.EventAggregator.UndoRedo.IUndo>().To<UI.EventAggregator.UndoRedo.Undo>().InSingletonScope();
            // One UndoManager object is shared by every consumer of IUndoManager. It is separate
            // from the Undo object bound to IUndo just above.
            Kernel.Bind<UI.Undo.IUndoManager>().To<UI.Undo.UndoManager>().InSingletonScope();
            Kernel.Bind<Processor.EventAggregator.ActiveView.IActiveView>().To<Processor.EventAggregator.ActiveView.ActiveView>().InSingletonScope();
            // Announcer and the ActiveView channel above are singletons under
            // Processor.EventAggregator, shared across the kernel.
            Kernel.Bind<Processor.EventAggregator.Announcer.IAnnouncer>().To<Processor.EventAggregator.Announcer.Announcer>().InSingletonScope();
            // TownCrier is self-bound so that the single shared instance is injected everywhere.
            Kernel.Bind<TownCrier>().To<TownCrier>().InSingletonScope();
            // View metadata is registered as multiple IViewMetadata bindings with no scope. Some
            // are in this block and the rest are further down, and GetAll returns them all
            // together.
            Kernel.Bind<Processor.View.Metadata.Core.IViewMetadata>().To<Processor.View.Metadata.View.TreeDetail.TreeDetailsViewMetadata>();
            // SlopeDistanceCalcViewMetadata and the other UI.Metadata.Tools entries are transient
            // IViewMetadata bindings. Each collection request builds them anew.
            Kernel.Bind<Processor.View.Metadata.Core.IViewMetadata>().To<UI.Metadata.Tools.SlopeDistanceCalcViewMetadata>();
            Kernel.Bind<Processor.View.Metadata.Core.IViewMetadata>().To<UI.Metadata.Tools.AgeCorrectionViewMetadata>();
            Kernel.Bind<Processor.View.Metadata.Core.IViewMetadata>().To<UI.Metadata.Tools.AllCommentsViewMetadata>();
            Kernel.Bind<Processor.View.Metadata.Core.IViewMetadata>().To<UI.Metadata.Tools.CommentsViewMetadata>();
            Kernel.Bind<Processor.View.Metadata.Core.IViewMetadata>().To<UI.Metadata.Tools.CodeDlgViewMetadata>();
            // CannedNoteDlgViewMetadata, like CodeDlgViewMetadata above it, is a separate entry.
            // More IViewMetadata bindings follow after the provider binding.
            Kernel.Bind<Processor.View.Metadata.Core.IViewMetadata>().To<UI.Metadata.Tools.CannedNoteDlgViewMetadata>();

            // DynamicViewProvider has a single binding, so it can be injected singly and is shared
            // by all its consumers.
            Kernel.Bind<UI.Validation.Core.IDynamicViewProvider>().To<UI.Validation.Core.DynamicViewProvider>().InSingletonScope();
            // PlotClusterAndTreeDetailsValidator is self-bound. Consumers ask for the class, and
            // the singleton scope gives them all the same object.
            Kernel.Bind<PlotClusterAndTreeDetailsValidator>().To<PlotClusterAndTreeDetailsValidator>().InSingletonScope();

            // The provider is transient, so each consumer that depends on it gets a new
            // ViewMetadataProvider.
            Kernel.Bind<Processor.View.Metadata.Core.IViewMetadataProvider>().To<Processor.View.Metadata.Core.ViewMetadataProvider>();


            // These lookup view metadata classes join the IViewMetadata collection started above.
            // Splitting the list across two places has no effect on what GetAll returns.
            Kernel.Bind<Processor.View.Metadata.Core.IViewMetadata>().To<Processor.View.Metadata.View.LookUp.TreeSpeciesCodeViewMetadata>();
            Kernel.Bind<Processor.View.Metadata.Core.IViewMetadata>().To<Processor.View.Metadata.View.LookUp.LogGradeCodeViewMetadata>();
            Kernel.Bind<Processor.View.Metadata.Core.IViewMetadata>().To<Processor.View.Metadata.View.LookUp.TreeLossIndicatorCodeViewMetadata>();
            Kernel.Bind<Processor.View.Metadata.Core.IViewMetadata>().To<Processor.View.Metadata.View.LookUp.TreeLossIndicatorLocationCodeViewMetadata>();
            Kernel.Bind<Processor.View.Metadata.Core.IViewMetadata>().To<Processor.View.Metadata.View.LookUp.TreeClassCodeViewMetadata>();
            Kernel.Bind<Processor.View.Metadata.Core.IViewMetadata>().To<Processor.View.Metadata.View.LookUp.BarkRetentionCodeViewMetadata>();
            Kernel.Bind<Processor.View.Metadata.Core.IViewMetadata>().To<Processor.View.Metadata.View.LookUp.WoodConditonCodeViewMetadata>();
            Kernel.Bind<Processor.View.Metadata.Core.IViewMetadata>().To<Processor.View.Metadata.View.LookUp.PlotSegmentCodeViewMetadata>();
            Kernel.Bind<Processor.View.Metadata.Core.IViewMetadata>().To<Processor.View.Metadata.View.LookUp.WildLifeUseCodeViewMetadata>();
            Kernel.Bind<Processor.View.Metadata.Core.IViewMetadata>().To<Processor.View.Metadata.View.LookUp.WildLifeSpeciesCodeViewMetadata>();
            Kernel.Bind<Processor.View.Metadata.Core.IViewMetadata>().To<Processor.View.Metadata.View.LookUp.CrownConditionCodeViewMetadata>();
            Kernel.Bind<Processor.View.Metadata.Core.IViewMetadata>().To<Processor.View.Metadata.View.LookUp.DamageAgentCodeViewMetadata>();
            Kernel.Bind<Processor.View.Metadata.Core.IViewMetadata>().To<Processor.View.Metadata.View.LookUp.MeasurementAnomalyCodeViewMetadata>();
            Kernel.Bind<Processor.View.Metadata.Core.IViewMetadata>().To<Processor.View.Metadata.View.LookUp.DecayClassCodeViewMetadata>();
            Kernel.Bind<Processor.View.Metadata.Core.IViewMetadata>().To<Processor.View.Metadata.View.LookUp.SoilColourCodeViewMetadata>();
            Kernel.Bind<Processor.View.Metadata.Core.IViewMetadata>().To<Processor.View.Metadata.View.LookUp.SoilTextureCodeViewMetadata>();
            Kernel.Bind<Processor.View.Metadata.Core.IViewMetadata>().To<Processor.View.Metadata.View.LookUp.HerbAndMossSpeciesCodeViewMetadata>();
            Kernel.Bind<Processor.View.Metadata.Core.IViewMetadata>().To<Processor.View.Metadata.View.LookUp.HerbaceousForageDegreeCodeViewMetadata>();
            Kernel.Bind<Processor.View.Metadata.Core.IViewMetadata>().To<Processor.View.Metadata.View.LookUp.TreeAndShrubSpeciesCodeViewMetadata>();
            Kernel.Bind<Processor.View.Metadata.Core.IViewMetadata>().To<Processor.View.Metadata.View.LookUp.VegetativeSpeciesCodeViewMetadata>();
            Kernel.Bind<Processor.View.Metadata.Core.IViewMetadata>().To<Processor.View.Metadata.View.LookUp.NaturalDisturbanceCodeViewMetadata>();
            Kernel.Bind<Processor.View.Metadata.Core.IViewMetadata>().To<Processor.View.Metadata.View.LookUp.SuccessionMortalityBasisCodeViewMetadata>();
            Kernel.Bind<Processor.View.Metadata.Core.IViewMetadata>().To<Processor.View.Metadata.View.LookUp.SpeciesCodeViewMetadata>();
            // BasalDiameterClassCodeViewMetadata and the substrate entries that follow are
            // transient like the rest of this list.
            Kernel.Bind<Processor.View.Metadata.Core.IViewMetadata>().To<Processor.View.Metadata.View.LookUp.BasalDiameterClassCodeViewMetadata>();
            Kernel.Bind<Processor.View.Metadata.Core.IViewMetadata>().To<Processor.View.Metadata.View.LookUp.SubstrateLimitCodeViewMetadata>();
            Kernel.Bind<Processor.View.Metadata.Core.IViewMetadata>().To<Processor.View.Metadata.View.LookUp.SubstrateTypeCodeViewMetadata>();
            Kernel.Bind<Processor.View.Metadata.Core.IViewMetadata>().To<Processor.View.Metadata.View.LookUp.ShrubSpeciesCodeViewMetadata>();
            Kernel.Bind<Processor.View.Metadata.Core.IViewMetadata>().To<Processor.View.Metadata.View.LookUp.PlotTreatmentTypeCodeViewMetadata>();
            Kernel.Bind<Processor.View.Metadata.Core.IViewMetadata>().To<Processor.View.Metadata.View.LookUp.VegetativeCoverOriginCodeViewMetadata>();
            Kernel.Bind<Processor.View.Metadata.Core.IViewMetadata>().To<Processor.View.Metadata.View.LookUp.VegetativeRegenerationCodeViewMetadata>();
            Kernel.Bind<Processor.View.Metadata.Core.IViewMetadata>().To<Processor.View.Metadata.View.LookUp.HerbCoverTypeCodeViewMetadata>();
            Kernel.Bind<Processor.View.Metadata.Core.IViewMetadata>().To<Processor.View.Metadata.View.LookUp.LandCoverClassCodeViewMetadata>();
            Kernel.Bind<Processor.View.Metadata.Core.IViewMetadata>().To<Processor.View.Metadata.View.LookUp.ModifyingProcessCodeViewMetadata>();
            Kernel.Bind<Processor.View.Metadata.Core.IViewMetadata>().To<Processor.View.Metadata.View.LookUp.SitePositionMesoCodeViewMetadata>();
            Kernel.Bind<Processor.View.Metadata.Core.IViewMetadata>().To<Processor.View.Metadata.View.LookUp.SoilMoistureRegimeCodeViewMetadata>();
            Kernel.Bind<Processor.View.Metadata.Core.IViewMetadata>().To<Processor.View.Metadata.View.LookUp.SoilNutrientRegimeCodeViewMetadata>();
            Kernel.Bind<Processor.View.Metadata.Core.IViewMetadata>().To<Processor.View.Metadata.View.LookUp.SurfaceExpressionCodeViewMetadata>();
            Kernel.Bind<Processor.View.Metadata.Core.IViewMetadata>().To<Processor.View.Metadata.View.LookUp.VerticalComplexityCodeViewMetadata>();
            Kernel.Bind<Processor.View.Metadata.Core.IViewMetadata>().To<Processor.View.Metadata.View.LookUp.DisturbanceCodeViewMetadata>();
            Kernel.Bind<Processor.View.Metadata.Core.IViewMetadata>().To<Processor.View.Metadata.View.LookUp.NonVegetatedCategoryCodeViewMetadata>();
            Kernel.Bind<Processor.View.Metadata.Core.IViewMetadata>().To<Processor.View.Metadata.View.LookUp.LayerCodeViewMetadata>();
            Kernel.Bind<Processor.View.Metadata.Core.IViewMetadata>().To<Processor.View.Metadata.View.LookUp.HorizonMeasurementTypeCodeViewMetadata>();
            Kernel.Bind<Processor.View.Metadata.Core.IViewMetadata>().To<Processor.View.Metadata.View.LookUp.SoilPitLocationCodeViewMetadata>();
            Kernel.Bind<Processor.View.Metadata.Core.IViewMetadata>().To<Processor.View.Metadata.View.LookUp.SoilSampleMethodCodeViewMetadata>();
            // SoilSampleTypeCodeViewMetadata is the last LookUp view metadata entry.
            // SiteAccessViewMetadata, from UI.Metadata.Site, is added after it.
            Kernel.Bind<Processor.View.Metadata.Core.IViewMetadata>().To<Processor.View.Metadata.View.LookUp.SoilSampleTypeCodeViewMetadata>();

            // A view metadata class without a binding here is absent from the IViewMetadata
            // collection.
            Kernel.Bind<Processor.View.Metadata.Core.IViewMetadata>().To<UI.Metadata.Site.SiteAccessViewMetadata>();

            // ViewMappingProvider is a singleton, while the ViewMapping entries below are
            // transient. If the provider receives that collection in its constructor, it keeps
            // those instances for its whole life.
            Kernel.Bind<Processor.View.Core.IViewMappingProvider>().To<Processor.View.Core.ViewMappingProvider>().InSingletonScope();

            // ViewMapping is bound as the base type, with one binding for each transition between
            // views. These are resolved as a collection and are transient.
            Kernel.Bind<Processor.View.Core.ViewMapping>().To<SiteTreeToTreeDetailsViewMapping>();
            // The binding key is the ViewMapping base type, not an interface. Each derived class
            // must be assignable to it for Ninject to accept the binding.
            Kernel.Bind<Processor.View.Core.ViewMapping>().To<SiteTreeToTreeDetailsListViewMapping>();
            Kernel.Bind<Processor.View.Core.ViewMapping>().To<TreeDetailsToSiteTreeViewMapping>();
            Kernel.Bind<Processor.View.Core.ViewMapping>().To<TreeDetailsToTreeDetailsListViewMapping>();
            Kernel.Bind<Processor.View.Core.ViewMapping>().To<TreeDetailsListToTreeDetailsViewMapping>();
            Kernel.Bind<Processor.View.Core.ViewMapping>().To<TreeDetailsListToSiteTreeViewMapping>();
            // TreeDetailsListToTreeDetailsListViewMapping has the same view on both sides of its
            // name. It is registered exactly like the other transitions.
            Kernel.Bind<Processor.View.Core.ViewMapping>().To<TreeDetailsListToTreeDetailsListViewMapping>();


            // One ExecutableDirectoryInfo object serves the whole kernel.
            Kernel.Bind<Utility.Configuration.IExecutableDirectoryInfo>().To<Utility.Configuration.ExecutableDirectoryInfo>().InSingletonScope();

            // The dialogs are self-bound with no scope, so every request creates a new dialog
            // window instead of reusing one that may already have been closed.
            Kernel.Bind<UI.Dialogs.Tool.NetFactorDlg>().To<UI.Dialogs.Tool.NetFactorDlg>();
            // Each sample tree calculator variant is its own singleton. They are requested by
            // concrete type, not through a shared interface.
            Kernel.Bind<Processor.Tool.SampleTreeCalculator.SampleTreeCalculator>().To<Processor.Tool.SampleTreeCalculator.SampleTreeCalculator>().InSingletonScope();
            // VriSampleTreeCalculator and the following variants each have their own singleton.
            // None of them is the same object as the base SampleTreeCalculator bound above.
            Kernel.Bind<Processor.Tool.SampleTreeCalculator.VriSampleTreeCalculator>().To<Processor.Tool.SampleTreeCalculator.VriSampleTreeCalculator>().InSingletonScope();
            Kernel.Bind<Processor.Tool.SampleTreeCalculator.PspSampleTreeCalculator>().To<Processor.Tool.SampleTreeCalculator.PspSampleTreeCalculator>().InSingletonScope();
            Kernel.Bind<Processor.Tool.SampleTreeCalculator.CmiSampleTreeCalculator>().To<Processor.Tool.SampleTreeCalculator.CmiSampleTreeCalculator>().InSingletonScope();
            // GroundCallSampleTreeCalculator is requested by its class name, like the other
            // variants.
            Kernel.Bind<Processor.Tool.SampleTreeCalculator.GroundCallSampleTreeCalculator>().To<Processor.Tool.SampleTreeCalculator.GroundCallSampleTreeCalculator>().InSingletonScope();
            // SiteTreeCandidateCalculator is a separate self-bound singleton in Processor.Tool,
            // outside the SampleTreeCalculator namespace.
            Kernel.Bind<Processor.Tool.SiteTreeCandidateCalculator>().To<Processor.Tool.SiteTreeCandidateCalculator>().InSingletonScope();
            // RandomNumberDlg is transient like NetFactorDlg, so each request yields a new dialog
            // object.
            Kernel.Bind<UI.Dialogs.Tool.RandomNumberDlg>().To<UI.Dialogs.Tool.RandomNumberDlg>();



            // A single watcher instance is kept for the whole kernel, so only one watcher object
            // is created.
            Kernel.Bind<Utility.IO.Directory.IDatabaseDirectoryWatcher>().To<Utility.IO.Directory.DatabaseDirectoryWatcher>().InSingletonScope();
            // SelfTrackingMappingProvider has one binding and one instance, shared by all its
            // consumers.
            Kernel.Bind<Utility.Map.ISelfTrackingMappingProvider>().To<Utility.Map.SelfTrackingMappingProvider>().InSingletonScope();
            // ValidationViewDataProvider is a singleton, so any data it holds is seen by every
            // consumer.
            Kernel.Bind<UI.Validation.Core.IValidationViewDataProvider>().To<UI.Validation.Core.ValidationViewDataProvider>().InSingletonScope();


            #endregion UI

            #region Utilities

            // PropertiesProvider and ClassAttributesProvider are singletons. Anything they cache
            // persists for the life of the kernel.
            Kernel.Bind<IPropertiesProvider>().To<PropertiesProvider>().InSingletonScope();
            Kernel.Bind<IClassAttributesProvider>().To<ClassAttributesProvider>().InSingletonScope();
            // One Settings object is shared, so a change made through one consumer's ISettings is
            // visible to every other consumer.
            Kernel.Bind<ISettings>().To<Settings>().InSingletonScope();
            // IRepositoryChangeEvent is transient. Each consumer gets its own instance, so this is
            // not a shared channel like the singleton events above.
            Kernel.Bind<IRepositoryChangeEvent>().To<RepositoryChangeEvent>();
            // DatabaseDirectoryInfo is a separate singleton from the DatabaseDirectoryWatcher
            // bound earlier. Nothing here makes them the same object.
            Kernel.Bind<Utility.IO.Directory.IDatabaseDirectoryInfo>().To<Utility.IO.Directory.DatabaseDirectoryInfo>().InSingletonScope();
            // The Encryptor and ConfigurationManager are singletons, so one instance of each
            // serves the whole application.
            Kernel.Bind<Utility.Encryption.IEncryptor>().To<Utility.Encryption.Encryptor>().InSingletonScope();
            // ConfigurationManager is the class in Utility.Configuration, reached through its
            // namespace path.
            Kernel.Bind<Utility.Configuration.IConfigurationManager>().To<Utility.Configuration.ConfigurationManager>().InSingletonScope();
            // A single SelfTrackingChildrenNames instance serves every consumer of
            // ISelfTrackingChildrenNames.
            Kernel.Bind<ISelfTrackingChildrenNames>().To<SelfTrackingChildrenNames>().InSingletonScope();
            // These IClassMetadata bindings add to the set registered in the Metadata region.
            // Placing them here has no effect on resolution; GetAll returns both groups together.
            Kernel.Bind<IClassMetadata>().To<TreeLossIndicatorVmMetadata>();
            // TreeDetailVmMetadata and the other Vm entries are transient, like the Metadata
            // region entries. Each collection request builds them anew.
            Kernel.Bind<IClassMetadata>().To<TreeDetailVmMetadata>();
            Kernel.Bind<IClassMetadata>().To<VriHeaderVmMetadata>();
            Kernel.Bind<IClassMetadata>().To<GcHeaderVmMetadata>();
            Kernel.Bind<IClassMetadata>().To<WalkThruVmMetadata>();
            Kernel.Bind<IClassMetadata>().To<SmallTreeGridVmMetadata>();
            Kernel.Bind<IClassMetadata>().To<StumpTallyVmMetadata>();
            Kernel.Bind<IClassMetadata>().To<PlotClusterVmMetadata>();
            Kernel.Bind<IClassMetadata>().To<SiteNavigationVmMetadata>();
            Kernel.Bind<IClassMetadata>().To<SmallWoodyDebrisMeasurementMetadata>();
            Kernel.Bind<IClassMetadata>().To<SmallWoodyDebrisTallyMetadata>();
            Kernel.Bind<IClassMetadata>().To<SiteFeatureAssessmentMetadata>();
            Kernel.Bind<IClassMetadata>().To<VegetativePlotItemVmMetadata>();
            Kernel.Bind<IClassMetadata>().To<ExposedBarkLengthMetadata>();
            Kernel.Bind<IClassMetadata>().To<RangeMicroPlotVmMetadata>();
            Kernel.Bind<IClassMetadata>().To<OcularLayerVmMetadata>();
            // CalculatedLayerVmMetadata and OcularLayerVmMetadata above it are separate entries in
            // the IClassMetadata collection.
            Kernel.Bind<IClassMetadata>().To<CalculatedLayerVmMetadata>();
            // These are ViewModel.Mappings.TreeDetail types, which are different from
            // Data.Mapping.Domain.TreeMapping and TreeMeasurementMapping registered earlier. Both
            // pairs end up in the IMapping list, and these two are transient.
            Kernel.Bind<IMapping>().To<ViewModel.Mappings.TreeDetail.TreeMapping>();
            // After this line the IMapping collection holds both the Data.Mapping.Domain and
            // ViewModel.Mappings.TreeDetail TreeMeasurementMapping. Code that looks up a mapping
            // by its short name alone could match either one.
            Kernel.Bind<IMapping>().To<ViewModel.Mappings.TreeDetail.TreeMeasurementMapping>();

            #endregion Utilities
        }
    }
}
