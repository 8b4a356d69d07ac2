/*
 * An editing view for the soil feature assessment of one site visit sequence and one measurement
 * location, where the code's toggles treat "P" and "D" as the two locations. On load the two layer
 * grids are loaded and the location labels set, then the base load runs. After that the combo
 * boxes, text boxes and checkbox are bound to the assessment held by _Global, and the grids to its
 * organic and mineral description collections. Checking "Not Applicable" asks for confirmation and
 * disables every depth box. F6 swaps the location, F10 moves to the toggled sequence, and
 * SetMetadata passes each metadata entry to both an input and its label.
 */
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Ecology;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Forms.Comments;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Lookup;
using SYDAFEN.Common.Utility.Tracking;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.BaseStation.UI.Controls.Core;
using SYDAFEN.BaseStation.Grid.Core;

namespace SYDAFEN.BaseStation.UI.Controls.Ecology
{
    public partial class CtrlSoilFeatureAssessment : ToggleControl
    {
        #region Construction

        /// <summary>
        /// Only builds the child controls; no services reach the base and MeasurementLocation stays
        /// null.
        /// </summary>
        public CtrlSoilFeatureAssessment()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Used when the caller already knows the location, which is stored as given.
        /// </summary>
        public CtrlSoilFeatureAssessment(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor,
            IToolTipChange toolTip, IValidator validator, ILookupCache lookupCache,
            IViewMetadataProvider viewMetadataProvider, IActiveView activeView, IUndo undo, IViewMappingProvider viewMappingProvider,
            SiteVisitSequence siteVisitSequence, String measurementLocation)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache, viewMetadataProvider, activeView, undo, viewMappingProvider,
                   siteVisitSequence)
        {
            MeasurementLocation = measurementLocation;
        }

        /// <summary>
        /// The location is looked up through _Global from SiteVisitSequence and the instance id, so
        /// instanceId must have a value; a null id makes .Value throw InvalidOperationException.
        /// </summary>
        public CtrlSoilFeatureAssessment(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor,
            IToolTipChange toolTip, IValidator validator, ILookupCache lookupCache,
            IViewMetadataProvider viewMetadataProvider, IActiveView activeView, IUndo undo, IViewMappingProvider viewMappingProvider,
            Guid? instanceId, String instanceType)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache, viewMetadataProvider, activeView, undo, viewMappingProvider,
                   instanceId, instanceType)
        {
            MeasurementLocation = _Global.MeasurementLocation(SiteVisitSequence, instanceId.Value);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Not cached: every read asks _Global again, so BindSource performs several lookups and
        /// each one sees the assessment for the current sequence and location.
        /// </summary>
        private SoilFeatureAssessment SoilFeatureAssessment
        {
            get
            {
                return _Global.SoilFeatureAssessment(SiteVisitSequence, MeasurementLocation);
            }
        }

        /// <summary>
        /// All assessments known to _Global, not just the one shown; InstanceIds draws on this
        /// whole set.
        /// </summary>
        IIdSelfTrackingCollection<SoilFeatureAssessment> SoilFeatureAssessments
        {
            get
            {
                return _Global.SoilFeatureAssessments;
            }
        }

        #region Control Overrides

        /// <summary>
        /// The grids receive the assessment id before their collections are bound. All simple
        /// controls share one BindingSource, so they track the same assessment object.
        /// </summary>
        private void BindSource()
        {
            _dgvOrganicSoilDescriptions.SoilFeatureAssessmentId = SoilFeatureAssessment.Id;
            _dgvSoilDescriptions.SoilFeatureAssessmentId = SoilFeatureAssessment.Id;

            var sfaSource =
                new BindingSource()
                {
                    DataSource = SoilFeatureAssessment
                };

            _cbPrimarySurficialMaterial.Bind(sfaSource);
            _cbHumusForm.Bind(sfaSource);
            _cbSecondarySurficialMaterial.Bind(sfaSource);
            _cbSoilColor.Bind(sfaSource);
            _tbClassification.Bind(sfaSource);
            _cbDrainage.Bind(sfaSource);
            _cbMoisture.Bind(sfaSource);

            _checkBoxDepthIsNotApplicable.Bind(sfaSource);

            _tbPitDepth.Bind(sfaSource);
            _tbWaterTableDepth.Bind(sfaSource);
            _tbMottlesDepth.Bind(sfaSource);
            _tbRootRestPanDepth.Bind(sfaSource);
            _tbBedrockDepth.Bind(sfaSource);
            _tbFrozenLayerDepth.Bind(sfaSource);
            _tbCarbonatesDepth.Bind(sfaSource);

            _dgvSoilDescriptions.BindSource((SYDAFEN.Common.Utility.Tracking.IdSelfTrackingCollection<SYDAFEN.Common.Domain.Data.SoilDescription>)SoilFeatureAssessment.SoilDescriptions);
            _dgvOrganicSoilDescriptions.BindSource((SYDAFEN.Common.Utility.Tracking.IdSelfTrackingCollection<SYDAFEN.Common.Domain.Data.SoilDescription>)SoilFeatureAssessment.OrganicSoilDescriptions);
        }

        /// <summary>
        /// The child controls are created before the base initialization runs.
        /// </summary>
        protected override void Initialize()
        {
            InitializeComponent();
            base.Initialize();
        }

        /// <summary>
        /// A warning is shown when the current visit is an establishment or there is no previous
        /// visit. Otherwise the view switches only when no instance id is set, reopening this same
        /// view type for ToggledSequence at the same location. With an instance id nothing happens,
        /// yet true is still returned.
        /// </summary>
        protected override Boolean OnF10()
        {
            if (_Global.IsCurrentSiteVisitEstablishment || !HasPreviousVisit)
            {
                _ToolTip.Set("There is no data For a prior visit.", ErrorType.Warning, true);
            }
            else if (!_InstanceId.HasValue)
            {
                ViewManager.SwitchToView(this.GetType(), Injector.IsParameter(ToggledSequence, "siteVisitSequence"),
                   Injector.IsParameter(MeasurementLocation, "measurementLocation"));
            }

            return true;
        }

        /// <summary>
        /// Reopens this view for the same sequence at the other location: "P" becomes "D", and any
        /// other value, including "D" or null, becomes "P".
        /// </summary>
        protected override Boolean OnF6()
        {
            ViewManager.SwitchToView<CtrlSoilFeatureAssessment>(
                    Injector.IsParameter(SiteVisitSequence, "siteVisitSequence"),
                    Injector.IsParameter(MeasurementLocation == "P" ? "D" : "P", "measurementLocation"));

            return true;
        }

        /// <summary>
        /// Unchecking never prompts. When the box is checked, the dialog defaults to No, and
        /// answering No unchecks the box. That change raises this handler again, which skips the
        /// dialog and re-enables the depths before the outer call does the same.
        /// </summary>
        void OnIsNotApplicableCheckStateChanged(Object sender, EventArgs e)
        {
            if (_checkBoxDepthIsNotApplicable.Checked)
            {
                _checkBoxDepthIsNotApplicable.Checked =
                    DialogResult.Yes == MessageBox.Show(this, @"The associated depths will be deleted when saved.

ARE YOU SURE?", @"Depths will be deleted!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
            }

            SetDepthsEnabledState();
        }

        /// <summary>
        /// The order matters. The grids and labels are prepared, then the base load runs, then the
        /// data is bound. The check handler is attached only after BindSource, so values pushed in
        /// during binding do not open the confirmation prompt.
        /// </summary>
        protected override void OnLoad(Object sender, EventArgs e)
        {
            PreOnLoad();

            ((MetadataGridView<IdSelfTrackingCollection<SoilDescription>, SoilDescription>)_dgvOrganicSoilDescriptions).OnLoad();
            ((MetadataGridView<IdSelfTrackingCollection<SoilDescription>, SoilDescription>)_dgvSoilDescriptions).OnLoad();
            _lblMeasurementLocation.Text = _LookupCache.Description("MeasurementLocation", MeasurementLocation);
            // The hint names the location F6 will switch to: "P" shows "F6 - Dominant Stratum",
            // and any other value shows "F6 - Pin Location".
            _lblF6Toggle.Text = "F6 - " + (MeasurementLocation == "P" ? "Dominant Stratum" : "Pin Location");

            base.OnLoad(sender, e);

            BindSource();

            _checkBoxDepthIsNotApplicable.CheckStateChanged += OnIsNotApplicableCheckStateChanged;
            SetDepthsEnabledState();
            PostOnLoad();
        }

        /// <summary>
        /// The chained assignments keep both locals equal to the negated checkbox state, so all six
        /// depth boxes get the same Enabled value. For example, with the box checked every box is
        /// disabled, and unchecked they are all enabled.
        /// </summary>
        void SetDepthsEnabledState()
        {
            Boolean
                mineralLayersEnabled = !_checkBoxDepthIsNotApplicable.Checked,
                carbonatesEnabled = mineralLayersEnabled;

            _tbFrozenLayerDepth.Enabled = _tbCarbonatesDepth.Enabled = mineralLayersEnabled;
            _tbBedrockDepth.Enabled = carbonatesEnabled = mineralLayersEnabled;
            _tbRootRestPanDepth.Enabled = mineralLayersEnabled = carbonatesEnabled;
            _tbMottlesDepth.Enabled = mineralLayersEnabled;
            _tbWaterTableDepth.Enabled = mineralLayersEnabled;
            _tbPitDepth.Enabled = mineralLayersEnabled;
        }

        /// <summary>
        /// _Metadata must be a SoilFeatureAssessmentViewMetadata or the cast throws. Each entry
        /// goes to an input and its matching label, the location entry goes to its label only, and
        /// the grids receive their own grid metadata.
        /// </summary>
        protected override void SetMetadata()
        {
            base.SetMetadata();

            SoilFeatureAssessmentViewMetadata metadata = (SoilFeatureAssessmentViewMetadata)_Metadata;

            _lblMeasurementLocation.SetMetadata(metadata.MeasurementLocation);
            _cbPrimarySurficialMaterial.SetMetadata(metadata.PredominantSurficialMaterial);
            _lblPrimarySurficialMaterial.SetMetadata(metadata.PredominantSurficialMaterial);
            _cbSecondarySurficialMaterial.SetMetadata(metadata.SecondarySurficialMaterial);
            _lblSecondarySurficialMaterial.SetMetadata(metadata.SecondarySurficialMaterial);
            _cbHumusForm.SetMetadata(metadata.HumusForm);
            _lblHumusForm.SetMetadata(metadata.HumusForm);
            _cbSoilColor.SetMetadata(metadata.SoilColor);
            _lblSoilColour.SetMetadata(metadata.SoilColor);

            _tbClassification.SetMetadata(metadata.SoilClassification);
            _lblClassification.SetMetadata(metadata.SoilClassification);
            _cbDrainage.SetMetadata(metadata.SoilDrainage);
            _lblDrainage.SetMetadata(metadata.SoilDrainage);
            _cbMoisture.SetMetadata(metadata.SoilMoisture);
            _lblMoisture.SetMetadata(metadata.SoilMoisture);

            _checkBoxDepthIsNotApplicable.SetMetadata(metadata.DepthIsNotApplicable);
            _tbPitDepth.SetMetadata(metadata.PitDepth);
            _lblPitDepth.SetMetadata(metadata.PitDepth);
            _tbWaterTableDepth.SetMetadata(metadata.WaterTableDepth);
            _lblWaterTableDepth.SetMetadata(metadata.WaterTableDepth);
            _tbMottlesDepth.SetMetadata(metadata.MottlesDepth);
            _lblMottlesDepth.SetMetadata(metadata.MottlesDepth);
            _tbRootRestPanDepth.SetMetadata(metadata.RootRestPanDepth);
            _lblRootRestPanDepth.SetMetadata(metadata.RootRestPanDepth);
            _tbBedrockDepth.SetMetadata(metadata.BedrockDepth);
            _lblBedrockDepth.SetMetadata(metadata.BedrockDepth);
            _tbFrozenLayerDepth.SetMetadata(metadata.FrozenLayerDepth);
            _lblFrozenLayerDepth.SetMetadata(metadata.FrozenLayerDepth);
            _tbCarbonatesDepth.SetMetadata(metadata.CarbonatesDepth);
            _lblCarbonatesDepth.SetMetadata(metadata.CarbonatesDepth);

            _dgvOrganicSoilDescriptions.SetMetadata(metadata.OrganicSoilDescriptionGrid);
            _dgvSoilDescriptions.SetMetadata(metadata.SoilDescriptionGrid);
        }

        #endregion

        #endregion

        #region Overrides

        /// <summary>
        /// Yields the ids of every assessment, then every organic description, then every mineral
        /// description across all assessments, not only the one on screen. The query is lazy and
        /// reads the collections when it is enumerated.
        /// </summary>
        public override IEnumerable<Guid> InstanceIds
        {
            get
            {
                return SoilFeatureAssessments.Select(sfa => sfa.Id).Concat(
                    SoilFeatureAssessments.SelectMany(sfa => sfa.OrganicSoilDescriptions).Select(sd => sd.Id)).Concat(
                        SoilFeatureAssessments.SelectMany(sfa => sfa.SoilDescriptions).Select(sd => sd.Id));
            }
        }

        /// <summary>
        /// Builds a single source using the metadata label for both name arguments and the SD plot
        /// measurement for both the current and the previous sequence.
        /// </summary>
        public override List<CommentSource> CommentSources
        {
            get
            {
                List<CommentSource> commentSources = new List<CommentSource>();
                commentSources.Add(new CommentSource(_Metadata.Label, _Metadata.Label, _Global.PlotMeasurement(PlotMeasurementType.SD), _Global.PlotMeasurement(PlotMeasurementType.SD, SiteVisitSequence.Previous), String.Empty, 0, SiteVisitSequence));
                return commentSources;
            }
        }

        public override Boolean CanShowComments
        {
            get
            {
                return true;
            }
        }

        public override String View
        {
            get
            {
                return "Soil Feature Assessment";
            }
        }

        public override String CommentsTitleText
        {
            get
            {
                return "Soil Features Plot Comments";
            }
        }

        /// <summary>
        /// Selects which assessment is shown, and drives both F6 toggles and the location labels.
        /// </summary>
        public String MeasurementLocation { get; set; }

        #endregion
    }
}
