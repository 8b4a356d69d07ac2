/*
 * Configures the Ninject kernel for the base station application: Load first runs the base
 * registry's bindings, then maps each service interface here to the class that serves it.
 * Converters, data mappings, proxies, settings and the logger are bound as single shared
 * instances, while view metadata, dialogs, controls, directory watchers and validation views get a
 * new object on each resolution. Several interfaces carry many bindings at once, so they can only
 * be resolved as a collection. Nothing is built during Load; each binding takes effect when the
 * kernel is later asked for its type.
 */
using SYDAFEN.BaseStation.DataTransfer.Contract;
using SYDAFEN.BaseStation.DataTransfer.Converter;
using SYDAFEN.BaseStation.Processor.Mapping;
using SYDAFEN.BaseStation.Processor.Mapping.DataTransfer;
using SYDAFEN.BaseStation.Proxy.Handheld;
using SYDAFEN.BaseStation.Proxy.Handheld.Rapi;
using SYDAFEN.BaseStation.Proxy.Handheld.Rapi.Event;
using SYDAFEN.BaseStation.Proxy.Host;
using SYDAFEN.BaseStation.Proxy.Mapping;
using SYDAFEN.BaseStation.UI.Controls.Ecology;
using SYDAFEN.BaseStation.UI.Controls.TreeDetail;
using SYDAFEN.BaseStation.UI.Dialogs.Site;
using SYDAFEN.BaseStation.UI.Dialogs.Tool;
using SYDAFEN.BaseStation.UI.DownloadDirectory;
using SYDAFEN.BaseStation.UI.Metadata.Core;
using SYDAFEN.BaseStation.UI.Metadata.Ecology;
using SYDAFEN.BaseStation.UI.Metadata.GroundCall;
using SYDAFEN.BaseStation.UI.Metadata.Report;
using SYDAFEN.BaseStation.UI.Metadata.Site;
using SYDAFEN.BaseStation.UI.Metadata.Tool;
using SYDAFEN.BaseStation.UI.Metadata.TreeDetail;
using SYDAFEN.BaseStation.UI.Properties;
using SYDAFEN.BaseStation.UI.Validation.Ecology;
using SYDAFEN.BaseStation.UI.Validation.GroundCall;
using SYDAFEN.BaseStation.UI.Validation.Site;
using SYDAFEN.BaseStation.UI.Validation.TreeDetail;
using SYDAFEN.BaseStation.UI.View;
using SYDAFEN.BaseStation.ViewModel.Mappings;
using SYDAFEN.Common.Data.Clone;
using SYDAFEN.Common.DependencyInjection;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.Dialogs.Tool;
using SYDAFEN.Common.UI.Validation.Core;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Utility.IO.Directory.Events;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.Utility.Map;

namespace SYDAFEN.BaseStation.UI.DependencyInjection
{
    /// <summary>
    /// Extends DependencyRegistry: its override of Load adds the base station's bindings after the
    /// base class's own Load has run.
    /// </summary>
    public class BaseStationDependencyRegistry : DependencyRegistry
    {
        /// <summary>
        /// Each Bind call only records a rule and returns; the kernel applies the rule whenever the
        /// bound type is requested. Binding the same interface again, as is done for IMapping, adds
        /// another binding beside the earlier one rather than replacing it.
        /// </summary>
        public override void Load()
        {
            // Runs first so the base registrations exist before these are added. If the base ever
            // binds one of these interfaces as a single service, a second binding here would sit
            // alongside it, and resolving that interface on its own would then fail with more than
            // one match.
            base.Load();

            // No scope is given, so each request builds a new SydafenClone; the converters below
            // are instead created once and shared by every consumer, so any state they keep is
            // shared too.
            Kernel.Bind<ISydafenClone>().To<SydafenClone>();
            Kernel.Bind<ISydafenJsonConverter>().To<SydafenJsonConverter>().InSingletonScope();
            Kernel.Bind<IGroundCallJsonConverter>().To<GroundCallJsonConverter>().InSingletonScope();
            Kernel.Bind<ISydafenFileTransferConverter>().To<SydafenFileTransferConverter>().InSingletonScope();
            Kernel.Bind<IGroundCallFileTransferConverter>().To<GroundCallFileTransferConverter>().InSingletonScope();
            Kernel.Bind<IGroundCallJsonContractResolver>().To<GroundCallJsonContractResolver>().InSingletonScope();
            // Each IMapping line that follows adds one more implementation under the same
            // interface, so the kernel holds them all and hands them out together when a list of
            // IMapping is requested; asking for a single IMapping would fail with several matches.
            // Every mapping is a singleton, created on first request and then reused by all
            // consumers. Adding a mapping means appending another line of this form.
            Kernel.Bind<IMapping>().To<AccessNoteMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<CoarseWoodyDebrisPieceMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<CrewMemberCertificationDataTransferMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<DocumentMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<GpsFileMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<GroundSampleCrewActvtyMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<GroundSampleHumanRsrceMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<GroundSampleProjectMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<IntegratedPlotCenterMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<LogAssessmentMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<PlotDetailMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<PlotMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<PlotCornerMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<PlotPlotMeasurementMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<PointLocationMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<PolygonBoundaryMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<ReferenceFeatureMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<ReferencePointMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<SampleMeasurementMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<SamplePlotDiagramMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<SampleSiteMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<SampleSitePhotoMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<SampleSiteTrackLogMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<SampleSiteVisitMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<SuccessionInterpretationMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<ScsnIntrprtnDistrbMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<ScsnIntrprtnTreeSppMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<ShrubTallyMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<SiteEcosystemDescMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<SiteEcosystemLocationMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<SiteFeatureAssessmentMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<SiteNavigationMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<SmallLiveTreeTallyMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<SmallWoodyDebrisTallyMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<SmallWoodyDebrisMeasurementMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<SoilDescriptionMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<SoilFeatureAssessmentMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<StumpTallyMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<SuccessionHistoryMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<TiePointMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<TreeDamageOccurrenceMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<TreeDetailMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<TreeLossIndicatorMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<TreeMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<TreeMeasurementMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<TreeToTreeMeasurementMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<ValidationResultMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<VegetativeLayerCoverageMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<VegetativeLayerSummaryMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<VegetativeSampleItemMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<VriSampleMeasurementMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<VriTransectMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<VriTreeMeasurementMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<SurfaceSubstrateMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<TreeCoverOriginMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<PlotTreeTreatmentMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<VegetativeNaturalDisturbanceMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<RangeMeasurementMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<RangeMicroPlotMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<RangeMicroPlotLayerMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<GroundSampleProjectGroundCallProjectMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<GroundSampleHumanRsrceGroundCallCrewMemberMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<CrewMemberGroundCallCertificationMapping>().InSingletonScope(); 
            Kernel.Bind<IMapping>().To<TransferableSiteGroundCallProjectMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<LayerTreeSpeciesMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<LayerMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<CalibrationCallMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<NonVegetatedCoverMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<SoilHorizonMapping>().InSingletonScope();
            Kernel.Bind<IMapping>().To<SoilSampleMapping>().InSingletonScope();
            // A single binding for IUseDestinationTypeMap, shared in the same way as the mappings
            // above.
            Kernel.Bind<IUseDestinationTypeMap>().To<DataTransferUseDestinationTypeMap>().InSingletonScope();
            // The host proxy, handheld proxy, handheld and handheld-changed event are each one
            // shared instance, so every class that takes one of these interfaces gets the same
            // object and whatever state it holds.
            Kernel.Bind<IHostProxy>().To<HostProxy>().InSingletonScope();
            Kernel.Bind<IHandheldProxy>().To<HandheldProxy>().InSingletonScope();
            Kernel.Bind<IHandheld>().To<Handheld>().InSingletonScope();
            // Because this is a singleton, any class receiving IHandheldChangedEvent from the
            // kernel gets the same event object, so handlers attached through one consumer are on
            // the object another one raises.
            Kernel.Bind<IHandheldChangedEvent>().To<HandheldChangedEvent>().InSingletonScope();

            // One settings object serves the whole application, so every consumer reads and writes
            // through the same instance.
            Kernel.Bind<IUserSettings>().To<UserSettings>().InSingletonScope();

            // View metadata are unscoped, unlike the mappings: each time the list of IViewMetadata
            // is resolved, every one of these classes is constructed afresh. Like IMapping, the
            // interface has many bindings and has to be requested as a collection.
            Kernel.Bind<IViewMetadata>().To<CtrlVriHeaderMetadata>();
            Kernel.Bind<IViewMetadata>().To<CtrlGcHeaderNavMetadata>();
            Kernel.Bind<IViewMetadata>().To<MainFormMetadata>();
            Kernel.Bind<IViewMetadata>().To<CtrlTreeDetailsListMetadata>();
            Kernel.Bind<IViewMetadata>().To<CtrlTreeDetailsMetadata>();
            Kernel.Bind<IViewMetadata>().To<CtrlAccessNoteListMetadata>();
            Kernel.Bind<IViewMetadata>().To<CreateGroundCallDlgMetadata>();
            Kernel.Bind<IViewMetadata>().To<ImportGroundCallDlgMetadata>();
            Kernel.Bind<IViewMetadata>().To<CtrlHomeNfiMetadata>();
            Kernel.Bind<IViewMetadata>().To<CtrlSiteTreeMetadata>();
            Kernel.Bind<IViewMetadata>().To<ToolsDlgMetadata>();
            Kernel.Bind<IViewMetadata>().To<CtrlStemMapMetadata>();
            Kernel.Bind<IViewMetadata>().To<InOutCalcDlgMetadata>();
            Kernel.Bind<IViewMetadata>().To<RemainingBarkCalcDlgMetadata>();
            Kernel.Bind<IViewMetadata>().To<HeightCalcDlgMetadata>();
            Kernel.Bind<IViewMetadata>().To<JumpDlgMetadata>();
            Kernel.Bind<IViewMetadata>().To<BecDlgMetadata>();
            Kernel.Bind<IViewMetadata>().To<SiteEcosystemLocationDlgMetadata>();
            Kernel.Bind<IViewMetadata>().To<CtrlTreeNotesMetadata>();
            Kernel.Bind<IViewMetadata>().To<CtrlSiteNavigationMetadata>();
            Kernel.Bind<IViewMetadata>().To<GpsCoordinatesDlgMetadata>();
            Kernel.Bind<IViewMetadata>().To<CtrlPlotClusterCmiMetadata>();
            Kernel.Bind<IViewMetadata>().To<CtrlPlotClusterPspMetadata>();
            Kernel.Bind<IViewMetadata>().To<CtrlPlotClusterVriMetadata>();
            Kernel.Bind<IViewMetadata>().To<CtrlPlotClusterGroundCallMetadata>();
            Kernel.Bind<IViewMetadata>().To<CtrlSetGridNumberMetadata>();
            Kernel.Bind<IViewMetadata>().To<CtrlCmiLeadingSpeciesListMetadata>();
            Kernel.Bind<IViewMetadata>().To<CtrlWalkThruListMetadata>();
            Kernel.Bind<IViewMetadata>().To<CtrlSmallTreeTallyMetadata>();
            Kernel.Bind<IViewMetadata>().To<CtrlStumpTallyMetadata>();
            Kernel.Bind<IViewMetadata>().To<NetFactorDlgMetadata>();
            Kernel.Bind<IViewMetadata>().To<RandomNumberDlgMetadata>();
            Kernel.Bind<IViewMetadata>().To<ReportsDlgMetadata>();
            Kernel.Bind<IViewMetadata>().To<CtrlCoarseWoodyDebrisMetadata>();
            Kernel.Bind<IViewMetadata>().To<CtrlSiteClassificationMetadata>();
            Kernel.Bind<IViewMetadata>().To<CtrlSurfaceSubstrateMetadata>();
            Kernel.Bind<IViewMetadata>().To<CtrlSuccessionMetadata>();
            Kernel.Bind<IViewMetadata>().To<CtrlSuccessionHistoryMetadata>();
            Kernel.Bind<IViewMetadata>().To<CtrlSuccessionHistoryNaturalDisturbanceMetadata>();
            Kernel.Bind<IViewMetadata>().To<CtrlSiteFeatureMetadata>();
            Kernel.Bind<IViewMetadata>().To<CtrlSoilFeatureAssessmentMetadata>();
            Kernel.Bind<IViewMetadata>().To<CtrlSoilSampleMetadata>();
            Kernel.Bind<IViewMetadata>().To<CtrlRangeMeasurementNfiMetadata>();
            Kernel.Bind<IViewMetadata>().To<CtrlRangeMeasurementVriMetadata>();
            Kernel.Bind<IViewMetadata>().To<CtrlTreeAndShrubMetadata>();
            Kernel.Bind<IViewMetadata>().To<CtrlHerbAndMossMetadata>();
            Kernel.Bind<IViewMetadata>().To<CtrlShrubsMetadata>();
            Kernel.Bind<IViewMetadata>().To<CtrlCalibrationCallSummaryMetadata>();
            Kernel.Bind<IViewMetadata>().To<CtrlCalibrationCallMetadata>();
            Kernel.Bind<IViewMetadata>().To<PlotNumberDlgMetadata>();

            // Concrete dialogs bound to themselves and left unscoped, so each resolution yields a
            // new dialog instance; the kernel never hands back one that was already shown.
            Kernel.Bind<SiteTransferDlg>().To<SiteTransferDlg>();
            Kernel.Bind<GroundCallMdbDlg>().To<GroundCallMdbDlg>();
            Kernel.Bind<CreateGroundCallDlg>().To<CreateGroundCallDlg>();
            Kernel.Bind<ImportGroundCallDlg>().To<ImportGroundCallDlg>();
            Kernel.Bind<CmiLeadingSpeciesListDlg>().To<CmiLeadingSpeciesListDlg>();
            // The calculator dialogs are bound by interface, so callers asking for IInOutCalcDlg
            // or IRemainingBarkCalcDlg receive these classes without naming them.
            Kernel.Bind<IInOutCalcDlg>().To<InOutCalcDlg>();
            Kernel.Bind<IRemainingBarkCalcDlg>().To<RemainingBarkCalcDlg>();
            Kernel.Bind<StemMapDlg>().To<StemMapDlg>();
            // Both tool-dialog namespaces are imported above, and the full name ties this binding
            // to the Common library's class.
            Kernel.Bind<INetFactorDlg>().To<SYDAFEN.Common.UI.Dialogs.Tool.PcNetFactorDlg>();
            // The height calculator opens editable unless isReadOnly is given when it is resolved,
            // as the tree screens show it without one.
            Kernel.Bind<HeightCalcDlg>().To<HeightCalcDlg>().WithConstructorArgument("isReadOnly", false);
            // One view manager is shared by the whole application.
            Kernel.Bind<IViewManager>().To<ViewManager>().InSingletonScope();
            // The main window is made once: the dialogs that take it get the open one.
            Kernel.Bind<SYDAFEN.BaseStation.UI.Main.MainForm>().ToSelf().InSingletonScope();
            // IToolsView resolves to a new ToolsDlg on each request.
            Kernel.Bind<IToolsView>().To<ToolsDlg>();

            // These three controls receive the same literal for their transectType parameter. The
            // value is matched by parameter name, so renaming that parameter in a constructor
            // stops the value from reaching it.
            Kernel.Bind<CtrlCoarseWoodyDebris>().To<CtrlCoarseWoodyDebris>().WithConstructorArgument("transectType", "R");
            Kernel.Bind<CtrlSurfaceSubstrates>().To<CtrlSurfaceSubstrates>().WithConstructorArgument("transectType", "R");
            Kernel.Bind<CtrlRangeMeasurementNfi>().To<CtrlRangeMeasurementNfi>().WithConstructorArgument("transectType", "R");

            // All five constructor values default to null. The cast to object selects the
            // WithConstructorArgument overload that takes a plain value; a bare null would be
            // ambiguous between it and the callback overloads and would not compile. Without these
            // entries the kernel would try to resolve each of these parameters itself.
            Kernel.Bind<CtrlTreeDetailsList>().To<CtrlTreeDetailsList>()
                .WithConstructorArgument("plotMeasurementType", (object)null)
                .WithConstructorArgument("plotNumber", (object)null)
                .WithConstructorArgument("siteVisitSequence", (object)null)
                .WithConstructorArgument("instanceType", (object)null)
                .WithConstructorArgument("instanceId", (object)null);

            // A single instance, so every class given IDirectoryHasFilesChangeEvent shares one
            // event object.
            Kernel.Bind<IDirectoryHasFilesChangeEvent>().To<DirectoryHasFilesChangeEvent>().InSingletonScope();

            // Directory info and watcher types are unscoped: each consumer gets its own instance,
            // and resolving a watcher twice yields two separate watchers.
            Kernel.Bind<IJsonStagingDirectoryInfo>().To<JsonStagingDirectoryInfo>();
            Kernel.Bind<IGroundCallImportDirectoryInfo>().To<GroundCallImportDirectoryInfo>();
            Kernel.Bind<IJsonStagingDirectoryWatcher>().To<JsonStagingDirectoryWatcher>();
            Kernel.Bind<IGroundCallImportDirectoryWatcher>().To<GroundCallImportDirectoryWatcher>();
            // The download-zip info and watcher follow the same unscoped pattern as the two pairs
            // above.
            Kernel.Bind<IDownloadZipDirectoryInfo>().To<DownloadZipDirectoryInfo>();
            Kernel.Bind<IDownloadZipDirectoryWatcher>().To<DownloadZipDirectoryWatcher>();

            // Validation views, like the metadata, form a multi-binding that is resolved as a
            // list, with a new instance of each view every time the list is resolved.
            Kernel.Bind<IValidationView>().To<CtrlAccessNotesValidationView>();
            Kernel.Bind<IValidationView>().To<CtrlPlotClusterValidationView>();
            Kernel.Bind<IValidationView>().To<CtrlPlotClusterPspValidationView>();
            Kernel.Bind<IValidationView>().To<CtrlPlotClusterVriValidationView>();
            Kernel.Bind<IValidationView>().To<CtrlPlotClusterGroundCallValidationView>();
            Kernel.Bind<IValidationView>().To<CtrlSiteNavigationValidationView>();
            Kernel.Bind<IValidationView>().To<CtrlTreeDetailsListValidationView>();
            Kernel.Bind<IValidationView>().To<CtrlVriHeaderValidationView>();
            Kernel.Bind<IValidationView>().To<CtrlGcHeaderNavValidationView>();
            Kernel.Bind<IValidationView>().To<CtrlTreeDetailsValidationView>();
            Kernel.Bind<IValidationView>().To<CtrlSiteTreeValidationView>();
            Kernel.Bind<IValidationView>().To<CtrlWalkThruListValidationView>();
            Kernel.Bind<IValidationView>().To<CtrlSmallTreeTallyValidationView>();
            Kernel.Bind<IValidationView>().To<CtrlStumpTallyValidationView>();
            Kernel.Bind<IValidationView>().To<CtrlCoarseWoodyDebrisValidationView>();
            Kernel.Bind<IValidationView>().To<CtrlTreeAndShrubValidationView>();
            Kernel.Bind<IValidationView>().To<CtrlHerbAndMossValidationView>();
            Kernel.Bind<IValidationView>().To<CtrlSuccessionHistoryalidationView>();
            Kernel.Bind<IValidationView>().To<CtrlSuccessionValidationView>();
            Kernel.Bind<IValidationView>().To<CtrlSuccessionHistoryNaturalDisturbanceValidationView>();
            Kernel.Bind<IValidationView>().To<CtrlShrubsValidationView>();
            Kernel.Bind<IValidationView>().To<CtrlSiteFeaturesValidationView>();
            Kernel.Bind<IValidationView>().To<CtrlSurfaceSubstrateValidationView>();
            Kernel.Bind<IValidationView>().To<CtrlRangeMeasurementNfiValidationView>();
            Kernel.Bind<IValidationView>().To<CtrlRangeMeasurementVriValidationView>();
            Kernel.Bind<IValidationView>().To<CtrlSiteClassificationValidationView>();
            Kernel.Bind<IValidationView>().To<CtrlCalibrationCallSummaryValidationView>();
            Kernel.Bind<IValidationView>().To<CtrlCalibrationCallValidationView>();
            Kernel.Bind<IValidationView>().To<CtrlSoilFeatureAssessmentValidationView>();
            Kernel.Bind<IValidationView>().To<CtrlSoilSampleValidationView>();

            // The provider is bound under a name, so it can be selected by that name; the same
            // string is the single entry passed to the logger below as providerNames, so the two
            // must change together to stay aligned. The binding is unscoped, so each resolution
            // builds a new Log4NetProvider, but all of them receive the one string array created
            // here, because the argument value is stored with the binding.
            Kernel.Bind<FileLogProvider>().To<Log4NetProvider>().Named("SYDAFEN.BaseStation")
                .WithConstructorArgument("source", "SYDAFEN.BaseStation")
                .WithConstructorArgument("loggerNames", new string[] { "SYDAFEN.BaseStation" });

            // The logger is one shared instance built with the same source string as the provider;
            // its providerNames array is created once here and used for that single construction.
            Kernel.Bind<ILogger>().To<Logger>().InSingletonScope()
                .WithConstructorArgument("source", "SYDAFEN.BaseStation")
                .WithConstructorArgument("providerNames", new string[] { "SYDAFEN.BaseStation" });
        }
    }
}
