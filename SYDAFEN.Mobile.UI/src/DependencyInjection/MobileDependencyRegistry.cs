/*
 * Registers the handheld application's services, view metadata, forms, dialogs, validation views,
 * validation processors and logging with a Ninject kernel, on top of what the shared registry
 * provides. View metadata and validation views are each bound many times to one interface, so
 * consumers receive them as a set. Forms and dialogs are mostly self-bound concrete types, and
 * constructor parameters the container cannot supply get fixed defaults. Bindings without a scope
 * are transient and give a new object per request, while a few shared services are singletons that
 * live as long as the kernel. None of these bindings exist until Load has run, which Ninject does
 * when the module is loaded into the kernel.
 */
using SYDAFEN.Common.DependencyInjection;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.Tool.SampleTreeCalculator;
using SYDAFEN.Common.Processor.Validation.Rule.Code;
using SYDAFEN.Common.Processor.Validation.Rule.Domain.Ecology;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.Dialogs.Code;
using SYDAFEN.Common.UI.Dialogs.Tool;
using SYDAFEN.Common.UI.Forms.Command;
using SYDAFEN.Common.UI.Validation.Core;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Mobile.Grid.EventAggregator.Scrolling;
using SYDAFEN.Mobile.UI.Dialogs.Site;
using SYDAFEN.Mobile.UI.Dialogs.Tool;
using SYDAFEN.BaseStation.UI.Dialogs.Tool;
using SYDAFEN.BaseStation.UI.Metadata.Tool;
using SYDAFEN.Mobile.UI.Forms.Ecology;
using SYDAFEN.Mobile.UI.Forms.GroundCall;
using SYDAFEN.Mobile.UI.Forms.Site;
using SYDAFEN.Mobile.UI.Forms.Tool;
using SYDAFEN.Mobile.UI.Forms.TreeDetail;
using SYDAFEN.Mobile.UI.Main;
using SYDAFEN.Mobile.UI.Metadata.Core;
using SYDAFEN.Mobile.UI.Metadata.Ecology;
using SYDAFEN.Mobile.UI.Metadata.GroundCall;
using SYDAFEN.Mobile.UI.Metadata.Site;
using SYDAFEN.Mobile.UI.Metadata.Tool;
using SYDAFEN.Mobile.UI.Metadata.TreeDetail;
using SYDAFEN.Mobile.UI.Validation.Ecology;
using SYDAFEN.Mobile.UI.Validation.GroundCall;
using SYDAFEN.Mobile.UI.Validation.Site;
using SYDAFEN.Mobile.UI.Validation.TreeDetail;
using SYDAFEN.Mobile.UI.View;
using Ninject;

namespace SYDAFEN.Mobile.UI.DependencyInjection
{
    /// <summary>
    /// A Ninject module for the mobile UI. Because Load calls the base first, it adds to the shared
    /// registrations rather than replacing them.
    /// </summary>
    internal class MobileDependencyRegistry : DependencyRegistry
    {
        /// <summary>
        /// Runs once when the module is loaded. It only records bindings; nothing is constructed
        /// here except the literal argument values and arrays passed to WithConstructorArgument.
        /// </summary>
        public override void Load()
        {
            // Base bindings are registered first. If a service bound below is also bound there,
            // Ninject keeps both bindings. A request for a single instance of that service then
            // fails as ambiguous, while a request for all instances returns both.
            base.Load();

            // Transient binding: each request for IScroll gets a new Scroll, so no scroll state is
            // shared between the objects that depend on it.
            Kernel.Bind<IScroll>().To<Scroll>();

            // Views
            Kernel.Bind<IViewMetadata>().To<FormAccessNotesMetadata>();
            // Each of these lines adds another IViewMetadata binding rather than replacing the
            // previous one. The set is usable only through a request for all of them, such as an
            // IEnumerable<IViewMetadata> constructor parameter or GetAll. Asking the kernel for a
            // single IViewMetadata throws because more than one binding matches. A metadata class
            // not listed here is not part of that set.
            Kernel.Bind<IViewMetadata>().To<FormMainMenuMetadata>();
            Kernel.Bind<IViewMetadata>().To<FormVriHeaderMetadata>();
            Kernel.Bind<IViewMetadata>().To<FormGcHeaderNavMetadata>();
            Kernel.Bind<IViewMetadata>().To<FormSiteNavigationMetadata>();
            Kernel.Bind<IViewMetadata>().To<FormHomeMetadata>();
            Kernel.Bind<IViewMetadata>().To<FormSiteListMetadata>();
            Kernel.Bind<IViewMetadata>().To<FormValidationListMetadata>();
            Kernel.Bind<IViewMetadata>().To<FormStemMapMetadata>();
            Kernel.Bind<IViewMetadata>().To<InOutCalcDlgMetadata>();
            Kernel.Bind<IViewMetadata>().To<RemainingBarkCalcDlgMetadata>();
            Kernel.Bind<IViewMetadata>().To<CtrlCmiLeadingSpeciesListMetadata>();
            Kernel.Bind<IViewMetadata>().To<FormWalkThruListMetadata>();
            Kernel.Bind<IViewMetadata>().To<ToolsDlgMetadata>();
            Kernel.Bind<IViewMetadata>().To<RandomNumberDlgMetadata>();
            Kernel.Bind<IViewMetadata>().To<HeightCalcDlgMetadata>();
            Kernel.Bind<IViewMetadata>().To<JumpDlgMetadata>();
            Kernel.Bind<IViewMetadata>().To<FormTreeNotesMetadata>();
            Kernel.Bind<IViewMetadata>().To<FormTreeDetailsMetadata>();
            Kernel.Bind<IViewMetadata>().To<FormTreeDetailsListMetadata>();
            Kernel.Bind<IViewMetadata>().To<FormSiteTreeMetadata>();
            Kernel.Bind<IViewMetadata>().To<NetFactorDlgMetadata>();
            Kernel.Bind<IViewMetadata>().To<FormPlotClusterMetadata>();
            Kernel.Bind<IViewMetadata>().To<FormPlotClusterVriMetadata>();
            Kernel.Bind<IViewMetadata>().To<FormPlotClusterPspMetadata>();
            Kernel.Bind<IViewMetadata>().To<FormPlotClusterGroundCallMetadata>();
            Kernel.Bind<IViewMetadata>().To<FormStumpTallyMetadata>();
            Kernel.Bind<IViewMetadata>().To<FormSmallTreeTallyMetadata>();
            Kernel.Bind<IViewMetadata>().To<FormCoarseWoodyDebrisMetadata>();
            Kernel.Bind<IViewMetadata>().To<FormSuccessionMetadata>();
            Kernel.Bind<IViewMetadata>().To<FormSiteFeatureMetadata>();
            Kernel.Bind<IViewMetadata>().To<FormSiteClassificationMetadata>();
            Kernel.Bind<IViewMetadata>().To<FormSoilFeatureAssessmentMetadata>();
            Kernel.Bind<IViewMetadata>().To<FormSoilSampleMetadata>();
            Kernel.Bind<IViewMetadata>().To<FormSurfaceSubstrateMetadata>();
            Kernel.Bind<IViewMetadata>().To<FormTreeAndShrubMetadata>();
            Kernel.Bind<IViewMetadata>().To<FormHerbAndMossMetadata>();
            Kernel.Bind<IViewMetadata>().To<FormSuccessionHistoryMetadata>();
            Kernel.Bind<IViewMetadata>().To<FormShrubsMetadata>();
            Kernel.Bind<IViewMetadata>().To<FormRangeMeasurementNfiMetadata>();
            Kernel.Bind<IViewMetadata>().To<FormRangeMeasurementVriMetadata>();
            Kernel.Bind<IViewMetadata>().To<FormSuccessionAdditionalNaturalDisturbanceMetadata>();
            Kernel.Bind<IViewMetadata>().To<FormCalibrationCallMetadata>();
            Kernel.Bind<IViewMetadata>().To<FormCalibrationCallSummaryMetadata>();
            Kernel.Bind<IViewMetadata>().To<FormCloseSurveyMetadata>();
            // Dialog metadata goes into the same IViewMetadata set as form metadata. Nothing in
            // the binding marks one apart from the other.
            Kernel.Bind<IViewMetadata>().To<DlgGpsMetadata>();
            Kernel.Bind<IViewMetadata>().To<DlgSetGridNumberMetadata>();
            Kernel.Bind<IViewMetadata>().To<DlgCreateGroundCallMetadata>();
            Kernel.Bind<IViewMetadata>().To<DlgPlotNumberMetadata>();
            Kernel.Bind<IViewMetadata>().To<SiteEcosystemLocationDlgMetadata>();
            Kernel.Bind<IViewMetadata>().To<BecDlgMetadata>();
            Kernel.Bind<IViewMetadata>().To<FormCameraMetadata>();

            // Dialogs
            Kernel.Bind<CodeDlg>().To<CodeDlg>().WithConstructorArgument("lookupFilter", (object)null);
            // Singleton scope: the first request creates one EmptyUseDestinationTypeMap, and every
            // later request for IUseDestinationTypeMap gets that same instance for the life of the
            // kernel.
            Kernel.Bind<IUseDestinationTypeMap>().To<EmptyUseDestinationTypeMap>().InSingletonScope();

            // Self-bound with no fixed arguments, so every constructor parameter of
            // DlgCreateGroundCall must be resolvable from the kernel, or activation fails when the
            // dialog is requested.
            Kernel.Bind<DlgCreateGroundCall>().To<DlgCreateGroundCall>();
            // Code that depends on these dialog interfaces gets a new concrete dialog on each
            // request. Changing the target type here changes it for every consumer of the
            // interface.
            Kernel.Bind<IInOutCalcDlg>().To<InOutCalcDlg>();
            Kernel.Bind<IRemainingBarkCalcDlg>().To<RemainingBarkCalcDlg>();
            Kernel.Bind<INetFactorDlg>().To<PcNetFactorDlg>();

            // Forms
            Kernel.Bind<FormAccessNotes>().To<FormAccessNotes>().WithConstructorArgument("validationResult", (object)null).WithConstructorArgument("viewInfo", (object)null);
            // FormHome and FormMainMenu get no fixed arguments, so all of their constructor
            // parameters come from the container.
            Kernel.Bind<FormHome>().To<FormHome>();
            Kernel.Bind<FormMainMenu>().To<FormMainMenu>();
            // Any name passed to WithConstructorArgument must exactly match a constructor
            // parameter name on the target type. If a parameter is renamed, this binding fails
            // only when the form is resolved, not at build time. Here siteVisitSequence gets the
            // SiteVisitSequence.None enum value, while most other forms get null for the
            // same argument.
            Kernel.Bind<FormSiteTree>().To<FormSiteTree>().WithConstructorArgument("validationResult", (object)null).WithConstructorArgument("viewInfo", (object)null).WithConstructorArgument("siteVisitSequence", SiteVisitSequence.None);
            // The (object)null casts are required. Ninject's WithConstructorArgument has overloads
            // taking a plain object and taking a callback, so a bare null literal matches more
            // than one and does not compile. The null is injected as given, so a form resolved
            // without overrides receives null for validationResult and viewInfo.
            Kernel.Bind<FormTreeDetails>().To<FormTreeDetails>().WithConstructorArgument("validationResult", (object)null).WithConstructorArgument("viewInfo", (object)null);
            // plotMeasurementType defaults to null here, but FormStemMap below is given
            // PlotMeasurementType.TM. Callers that need another plot type must override
            // these defaults when they resolve the form.
            Kernel.Bind<FormTreeDetailsList>().To<FormTreeDetailsList>().WithConstructorArgument("validationResult", (object)null).WithConstructorArgument("viewInfo", (object)null).WithConstructorArgument("plotMeasurementType", (object)null).WithConstructorArgument("plotNumber", (object)null).WithConstructorArgument("siteVisitSequence", (object)null);
            // These arguments are fixed when Load runs. The form is still transient, so each
            // resolution creates a new instance with the same defaults unless the caller passes
            // its own constructor arguments.
            Kernel.Bind<FormSiteNavigation>().To<FormSiteNavigation>().WithConstructorArgument("validationResult", (object)null).WithConstructorArgument("viewInfo", (object)null).WithConstructorArgument("siteVisitSequence", (object)null);
            // transectType is given a string literal rather than an enum value, so a misspelt
            // value is not caught by the compiler. The same literal is also passed to
            // FormRangeMeasurementNfi and FormSurfaceSubstrates.
            Kernel.Bind<FormCoarseWoodyDebris>().To<FormCoarseWoodyDebris>().WithConstructorArgument("validationResult", (object)null).WithConstructorArgument("viewInfo", (object)null).WithConstructorArgument("siteVisitSequence", (object)null).WithConstructorArgument("transectType", "R");
            Kernel.Bind<FormRangeMeasurementNfi>().To<FormRangeMeasurementNfi>().WithConstructorArgument("validationResult", (object)null).WithConstructorArgument("viewInfo", (object)null).WithConstructorArgument("siteVisitSequence", (object)null).WithConstructorArgument("transectType", "R");
            Kernel.Bind<FormRangeMeasurementVri>().To<FormRangeMeasurementVri>().WithConstructorArgument("validationResult", (object)null).WithConstructorArgument("viewInfo", (object)null).WithConstructorArgument("siteVisitSequence", (object)null);
            // FormSiteList receives only selectionType, fixed to SiteListType.SiteList. Its other
            // constructor parameters, if any, must come from the container.
            Kernel.Bind<FormSiteList>().To<FormSiteList>().WithConstructorArgument("selectionType", SiteListType.SiteList);
            Kernel.Bind<FormSmallTreeTally>().To<FormSmallTreeTally>().WithConstructorArgument("validationResult", (object)null).WithConstructorArgument("viewInfo", (object)null).WithConstructorArgument("siteVisitSequence", (object)null);
            Kernel.Bind<FormStumpTally>().To<FormStumpTally>().WithConstructorArgument("validationResult", (object)null).WithConstructorArgument("viewInfo", (object)null).WithConstructorArgument("siteVisitSequence", (object)null);
            Kernel.Bind<FormVriHeader>().To<FormVriHeader>().WithConstructorArgument("validationResult", (object)null).WithConstructorArgument("viewInfo", (object)null).WithConstructorArgument("siteVisitSequence", (object)null);
            Kernel.Bind<FormGcHeaderNav>().To<FormGcHeaderNav>().WithConstructorArgument("validationResult", (object)null).WithConstructorArgument("viewInfo", (object)null).WithConstructorArgument("siteVisitSequence", (object)null);
            Kernel.Bind<FormPlotCluster>().To<FormPlotCluster>().WithConstructorArgument("validationResult", (object)null).WithConstructorArgument("viewInfo", (object)null).WithConstructorArgument("siteVisitSequence", (object)null);
            Kernel.Bind<FormPlotClusterVri>().To<FormPlotClusterVri>().WithConstructorArgument("validationResult", (object)null).WithConstructorArgument("viewInfo", (object)null).WithConstructorArgument("siteVisitSequence", (object)null);
            Kernel.Bind<FormPlotClusterPsp>().To<FormPlotClusterPsp>().WithConstructorArgument("validationResult", (object)null).WithConstructorArgument("viewInfo", (object)null).WithConstructorArgument("siteVisitSequence", (object)null);
            Kernel.Bind<FormPlotClusterGroundCall>().To<FormPlotClusterGroundCall>().WithConstructorArgument("validationResult", (object)null).WithConstructorArgument("viewInfo", (object)null).WithConstructorArgument("siteVisitSequence", (object)null);
            Kernel.Bind<FormWalkThruList>().To<FormWalkThruList>().WithConstructorArgument("validationResult", (object)null).WithConstructorArgument("viewInfo", (object)null);
            // The parameter name here is validationResults, plural, unlike the validationResult
            // used by the other forms. A binding copied from another form would fail on that name.
            // closingApp defaults to false; the literal is boxed once and reused for every
            // resolution.
            Kernel.Bind<FormValidationList>().To<FormValidationList>().WithConstructorArgument("validationResults", (object)null).WithConstructorArgument("nextViewType", (object)null).WithConstructorArgument("nextViewParameters", (object)null).WithConstructorArgument("closingApp", false);
            // CommandPopUpForm receives a null status unless the caller supplies one when
            // resolving it.
            Kernel.Bind<CommandPopUpForm>().To<CommandPopUpForm>().WithConstructorArgument("status", (object)null);
            Kernel.Bind<FormSuccession>().To<FormSuccession>().WithConstructorArgument("validationResult", (object)null).WithConstructorArgument("viewInfo", (object)null).WithConstructorArgument("siteVisitSequence", (object)null);
            Kernel.Bind<FormSiteClassification>().To<FormSiteClassification>().WithConstructorArgument("validationResult", (object)null).WithConstructorArgument("viewInfo", (object)null);
            Kernel.Bind<FormSurfaceSubstrates>().To<FormSurfaceSubstrates>().WithConstructorArgument("validationResult", (object)null).WithConstructorArgument("viewInfo", (object)null).WithConstructorArgument("transectType", "R");
            Kernel.Bind<FormSiteFeature>().To<FormSiteFeature>().WithConstructorArgument("validationResult", (object)null).WithConstructorArgument("viewInfo", (object)null).WithConstructorArgument("siteVisitSequence", (object)null);
            // measurementLocation is another string literal default, passed as is to
            // FormSoilFeatureAssessment; no other form in this module receives it.
            Kernel.Bind<FormSoilFeatureAssessment>().To<FormSoilFeatureAssessment>().WithConstructorArgument("validationResult", (object)null).WithConstructorArgument("viewInfo", (object)null).WithConstructorArgument("siteVisitSequence", (object)null).WithConstructorArgument("measurementLocation", "P");
            Kernel.Bind<FormSoilSample>().To<FormSoilSample>().WithConstructorArgument("validationResult", (object)null).WithConstructorArgument("viewInfo", (object)null).WithConstructorArgument("siteVisitSequence", (object)null);
            Kernel.Bind<FormTreeAndShrub>().To<FormTreeAndShrub>().WithConstructorArgument("validationResult", (object)null).WithConstructorArgument("viewInfo", (object)null);
            Kernel.Bind<FormHerbAndMoss>().To<FormHerbAndMoss>().WithConstructorArgument("validationResult", (object)null).WithConstructorArgument("viewInfo", (object)null);
            Kernel.Bind<FormSuccessionHistory>().To<FormSuccessionHistory>().WithConstructorArgument("validationResult", (object)null).WithConstructorArgument("viewInfo", (object)null);
            Kernel.Bind<FormShrubs>().To<FormShrubs>().WithConstructorArgument("validationResult", (object)null).WithConstructorArgument("viewInfo", (object)null);
            Kernel.Bind<FormCalibrationCall>().To<FormCalibrationCall>().WithConstructorArgument("validationResult", (object)null).WithConstructorArgument("viewInfo", (object)null);
            Kernel.Bind<FormCalibrationCallSummary>().To<FormCalibrationCallSummary>().WithConstructorArgument("validationResult", (object)null).WithConstructorArgument("viewInfo", (object)null);
            Kernel.Bind<FormSuccessionHistoryNaturalDisturbance>().To<FormSuccessionHistoryNaturalDisturbance>().WithConstructorArgument("validationResult", (object)null).WithConstructorArgument("viewInfo", (object)null);
            // DlgGps defaults to enableGps false, with utm, northing, easting and elevation all
            // null. A caller that needs real coordinates must pass them as arguments when
            // resolving the dialog.
            Kernel.Bind<DlgGps>().To<DlgGps>().WithConstructorArgument("validationResult", (object)null).WithConstructorArgument("viewInfo", (object)null).WithConstructorArgument("enableGps", false).WithConstructorArgument("utm", (object)null).WithConstructorArgument("northing", (object)null).WithConstructorArgument("easting", (object)null).WithConstructorArgument("elevation", (object)null);
            // isReadOnly defaults to false, so a HeightCalcDlg resolved without overrides is
            // editable.
            Kernel.Bind<HeightCalcDlg>().To<HeightCalcDlg>().WithConstructorArgument("isReadOnly", false);
            // Only plotMeasurementType is fixed for FormStemMap. Every other constructor parameter
            // it declares must come from the container.
            Kernel.Bind<FormStemMap>().To<FormStemMap>().WithConstructorArgument("plotMeasurementType", PlotMeasurementType.TM);
            // The forms above are transient, but they all share the one ViewManager created on the
            // first request. Any state it holds persists for the kernel's lifetime and is visible
            // to every consumer of IViewManager.
            Kernel.Bind<IViewManager>().To<ViewManager>().InSingletonScope();

            // DLLs
            Kernel.Bind<IToolsView>().To<DlgTool>();
            // Both sample tree calculators are singletons, so each is created once and the same
            // object is handed to every consumer. Any field one consumer changes is seen by all
            // the others.
            Kernel.Bind<PagedPspSampleTreeCalculator>().To<PagedPspSampleTreeCalculator>().InSingletonScope();
            Kernel.Bind<PagedCmiSampleTreeCalculator>().To<PagedCmiSampleTreeCalculator>().InSingletonScope();

            // Validation views
            Kernel.Bind<IValidationView>().To<FormAccessNotesValidationView>();
            // Like the view metadata, these bindings accumulate into one IValidationView set that
            // must be requested as a whole. A single-instance request for IValidationView fails
            // because many bindings match.
            Kernel.Bind<IValidationView>().To<FormSiteNavigationValidationView>();
            Kernel.Bind<IValidationView>().To<FormPlotClusterValidationView>();
            Kernel.Bind<IValidationView>().To<FormPlotClusterGroundCallValidationView>();
            Kernel.Bind<IValidationView>().To<FormPlotClusterPspValidationView>();
            Kernel.Bind<IValidationView>().To<FormPlotClusterVriValidationView>();
            Kernel.Bind<IValidationView>().To<FormSiteTreeValidationView>();
            Kernel.Bind<IValidationView>().To<FormSmallTreeTallyValidationView>();
            Kernel.Bind<IValidationView>().To<FormStumpTallyValidationView>();
            Kernel.Bind<IValidationView>().To<FormTreeDetailsListValidationView>();
            Kernel.Bind<IValidationView>().To<FormTreeDetailsValidationView>();
            Kernel.Bind<IValidationView>().To<FormVriHeaderValidationView>();
            Kernel.Bind<IValidationView>().To<FormGcHeaderNavValidationView>();
            Kernel.Bind<IValidationView>().To<FormWalkThruListValidationView>();
            Kernel.Bind<IValidationView>().To<FormCoarseWoodyDebrisValidationView>();
            Kernel.Bind<IValidationView>().To<FormSuccessionValidationView>();
            Kernel.Bind<IValidationView>().To<FormSiteClassificationValidationView>();
            Kernel.Bind<IValidationView>().To<FormSoilFeatureAssessmentValidationView>();
            Kernel.Bind<IValidationView>().To<FormSurfaceSubstrateValidationView>();
            Kernel.Bind<IValidationView>().To<FormTreeAndShrubValidationView>();
            Kernel.Bind<IValidationView>().To<FormHerbAndMossValidationView>();
            Kernel.Bind<IValidationView>().To<FormSuccessionAdditionalValidationView>();
            Kernel.Bind<IValidationView>().To<FormShrubsValidationView>();
            Kernel.Bind<IValidationView>().To<FormSiteFeaturesValidationView>();
            Kernel.Bind<IValidationView>().To<FormSuccessionAdditionalNaturalDisturbanceValidationView>();
            Kernel.Bind<IValidationView>().To<FormRangeMeasurementNfiValidationView>();
            Kernel.Bind<IValidationView>().To<FormRangeMeasurementVriValidationView>();
            Kernel.Bind<IValidationView>().To<FormCalibrationCallSummaryValidationView>();
            Kernel.Bind<IValidationView>().To<FormCalibrationCallValidationView>();
            Kernel.Bind<IValidationView>().To<FormSoilSampleValidationView>();

            // Validation processors
            Kernel.Bind<CodeValid>().To<CodeValid>().WithConstructorArgument("lookupSource", (object)null).WithConstructorArgument("lookupDescription", (object)null);
            // Both validators get null for lookupSource and lookupDescription by default. The two
            // bindings are independent, so changing the defaults for CodeValid does not change
            // them for SoilSampleCodeValid.
            Kernel.Bind<SoilSampleCodeValid>().To<SoilSampleCodeValid>().WithConstructorArgument("lookupSource", (object)null).WithConstructorArgument("lookupDescription", (object)null);

            // Logging
            Kernel.Bind<FileLogProvider>().To<Log4NetProvider>().Named("SYDAFEN.HandHeld").WithConstructorArgument("source", "SYDAFEN.HandHeld").WithConstructorArgument("loggerNames", new[] { "SYDAFEN.HandHeld" });
            // The Log4NetProvider binding above is registered under the name SYDAFEN.HandHeld and
            // receives that literal as its source and as its only logger name. Logger receives the
            // same literal as its source and as its only provider name. ILogger is transient, so
            // each consumer gets its own Logger. However, the providerNames array is created once
            // during Load, and that same array object is passed to every Logger.
            Kernel.Bind<ILogger>().To<Logger>().WithConstructorArgument("source", "SYDAFEN.HandHeld").WithConstructorArgument("providerNames", new[] { "SYDAFEN.HandHeld" });

            // Singleton
            Kernel.Bind<SavePowerMonitor>().To<SavePowerMonitor>().InSingletonScope();
        }
    }
}
