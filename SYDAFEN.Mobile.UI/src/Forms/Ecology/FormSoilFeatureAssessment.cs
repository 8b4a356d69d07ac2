/*
 * Edits one soil feature assessment, chosen by site visit and measurement location, together with
 * the soil-feature plot measurement it shares with other locations. On load, the form fills the
 * location label, runs the base load, binds the scalar controls and both layer grids to the
 * assessment, and then connects the "Not Applicable" checkbox that turns the seven depth boxes on
 * and off. F6 reopens the same form for the other location of the same visit. F10 reopens it for
 * the toggled visit. Esc returns to home or validation results. Save and validate act on the whole
 * plot measurement, not only on the shown location.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Ecology;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.Checkboxes;
using SYDAFEN.Common.UI.ComboBoxes;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Forms.Comments;
using SYDAFEN.Common.UI.Labels;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Mobile.Grid.Core;
using SYDAFEN.Mobile.UI.Forms.Core;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using System.Collections.Generic;

namespace SYDAFEN.Mobile.UI.Forms.Ecology 
{
    /// <summary>
    /// Soil Feature Assessment Form
    /// </summary>
    public class FormSoilFeatureAssessment : ToggleForm 
    {
        #region Private Properties

        /// <summary>
        /// Lazily filled by the PlotMeasurement property on first read and kept for the life of the
        /// form. It stays null until something reads that property.
        /// </summary>
        private PlotMeasurement _plotMeasurement;
        private readonly IContainer components;

        #endregion
        #region Constructors

        /// <summary>
        /// This constructor only builds the controls. It has no services or location, so it is
        /// usable only where the designer needs it.
        /// </summary>
        public FormSoilFeatureAssessment()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Every service, the view info, the validation result and the nullable siteVisitSequence
        /// go to ToggleForm unchanged. Only measurementLocation is kept by this class.
        /// </summary>
        public FormSoilFeatureAssessment(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global,
                                        IWaitCursor waitCursor, IToolTipChange toolTip, IValidator validator,
                                        ILookupCache lookupCache, IViewMetadataProvider viewMetadataProvider,
                                        IActiveView activeView, IUndo undo, IViewMappingProvider viewMappingProvider,
                                        ViewInfo viewInfo, ValidationResult validationResult, SiteVisitSequence? siteVisitSequence, string measurementLocation)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache, viewMetadataProvider,
                    activeView, undo, viewMappingProvider, viewInfo, validationResult, siteVisitSequence)
        {
            // The location is held as a lookup code. It labels the form and picks which assessment
            // is edited, and F6 switches it between "P" and "D".
            MeasurementLocation = measurementLocation;
        }

        #endregion

        #region Public Properties
        /// <summary>
        /// Comments are offered for every instance, whatever visit or location it shows.
        /// </summary>
        public override bool CanShowComments
        {
            get { return true; }
        }

        /// <summary>
        /// Each read builds a new list holding exactly one source. Callers get a fresh list, and
        /// changes to it do not persist between reads.
        /// </summary>
        public override List<CommentSource> CommentSources
        {
             get {
                var commentSources = new List<CommentSource>();
                // The comment source carries the plot measurement for both the current and the
                // previous visit, whatever visit this form shows. The visit used to choose between
                // them is passed as the last argument.
                commentSources.Add(new CommentSource(_Metadata.Label, _Metadata.Label, _Global.PlotMeasurement(PlotMeasurementType.SD, SiteVisitSequence.Current, null), _Global.PlotMeasurement(PlotMeasurementType.SD, SiteVisitSequence.Previous, null), string.Empty, 0, SiteVisitSequence));
                return commentSources;
            }
        }

        /// <summary>
        /// The title is the same for both locations and both visits.
        /// </summary>
        public override string CommentsTitleText
        {
            get
            {
                return "Soil Features Plot Comments";
            }
        }

        /// <summary>
        /// Because ToList materializes the sequence, a returned list does not follow later
        /// additions or removals in the assessments or their layer collections.
        /// </summary>
        public override IEnumerable<Guid> InstanceIds
        {
            get 
            { 
                // The result covers every assessment in _Global.SoilFeatureAssessments, not only
                // the one shown here. It returns assessment ids, then organic layer ids, then
                // mineral layer ids, all copied into a list.
                return SoilFeatureAssessments.Select(sfa => sfa.Id).
                    Concat(SoilFeatureAssessments.SelectMany(sfa => sfa.OrganicSoilDescriptions).Select(sd => sd.Id)).
                    Concat(SoilFeatureAssessments.SelectMany(sfa => sfa.SoilDescriptions).Select(sd => sd.Id)).ToList();
             }
        }

        /// <summary>
        /// The || operator short-circuits. When the assessment already needs saving, the
        /// PlotMeasurement property is not read, so its lazy fetch may not have run yet.
        /// </summary>
        protected override bool IsDirty
        {
            get
            {
                // The form counts as dirty if either the location-specific assessment or the
                // shared plot measurement needs saving.
                return SoilFeatureAssessment.MustSave || PlotMeasurement.MustSave;
            }
        }

        /// <summary>
        /// The location is read by the assessment lookup, the label in OnLoad and both toggle keys.
        /// Changing it after OnLoad does not rebind controls that are already bound, because
        /// BindSource runs only from OnLoad.
        /// </summary>
        public string MeasurementLocation { get; set; }

        private PlotMeasurement PlotMeasurement
        {
            get 
            {
                // The plot measurement is fetched once per form instance and reused.
                // SiteVisitSequence is fixed for the life of the form, because switching visits
                // opens a new view.
                if (_plotMeasurement == null)
                 {
                     // This fetches only the form's own visit. CommentSources, by contrast,
                     // fetches both the Current and Previous plot measurements.
                     _plotMeasurement = _Global.PlotMeasurement(PlotMeasurementType.SD, SiteVisitSequence, null);
                 }
                 return _plotMeasurement;
            }
        }

        /// <summary>
        /// Each read calls _Global with the current SiteVisitSequence and MeasurementLocation. If
        /// MeasurementLocation changes, later reads return a different assessment.
        /// </summary>
        private Common.Domain.Data.SoilFeatureAssessment SoilFeatureAssessment
        {
            get
            {
                return _Global.SoilFeatureAssessment(SiteVisitSequence, MeasurementLocation);
             }
        }

        /// <summary>
        /// This returns the whole collection across all locations and visits that _Global holds.
        /// InstanceIds is built from it.
        /// </summary>
        private IIdSelfTrackingCollection<Common.Domain.Data.SoilFeatureAssessment> SoilFeatureAssessments
        {
            get
            {
                return _Global.SoilFeatureAssessments;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Called once from OnLoad after the base load. The grids get their ids before any rows are
        /// bound to them.
        /// </summary>
        private void BindSource()
        {
            // Both grids are given the id of the assessment for this visit and location before
            // their rows are bound. This replaces the empty Guid set in InitializeComponent.
            _dgvOrganicSoilDescriptions.SoilFeatureAssessmentId = SoilFeatureAssessment.Id;
            // Every use of SoilFeatureAssessment in this method is a separate _Global lookup with
            // the same visit and location arguments.
            _dgvSoilDescriptions.SoilFeatureAssessmentId = SoilFeatureAssessment.Id;

            // SoilFeatureAssessment is looked up again on every access and is not cached, unlike
            // PlotMeasurement. One binding source is shared by every scalar field, so all of them
            // edit the same assessment object.
            var bindingSource = new BindingSource { DataSource = SoilFeatureAssessment };
            // No property name is passed to Bind, so each control decides for itself which field
            // of the assessment it edits.
            _cbPrimarySurficialMaterial.Bind(bindingSource);
            _cbHumusForm.Bind(bindingSource);
            _cbSecondarySurficialMaterial.Bind(bindingSource);
            _cbSoilColor.Bind(bindingSource);
            _tbClassification.Bind(bindingSource);
            _cbDrainage.Bind(bindingSource);
            _cbMoisture.Bind(bindingSource);
            // The checkbox is bound here, before OnLoad connects its CheckStateChanged handler.
            // Setting it from stored data therefore never reaches the prompt.
            _checkBoxDepthIsNotApplicable.Bind(bindingSource);
            _tbPitDepth.Bind(bindingSource);
            _tbWaterTableDepth.Bind(bindingSource);
            _tbMottlesDepth.Bind(bindingSource);
            _tbRootRestPanDepth.Bind(bindingSource);
            _tbBedrockDepth.Bind(bindingSource);
            _tbFrozenLayerDepth.Bind(bindingSource);
            _tbCarbonatesDepth.Bind(bindingSource);

            // The casts require that the assessment's description collections are
            // IdSelfTrackingCollection<SoilDescription> at runtime. Any other implementation
            // throws InvalidCastException here.
            _dgvSoilDescriptions.BindSource((IdSelfTrackingCollection<SoilDescription>)SoilFeatureAssessment.SoilDescriptions);
            _dgvOrganicSoilDescriptions.BindSource((IdSelfTrackingCollection<SoilDescription>)SoilFeatureAssessment.OrganicSoilDescriptions);
        }

        /// <summary>
        /// InitializeComponent runs before base.Initialize, so all controls exist before any base
        /// initialization work runs.
        /// </summary>
        protected override void Initialize()
        {
            InitializeComponent();
            base.Initialize();
        }

        /// <summary>
        /// The result of base.OnEsc is discarded. This override returns true in every case.
        /// </summary>
        protected override bool OnEsc()
        {
            base.OnEsc();
            // After the base Esc handling, the form always returns to home or to the validation
            // results, and reports the key as handled.
            ViewManager.ShowHomeOrValidationResults();
            return true;
        }

        /// <summary>
        /// Every branch returns true, so F10 counts as handled even when nothing happens.
        /// </summary>
        protected override bool OnF10()
        {
            // There is nothing to toggle to when the current visit is the establishment visit, or
            // when no previous visit exists. In that case a tooltip is shown and the form stays
            // open.
            if (_Global.IsCurrentSiteVisitEstablishment || !HasPreviousVisit)
            {
                _ToolTip.Set("There is no data For a prior visit.", ErrorType.Warning, true);
            }
            else if (!_InstanceId.HasValue)
            {
                // The toggle is refused while a specific instance is open (_InstanceId has a
                // value). In that case F10 does nothing and still reports the key as handled.
                ViewManager.SwitchToView(GetType(), Injector.IsParameter(ToggledSequence, "siteVisitSequence"), Injector.IsParameter(MeasurementLocation, "measurementLocation"));
                // The new view is requested first and then this form closes. The new form takes
                // ToggledSequence as its visit and keeps the same location.
                Close();
            }
            return true;
        }

        protected override bool OnF6()
        {
            // SiteVisitSequence is passed on unchanged, so the new view differs only in its
            // location.
            Close();
            // Close runs before the switch, unlike F10, which switches first and then closes. The
            // location flips between "P" and "D", and any value other than "P" maps to "P", so
            // repeated presses alternate between the two plot locations for the same visit.
            ViewManager.SwitchToView<FormSoilFeatureAssessment>(Injector.IsParameter(SiteVisitSequence, "siteVisitSequence"), Injector.IsParameter(MeasurementLocation == "P" ? "D" : "P", "measurementLocation"));
            // Example: a form opened with "D" reopens with "P", and a second press reopens it with
            // "D" again.
            return true;
        }

        /// <summary>
        /// The handler runs for both checking and unchecking. Only checking prompts.
        /// </summary>
        private void OnIsNotApplicableCheckStateChanged(object sender, EventArgs e)
        {
            if (_checkBoxDepthIsNotApplicable.Checked)
            {
                // Checking the box asks for confirmation and puts the answer back into Checked.
                // Answering No unchecks the box, which raises CheckStateChanged again and
                // re-enters this handler. On that pass Checked is false, so no second prompt
                // appears and only the enabled state is refreshed.
                _checkBoxDepthIsNotApplicable.Checked = ( MessageBox.Show("The associated depths will be deleted when saved.\r\n\r\nARE YOU SURE?",
                                  "Depths will be deleted!", MessageBoxButtons.YesNo, MessageBoxIcon.Information,
                                  MessageBoxDefaultButton.Button2) == DialogResult.Yes);
            }
            // This runs on every state change. Unchecking re-enables all seven depth boxes, and
            // confirming a check disables them.
            SetDepthsEnabledState();
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            // The order matters. The location label is filled before the base load, and binding
            // happens after the base load so the controls are bound with their metadata already
            // set. Pre and post hooks wrap the whole sequence.
            PreOnLoad();
            // The lookup uses the "MeasurementLocation" category with the stored code. This
            // replaces the "Dominant Stratum" text set by the designer.
            _lblMeasurementLocation.Text = _LookupCache.Description("MeasurementLocation", MeasurementLocation);
            base.OnLoad(sender, e);
            BindSource();
            // The handler is attached only after BindSource, so loading a stored "not applicable"
            // value into the bound checkbox does not raise the delete-depths prompt.
            _checkBoxDepthIsNotApplicable.CheckStateChanged += OnIsNotApplicableCheckStateChanged;
            // This must run after binding so the depth boxes reflect the stored checkbox value.
            // Before binding, the checkbox still holds its designer default.
            SetDepthsEnabledState();
            // PostOnLoad runs only after the handler is attached and the enabled state is set, so
            // any post-load work sees the final control state.
            PostOnLoad();
        }

        protected override bool OnSave()
        {
            // Saving and validating work on the whole soil feature plot measurement, with a null
            // filter, not just the location shown on this form.
            var isGood = _Global.SavePlotMeasurement(PlotMeasurementType.SD, null);
            // The result of _Global.SavePlotMeasurement is returned as it is. A false value
            // reports that the save did not succeed.
            return isGood;
        }

        protected override bool OnValidate()
        {
            // The null filter is the same one OnSave uses, so validation covers the same scope as
            // saving.
            var isGood = _Global.ValidatePlotMeasurement(PlotMeasurementType.SD, null);

            return isGood;
        }

        /// <summary>
        /// This reads only the checkbox's Checked value. It is safe to call at any time after the
        /// controls exist, and OnLoad and the checkbox handler call it.
        /// </summary>
        private void SetDepthsEnabledState()
        {
            // All seven depth boxes are disabled together while "Not Applicable" is checked. The
            // message shown on checking says their values are deleted when the form is saved.
            _tbPitDepth.Enabled
                = _tbWaterTableDepth.Enabled
                = _tbMottlesDepth.Enabled
                = _tbRootRestPanDepth.Enabled
                = _tbBedrockDepth.Enabled
                = _tbFrozenLayerDepth.Enabled
                = _tbCarbonatesDepth.Enabled
                = !_checkBoxDepthIsNotApplicable.Checked;
        }

        /// <summary>
        /// Sets the metadata information for the form and its controls
        /// </summary>
        protected override void SetMetadata()
        {
            // The base metadata is set first. _Metadata is then read and cast for the per-control
            // entries below.
            base.SetMetadata();

            // This requires that _Metadata for this view is a SoilFeatureAssessmentViewMetadata;
            // any other type throws on this cast.
            var viewMetadata = (SoilFeatureAssessmentViewMetadata) _Metadata;

            // The label is the only control given metadata without a matching bound input. Its
            // text is set separately in OnLoad from the measurement-location lookup.
            _lblMeasurementLocation.SetMetadata(viewMetadata.MeasurementLocation);
            // Each input and its label get the same metadata entry. The "Not Applicable" checkbox
            // has no paired label, and neither do the two grids.
            _cbPrimarySurficialMaterial.SetMetadata(viewMetadata.PredominantSurficialMaterial);
            _lblPrimarySurficialMaterial.SetMetadata(viewMetadata.PredominantSurficialMaterial);
            _cbSecondarySurficialMaterial.SetMetadata(viewMetadata.SecondarySurficialMaterial);
            _lblSecondarySurficialMaterial.SetMetadata(viewMetadata.SecondarySurficialMaterial);
            _cbHumusForm.SetMetadata(viewMetadata.HumusForm);
            _lblHumusForm.SetMetadata(viewMetadata.HumusForm);
            _cbSoilColor.SetMetadata(viewMetadata.SoilColor);
            _lblSoilColour.SetMetadata(viewMetadata.SoilColor);
            _tbClassification.SetMetadata(viewMetadata.SoilClassification);
            _lblClassification.SetMetadata(viewMetadata.SoilClassification);
            _cbDrainage.SetMetadata(viewMetadata.SoilDrainage);
            _lblDrainage.SetMetadata(viewMetadata.SoilDrainage);
            _cbMoisture.SetMetadata(viewMetadata.SoilMoisture);
            _lblMoisture.SetMetadata(viewMetadata.SoilMoisture);
            _checkBoxDepthIsNotApplicable.SetMetadata(viewMetadata.DepthIsNotApplicable);
            _tbPitDepth.SetMetadata(viewMetadata.PitDepth);
            _lblPitDepth.SetMetadata(viewMetadata.PitDepth);
            _tbWaterTableDepth.SetMetadata(viewMetadata.WaterTableDepth);
            _lblWaterTableDepth.SetMetadata(viewMetadata.WaterTableDepth);
            _tbMottlesDepth.SetMetadata(viewMetadata.MottlesDepth);
            _lblMottlesDepth.SetMetadata(viewMetadata.MottlesDepth);
            _tbRootRestPanDepth.SetMetadata(viewMetadata.RootRestPanDepth);
            _lblRootRestPanDepth.SetMetadata(viewMetadata.RootRestPanDepth);
            _tbBedrockDepth.SetMetadata(viewMetadata.BedrockDepth);
            _lblBedrockDepth.SetMetadata(viewMetadata.BedrockDepth);
            _tbFrozenLayerDepth.SetMetadata(viewMetadata.FrozenLayerDepth);
            _lblFrozenLayerDepth.SetMetadata(viewMetadata.FrozenLayerDepth);
            _tbCarbonatesDepth.SetMetadata(viewMetadata.CarbonatesDepth);
            _lblCarbonatesDepth.SetMetadata(viewMetadata.CarbonatesDepth);

            // The grids get their metadata here, while their rows come from BindSource during
            // OnLoad.
            _dgvOrganicSoilDescriptions.SetMetadata(viewMetadata.OrganicSoilDescriptionGrid);
            _dgvSoilDescriptions.SetMetadata(viewMetadata.SoilDescriptionGrid);
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// components is disposed only on an explicit dispose and only when it is non-null. Base
        /// disposal always follows.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FormSoilFeatureAssessment));
            _lblSecondarySurficialMaterial = new MetadataLabel();
            _tbCarbonatesDepth = new MetadataTextBox();
            _lblCarbonatesDepth = new MetadataLabel();
            _tbFrozenLayerDepth = new MetadataTextBox();
            _lblFrozenLayerDepth = new MetadataLabel();
            _tbBedrockDepth = new MetadataTextBox();
            _lblBedrockDepth = new MetadataLabel();
            _tbRootRestPanDepth = new MetadataTextBox();
            _lblRootRestPanDepth = new MetadataLabel();
            _tbMottlesDepth = new MetadataTextBox();
            _lblMottlesDepth = new MetadataLabel();
            _tbWaterTableDepth = new MetadataTextBox();
            _lblWaterTableDepth = new MetadataLabel();
            _checkBoxDepthIsNotApplicable = new MetadataCheckBox();
            _lblDepthTo = new MetadataLabel();
            _lblSoilColour = new MetadataLabel();
            _cbSoilColor = new CodeComboBox();
            _lblMeasurementLocation = new MetadataLabel();
            _lblHumusForm = new MetadataLabel();
            _cbHumusForm = new CodeComboBox();
            _cbSecondarySurficialMaterial = new CodeComboBox();
            _lblPrimarySurficialMaterial = new MetadataLabel();
            _cbPrimarySurficialMaterial = new CodeComboBox();
            _lblToolTip = new ToolTipLabel();
            _lblMottles = new MetadataLabel();
            _dgvOrganicSoilDescriptions = new Common.Grid.Ecology.OrganicSoilDescriptionGrid();
            _lblOrganicSoilDescriptions = new MetadataLabel();
            _tbPitDepth = new MetadataTextBox();
            _lblPitDepth = new MetadataLabel();
            _dgvSoilDescriptions = new Common.Grid.Ecology.SoilDescriptionGrid();
            _lblSoilDescription = new MetadataLabel();
            metadataLabel1 = new MetadataLabel();
            _lblMoisture = new MetadataLabel();
            _cbMoisture = new CodeComboBox();
            _lblDrainage = new MetadataLabel();
            _cbDrainage = new CodeComboBox();
            _lblClassification = new MetadataLabel();
            _tbClassification = new MetadataTextBox();
            ((System.ComponentModel.ISupportInitialize)(_dgvOrganicSoilDescriptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_dgvSoilDescriptions)).BeginInit();
            SuspendLayout();
            // 
            // _lblSecondarySurficialMaterial
            // 
            _lblSecondarySurficialMaterial.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            _lblSecondarySurficialMaterial.Location = new System.Drawing.Point(23, 94);
            _lblSecondarySurficialMaterial.Name = "_lblSecondarySurficialMaterial";
            _lblSecondarySurficialMaterial.Size = new System.Drawing.Size(170, 28);
            _lblSecondarySurficialMaterial.Text = "Sec Surf. Material:";
            // 
            // _tbCarbonatesDepth
            // 
            _tbCarbonatesDepth.AllowFocus = true;
            _tbCarbonatesDepth.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            _tbCarbonatesDepth.Location = new System.Drawing.Point(546, 247);
            _tbCarbonatesDepth.Multiline = true;
            _tbCarbonatesDepth.Name = "_tbCarbonatesDepth";
            _tbCarbonatesDepth.Size = new System.Drawing.Size(60, 28);
            _tbCarbonatesDepth.TabIndex = 70;
            _tbCarbonatesDepth.Text = "999.9";
            // 
            // _lblCarbonatesDepth
            // 
            _lblCarbonatesDepth.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            _lblCarbonatesDepth.Location = new System.Drawing.Point(428, 247);
            _lblCarbonatesDepth.Name = "_lblCarbonatesDepth";
            _lblCarbonatesDepth.Size = new System.Drawing.Size(112, 28);
            _lblCarbonatesDepth.Text = "Carbonates:";
            // 
            // _tbFrozenLayerDepth
            // 
            _tbFrozenLayerDepth.AllowFocus = true;
            _tbFrozenLayerDepth.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            _tbFrozenLayerDepth.Location = new System.Drawing.Point(330, 247);
            _tbFrozenLayerDepth.Multiline = true;
            _tbFrozenLayerDepth.Name = "_tbFrozenLayerDepth";
            _tbFrozenLayerDepth.Size = new System.Drawing.Size(60, 28);
            _tbFrozenLayerDepth.TabIndex = 65;
            _tbFrozenLayerDepth.Text = "999.9";
            // 
            // _lblFrozenLayerDepth
            // 
            _lblFrozenLayerDepth.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            _lblFrozenLayerDepth.Location = new System.Drawing.Point(202, 247);
            _lblFrozenLayerDepth.Name = "_lblFrozenLayerDepth";
            _lblFrozenLayerDepth.Size = new System.Drawing.Size(123, 28);
            _lblFrozenLayerDepth.Text = "Frozen Layer:";
            // 
            // _tbBedrockDepth
            // 
            _tbBedrockDepth.AllowFocus = true;
            _tbBedrockDepth.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            _tbBedrockDepth.Location = new System.Drawing.Point(136, 247);
            _tbBedrockDepth.Multiline = true;
            _tbBedrockDepth.Name = "_tbBedrockDepth";
            _tbBedrockDepth.Size = new System.Drawing.Size(60, 28);
            _tbBedrockDepth.TabIndex = 60;
            _tbBedrockDepth.Text = "999.9";
            // 
            // _lblBedrockDepth
            // 
            _lblBedrockDepth.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            _lblBedrockDepth.Location = new System.Drawing.Point(43, 247);
            _lblBedrockDepth.Name = "_lblBedrockDepth";
            _lblBedrockDepth.Size = new System.Drawing.Size(87, 28);
            _lblBedrockDepth.Text = "Bedrock:";
            // 
            // _tbRootRestPanDepth
            // 
            _tbRootRestPanDepth.AllowFocus = true;
            _tbRootRestPanDepth.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            _tbRootRestPanDepth.Location = new System.Drawing.Point(546, 214);
            _tbRootRestPanDepth.Multiline = true;
            _tbRootRestPanDepth.Name = "_tbRootRestPanDepth";
            _tbRootRestPanDepth.Size = new System.Drawing.Size(60, 28);
            _tbRootRestPanDepth.TabIndex = 55;
            _tbRootRestPanDepth.Text = "999.9";
            // 
            // _lblRootRestPanDepth
            // 
            _lblRootRestPanDepth.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            _lblRootRestPanDepth.Location = new System.Drawing.Point(437, 216);
            _lblRootRestPanDepth.Name = "_lblRootRestPanDepth";
            _lblRootRestPanDepth.Size = new System.Drawing.Size(103, 28);
            _lblRootRestPanDepth.Text = "Root Rest.:";
            // 
            // _tbMottlesDepth
            // 
            _tbMottlesDepth.AllowFocus = true;
            _tbMottlesDepth.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            _tbMottlesDepth.Location = new System.Drawing.Point(331, 213);
            _tbMottlesDepth.Multiline = true;
            _tbMottlesDepth.Name = "_tbMottlesDepth";
            _tbMottlesDepth.Size = new System.Drawing.Size(60, 28);
            _tbMottlesDepth.TabIndex = 50;
            _tbMottlesDepth.Text = "999.9";
            // 
            // _lblMottlesDepth
            // 
            _lblMottlesDepth.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            _lblMottlesDepth.Location = new System.Drawing.Point(248, 214);
            _lblMottlesDepth.Name = "_lblMottlesDepth";
            _lblMottlesDepth.Size = new System.Drawing.Size(77, 28);
            _lblMottlesDepth.Text = "Mottles:";
            // 
            // _tbWaterTableDepth
            // 
            _tbWaterTableDepth.AllowFocus = true;
            _tbWaterTableDepth.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            _tbWaterTableDepth.Location = new System.Drawing.Point(136, 213);
            _tbWaterTableDepth.Multiline = true;
            _tbWaterTableDepth.Name = "_tbWaterTableDepth";
            _tbWaterTableDepth.Size = new System.Drawing.Size(60, 28);
            _tbWaterTableDepth.TabIndex = 45;
            _tbWaterTableDepth.Text = "999.9";
            // 
            // _lblWaterTableDepth
            // 
            _lblWaterTableDepth.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            _lblWaterTableDepth.Location = new System.Drawing.Point(9, 213);
            _lblWaterTableDepth.Name = "_lblWaterTableDepth";
            _lblWaterTableDepth.Size = new System.Drawing.Size(121, 28);
            _lblWaterTableDepth.Text = "Water Table:";
            // 
            // _checkBoxDepthIsNotApplicable
            // 
            _checkBoxDepthIsNotApplicable.AllowFocus = true;
            _checkBoxDepthIsNotApplicable.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            _checkBoxDepthIsNotApplicable.Location = new System.Drawing.Point(247, 177);
            _checkBoxDepthIsNotApplicable.Name = "_checkBoxDepthIsNotApplicable";
            _checkBoxDepthIsNotApplicable.Size = new System.Drawing.Size(174, 28);
            _checkBoxDepthIsNotApplicable.TabIndex = 35;
            _checkBoxDepthIsNotApplicable.Text = "Not Applicable";
            // 
            // _lblDepthTo
            // 
            _lblDepthTo.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            _lblDepthTo.Location = new System.Drawing.Point(66, 175);
            _lblDepthTo.Name = "_lblDepthTo";
            _lblDepthTo.Size = new System.Drawing.Size(153, 26);
            _lblDepthTo.Text = "Depth to (cm):";
            // 
            // _lblSoilColour
            // 
            _lblSoilColour.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            _lblSoilColour.Location = new System.Drawing.Point(452, 94);
            _lblSoilColour.Name = "_lblSoilColour";
            _lblSoilColour.Size = new System.Drawing.Size(108, 30);
            _lblSoilColour.Text = "Colour:";
            // 
            // _cbSoilColor
            // 
            _cbSoilColor.AllowFocus = true;
            _cbSoilColor.Codes = null;
            _cbSoilColor.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            _cbSoilColor.HotKeyMap = null;
            _cbSoilColor.IsBound = false;
            _cbSoilColor.Location = new System.Drawing.Point(566, 94);
            _cbSoilColor.LookupCodes = null;
            _cbSoilColor.Name = "_cbSoilColor";
            _cbSoilColor.Size = new System.Drawing.Size(60, 35);
            _cbSoilColor.TabIndex = 25;
            // 
            // _lblMeasurementLocation
            // 
            _lblMeasurementLocation.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            _lblMeasurementLocation.Location = new System.Drawing.Point(256, 26);
            _lblMeasurementLocation.Name = "_lblMeasurementLocation";
            _lblMeasurementLocation.Size = new System.Drawing.Size(190, 22);
            _lblMeasurementLocation.Text = "Dominant Stratum";
            // 
            // _lblHumusForm
            // 
            _lblHumusForm.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            _lblHumusForm.Location = new System.Drawing.Point(435, 54);
            _lblHumusForm.Name = "_lblHumusForm";
            _lblHumusForm.Size = new System.Drawing.Size(125, 29);
            _lblHumusForm.Text = "Humus Form:";
            // 
            // _cbHumusForm
            // 
            _cbHumusForm.AllowFocus = true;
            _cbHumusForm.Codes = null;
            _cbHumusForm.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            _cbHumusForm.HotKeyMap = null;
            _cbHumusForm.IsBound = false;
            _cbHumusForm.Location = new System.Drawing.Point(566, 54);
            _cbHumusForm.LookupCodes = null;
            _cbHumusForm.Name = "_cbHumusForm";
            _cbHumusForm.Size = new System.Drawing.Size(60, 35);
            _cbHumusForm.TabIndex = 10;
            // 
            // _cbSecondarySurficialMaterial
            // 
            _cbSecondarySurficialMaterial.AllowFocus = true;
            _cbSecondarySurficialMaterial.Codes = null;
            _cbSecondarySurficialMaterial.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            _cbSecondarySurficialMaterial.HotKeyMap = null;
            _cbSecondarySurficialMaterial.IsBound = false;
            _cbSecondarySurficialMaterial.Location = new System.Drawing.Point(197, 92);
            _cbSecondarySurficialMaterial.LookupCodes = null;
            _cbSecondarySurficialMaterial.Name = "_cbSecondarySurficialMaterial";
            _cbSecondarySurficialMaterial.Size = new System.Drawing.Size(60, 35);
            _cbSecondarySurficialMaterial.TabIndex = 15;
            // 
            // _lblPrimarySurficialMaterial
            // 
            _lblPrimarySurficialMaterial.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            _lblPrimarySurficialMaterial.Location = new System.Drawing.Point(7, 54);
            _lblPrimarySurficialMaterial.Name = "_lblPrimarySurficialMaterial";
            _lblPrimarySurficialMaterial.Size = new System.Drawing.Size(186, 29);
            _lblPrimarySurficialMaterial.Text = "Pred. Surf. Material:";
            // 
            // _cbPrimarySurficialMaterial
            // 
            _cbPrimarySurficialMaterial.AllowFocus = true;
            _cbPrimarySurficialMaterial.Codes = null;
            _cbPrimarySurficialMaterial.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            _cbPrimarySurficialMaterial.HotKeyMap = null;
            _cbPrimarySurficialMaterial.IsBound = false;
            _cbPrimarySurficialMaterial.Location = new System.Drawing.Point(197, 54);
            _cbPrimarySurficialMaterial.LookupCodes = null;
            _cbPrimarySurficialMaterial.Name = "_cbPrimarySurficialMaterial";
            _cbPrimarySurficialMaterial.Size = new System.Drawing.Size(60, 35);
            _cbPrimarySurficialMaterial.TabIndex = 1;
            // 
            // _lblToolTip
            // 
            _lblToolTip.BackColor = System.Drawing.Color.Black;
            _lblToolTip.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            _lblToolTip.ForeColor = System.Drawing.Color.White;
            _lblToolTip.Location = new System.Drawing.Point(0, 0);
            _lblToolTip.Name = "_lblToolTip";
            _lblToolTip.Size = new System.Drawing.Size(640, 23);
            _lblToolTip.Text = "This is a a really Long AND ELABORATE";
            // 
            // _lblMottles
            // 
            _lblMottles.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            _lblMottles.Location = new System.Drawing.Point(449, 176);
            _lblMottles.Name = "_lblMottles";
            _lblMottles.Size = new System.Drawing.Size(41, 20);
            _lblMottles.Text = "Mottles";
            // 
            // _dgvOrganicSoilDescriptions
            // 
            _dgvOrganicSoilDescriptions.AllowF4 = false;
            _dgvOrganicSoilDescriptions.AllowFocus = true;
            _dgvOrganicSoilDescriptions.AllowUserToAddRows = false;
            _dgvOrganicSoilDescriptions.AllowUserToDeleteRows = false;
            _dgvOrganicSoilDescriptions.AutoGenerateColumns = false;
            _dgvOrganicSoilDescriptions.AutoSize = false;
            _dgvOrganicSoilDescriptions.AutoSizeColumnsMode = SYDAFEN.Mobile.Grid.Enums.DataGridViewAutoSizeColumnsMode.None;
            _dgvOrganicSoilDescriptions.BackColor = System.Drawing.Color.Black;
            _dgvOrganicSoilDescriptions.BorderPen = null;
            _dgvOrganicSoilDescriptions.CannotAddRows = false;
            _dgvOrganicSoilDescriptions.CellPaintingHandled = false;
            _dgvOrganicSoilDescriptions.ColumnHeadersDefaultCellStyle = null;
            _dgvOrganicSoilDescriptions.ColumnHeadersHeight = 0;
            _dgvOrganicSoilDescriptions.ContextMenuShowing = false;
            _dgvOrganicSoilDescriptions.CurrentCell = null;
            _dgvOrganicSoilDescriptions.CurrentSection = null;
            _dgvOrganicSoilDescriptions.DividerPen = null;
            _dgvOrganicSoilDescriptions.FirstViewRow = null;
            _dgvOrganicSoilDescriptions.GotFocusThroughMouseClick = false;
            _dgvOrganicSoilDescriptions.Initialized = false;
            _dgvOrganicSoilDescriptions.InsertingRow = false;
            _dgvOrganicSoilDescriptions.Location = new System.Drawing.Point(9, 306);
            _dgvOrganicSoilDescriptions.MaxNumRowsInView = 0;
            _dgvOrganicSoilDescriptions.MaxScrollingPanelColumnIndex = 0;
            _dgvOrganicSoilDescriptions.Name = "_dgvOrganicSoilDescriptions";
            _dgvOrganicSoilDescriptions.ReadOnly = false;
            _dgvOrganicSoilDescriptions.RowHeadersVisible = false;
            _dgvOrganicSoilDescriptions.RowHeight = 35;
            _dgvOrganicSoilDescriptions.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            _dgvOrganicSoilDescriptions.ShowToolTips = false;
            _dgvOrganicSoilDescriptions.Size = new System.Drawing.Size(140, 164);
            _dgvOrganicSoilDescriptions.SoilFeatureAssessmentId = new Guid("00000000-0000-0000-0000-000000000000");
            _dgvOrganicSoilDescriptions.StringFormat = null;
            _dgvOrganicSoilDescriptions.TabIndex = 75;
            _dgvOrganicSoilDescriptions.TurboMode = false;
            _dgvOrganicSoilDescriptions.Undoing = false;
            // 
            // _lblOrganicSoilDescriptions
            // 
            _lblOrganicSoilDescriptions.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            _lblOrganicSoilDescriptions.Location = new System.Drawing.Point(8, 278);
            _lblOrganicSoilDescriptions.Name = "_lblOrganicSoilDescriptions";
            _lblOrganicSoilDescriptions.Size = new System.Drawing.Size(146, 29);
            _lblOrganicSoilDescriptions.Text = "Organic Layers:";
            // 
            // _tbPitDepth
            // 
            _tbPitDepth.AllowFocus = true;
            _tbPitDepth.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            _tbPitDepth.Location = new System.Drawing.Point(545, 182);
            _tbPitDepth.Multiline = true;
            _tbPitDepth.Name = "_tbPitDepth";
            _tbPitDepth.Size = new System.Drawing.Size(60, 28);
            _tbPitDepth.TabIndex = 40;
            _tbPitDepth.Text = "999.9";
            // 
            // _lblPitDepth
            // 
            _lblPitDepth.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            _lblPitDepth.Location = new System.Drawing.Point(431, 182);
            _lblPitDepth.Name = "_lblPitDepth";
            _lblPitDepth.Size = new System.Drawing.Size(108, 28);
            _lblPitDepth.Text = "Pit Bottom:";
            // 
            // _dgvSoilDescriptions
            // 
            _dgvSoilDescriptions.AllowF4 = false;
            _dgvSoilDescriptions.AllowFocus = true;
            _dgvSoilDescriptions.AllowUserToAddRows = false;
            _dgvSoilDescriptions.AllowUserToDeleteRows = false;
            _dgvSoilDescriptions.AutoGenerateColumns = false;
            _dgvSoilDescriptions.AutoSize = false;
            _dgvSoilDescriptions.AutoSizeColumnsMode = SYDAFEN.Mobile.Grid.Enums.DataGridViewAutoSizeColumnsMode.None;
            _dgvSoilDescriptions.BackColor = System.Drawing.Color.Black;
            _dgvSoilDescriptions.BorderPen = null;
            _dgvSoilDescriptions.CannotAddRows = false;
            _dgvSoilDescriptions.CellPaintingHandled = false;
            _dgvSoilDescriptions.ColumnHeadersDefaultCellStyle = null;
            _dgvSoilDescriptions.ColumnHeadersHeight = 0;
            _dgvSoilDescriptions.ContextMenuShowing = false;
            _dgvSoilDescriptions.CurrentCell = null;
            _dgvSoilDescriptions.CurrentSection = null;
            _dgvSoilDescriptions.DividerPen = null;
            _dgvSoilDescriptions.FirstViewRow = null;
            _dgvSoilDescriptions.GotFocusThroughMouseClick = false;
            _dgvSoilDescriptions.Initialized = false;
            _dgvSoilDescriptions.InsertingRow = false;
            _dgvSoilDescriptions.Location = new System.Drawing.Point(172, 303);
            _dgvSoilDescriptions.MaxNumRowsInView = 0;
            _dgvSoilDescriptions.MaxScrollingPanelColumnIndex = 0;
            _dgvSoilDescriptions.Name = "_dgvSoilDescriptions";
            _dgvSoilDescriptions.ReadOnly = false;
            _dgvSoilDescriptions.RowHeadersVisible = false;
            _dgvSoilDescriptions.RowHeight = 35;
            _dgvSoilDescriptions.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            _dgvSoilDescriptions.ShowToolTips = false;
            _dgvSoilDescriptions.Size = new System.Drawing.Size(445, 167);
            _dgvSoilDescriptions.SoilFeatureAssessmentId = new Guid("00000000-0000-0000-0000-000000000000");
            _dgvSoilDescriptions.StringFormat = null;
            _dgvSoilDescriptions.TabIndex = 80;
            _dgvSoilDescriptions.TurboMode = false;
            _dgvSoilDescriptions.Undoing = false;
            // 
            // _lblSoilDescription
            // 
            _lblSoilDescription.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            _lblSoilDescription.Location = new System.Drawing.Point(320, 277);
            _lblSoilDescription.Name = "_lblSoilDescription";
            _lblSoilDescription.Size = new System.Drawing.Size(142, 23);
            _lblSoilDescription.Text = "Mineral Layers:";
            // 
            // metadataLabel1
            // 
            metadataLabel1.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            metadataLabel1.Location = new System.Drawing.Point(468, 252);
            metadataLabel1.Name = "metadataLabel1";
            metadataLabel1.Size = new System.Drawing.Size(138, 26);
            metadataLabel1.Text = "F6-Toggle";
            // 
            // _lblMoisture
            // 
            _lblMoisture.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            _lblMoisture.Location = new System.Drawing.Point(269, 94);
            _lblMoisture.Name = "_lblMoisture";
            _lblMoisture.Size = new System.Drawing.Size(101, 30);
            _lblMoisture.Text = "Moisture:";
            // 
            // _cbMoisture
            // 
            _cbMoisture.AllowFocus = true;
            _cbMoisture.Codes = null;
            _cbMoisture.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            _cbMoisture.HotKeyMap = null;
            _cbMoisture.IsBound = false;
            _cbMoisture.Location = new System.Drawing.Point(370, 94);
            _cbMoisture.LookupCodes = null;
            _cbMoisture.Name = "_cbMoisture";
            _cbMoisture.Size = new System.Drawing.Size(60, 35);
            _cbMoisture.TabIndex = 20;
            // 
            // _lblDrainage
            // 
            _lblDrainage.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            _lblDrainage.Location = new System.Drawing.Point(266, 54);
            _lblDrainage.Name = "_lblDrainage";
            _lblDrainage.Size = new System.Drawing.Size(104, 29);
            _lblDrainage.Text = "Drainage:";
            // 
            // _cbDrainage
            // 
            _cbDrainage.AllowFocus = true;
            _cbDrainage.Codes = null;
            _cbDrainage.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            _cbDrainage.HotKeyMap = null;
            _cbDrainage.IsBound = false;
            _cbDrainage.Location = new System.Drawing.Point(370, 54);
            _cbDrainage.LookupCodes = null;
            _cbDrainage.Name = "_cbDrainage";
            _cbDrainage.Size = new System.Drawing.Size(60, 35);
            _cbDrainage.TabIndex = 5;
            // 
            // _lblClassification
            // 
            _lblClassification.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            _lblClassification.Location = new System.Drawing.Point(62, 136);
            _lblClassification.Name = "_lblClassification";
            _lblClassification.Size = new System.Drawing.Size(131, 28);
            _lblClassification.Text = "Classification:";
            // 
            // _tbClassification
            // 
            _tbClassification.AllowFocus = true;
            _tbClassification.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            _tbClassification.Location = new System.Drawing.Point(202, 136);
            _tbClassification.Multiline = true;
            _tbClassification.Name = "_tbClassification";
            _tbClassification.Size = new System.Drawing.Size(123, 28);
            _tbClassification.TabIndex = 30;
            _tbClassification.Text = "ABCDEFGH";
            // 
            // FormSoilFeatureAssessment
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            ClientSize = new System.Drawing.Size(640, 480);
            Controls.Add(_tbClassification);
            Controls.Add(_lblClassification);
            Controls.Add(_lblMoisture);
            Controls.Add(_cbMoisture);
            Controls.Add(_lblDrainage);
            Controls.Add(_cbDrainage);
            Controls.Add(_lblSoilDescription);
            Controls.Add(_dgvSoilDescriptions);
            Controls.Add(_tbPitDepth);
            Controls.Add(_lblPitDepth);
            Controls.Add(_lblOrganicSoilDescriptions);
            Controls.Add(_dgvOrganicSoilDescriptions);
            Controls.Add(_lblSecondarySurficialMaterial);
            Controls.Add(_tbCarbonatesDepth);
            Controls.Add(_lblCarbonatesDepth);
            Controls.Add(_tbFrozenLayerDepth);
            Controls.Add(_lblFrozenLayerDepth);
            Controls.Add(_tbBedrockDepth);
            Controls.Add(_lblBedrockDepth);
            Controls.Add(_tbRootRestPanDepth);
            Controls.Add(_lblRootRestPanDepth);
            Controls.Add(_tbMottlesDepth);
            Controls.Add(_lblMottlesDepth);
            Controls.Add(_tbWaterTableDepth);
            Controls.Add(_lblWaterTableDepth);
            Controls.Add(_checkBoxDepthIsNotApplicable);
            Controls.Add(_lblDepthTo);
            Controls.Add(_lblSoilColour);
            Controls.Add(_cbSoilColor);
            Controls.Add(_lblMeasurementLocation);
            Controls.Add(_lblHumusForm);
            Controls.Add(_cbHumusForm);
            Controls.Add(_cbSecondarySurficialMaterial);
            Controls.Add(_lblPrimarySurficialMaterial);
            Controls.Add(_cbPrimarySurficialMaterial);
            Controls.Add(_lblToolTip);
            Location = new System.Drawing.Point(0, 52);
            MinimizeBox = false;
            Name = "FormSoilFeatureAssessment";
            ((System.ComponentModel.ISupportInitialize)(_dgvOrganicSoilDescriptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(_dgvSoilDescriptions)).EndInit();
            ResumeLayout(false);
        }

        #endregion

        #region Private Controls

        /// <summary>
        /// This strip spans the full 640-pixel width at the top of the form. The class gives it no
        /// metadata and no binding.
        /// </summary>
        private ToolTipLabel _lblToolTip;
        /// <summary>
        /// Combo boxes like this one start unbound in the designer, with null codes and lookup
        /// codes. Bind and SetMetadata supply them later.
        /// </summary>
        private CodeComboBox _cbPrimarySurficialMaterial;
        private MetadataLabel _lblPrimarySurficialMaterial;
        
        private CodeComboBox _cbSecondarySurficialMaterial;
        
        private MetadataLabel _lblHumusForm;
        private CodeComboBox _cbHumusForm;
        private MetadataLabel _lblMeasurementLocation;
        
        private MetadataLabel _lblSoilColour;
        private CodeComboBox _cbSoilColor;
        private MetadataLabel _lblDepthTo;
        /// <summary>
        /// This checkbox is bound to the assessment like the other inputs. Its Checked value also
        /// sets the enabled state of the seven depth text boxes below.
        /// </summary>
        private MetadataCheckBox _checkBoxDepthIsNotApplicable;
        private MetadataLabel _lblWaterTableDepth;
        /// <summary>
        /// This is one of the seven depth boxes that SetDepthsEnabledState switches together. Their
        /// tab indexes run from 40 to 70 in steps of five.
        /// </summary>
        private MetadataTextBox _tbWaterTableDepth;
        private MetadataTextBox _tbMottlesDepth;
        private MetadataLabel _lblMottlesDepth;
        private MetadataLabel _lblMottles;
        private MetadataTextBox _tbRootRestPanDepth;
        private MetadataLabel _lblRootRestPanDepth;
        
        private MetadataTextBox _tbBedrockDepth;
        private MetadataLabel _lblBedrockDepth;
        private MetadataTextBox _tbFrozenLayerDepth;
        private MetadataLabel _lblFrozenLayerDepth;
        private MetadataTextBox _tbCarbonatesDepth;
        private MetadataLabel _lblCarbonatesDepth;
        private MetadataLabel _lblSecondarySurficialMaterial;
        /// <summary>
        /// This grid shows the organic layers from the assessment's OrganicSoilDescriptions. Users
        /// cannot add or delete rows directly, because both flags are false in the designer.
        /// </summary>
        private Common.Grid.Ecology.OrganicSoilDescriptionGrid _dgvOrganicSoilDescriptions;
        private MetadataLabel _lblOrganicSoilDescriptions;
        /// <summary>
        /// The pit depth box comes first among the depth boxes in tab order, right after the
        /// checkbox at index 35.
        /// </summary>
        private MetadataTextBox _tbPitDepth;
        private MetadataLabel _lblPitDepth;

        /// <summary>
        /// This grid shows the mineral layers from the assessment's SoilDescriptions. Their ids
        /// come last in InstanceIds.
        /// </summary>
        private Common.Grid.Ecology.SoilDescriptionGrid _dgvSoilDescriptions;
        private MetadataLabel _lblSoilDescription;
        /// <summary>
        /// This label shows the "F6-Toggle" key hint that matches OnF6. It gets no metadata here.
        /// </summary>
        private MetadataLabel metadataLabel1;
        private MetadataLabel _lblMoisture;
        private CodeComboBox _cbMoisture;
        private MetadataLabel _lblDrainage;
        private CodeComboBox _cbDrainage;
        private MetadataLabel _lblClassification;
        /// <summary>
        /// This is free text bound like the combo boxes. It is not in the depth group, so the "Not
        /// Applicable" checkbox never disables it.
        /// </summary>
        private MetadataTextBox _tbClassification;

        #endregion
    }
}
