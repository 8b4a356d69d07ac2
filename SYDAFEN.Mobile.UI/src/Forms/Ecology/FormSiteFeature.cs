/*
 * Provides a data-entry screen for one site-feature-assessment plot measurement. It edits two
 * SiteFeatureAssessment records on a single set of controls: the pin-location record ("P") and the
 * dominant-stratum record ("D"). OnLoad fills the lookup lists, registers the comment source, then
 * finds or creates both records inside the plot measurement and binds the pin-location record. F6
 * points SiteFeature at the other record and rebinds every input through SetBindings, so
 * _showDominantStratum and SiteFeature must change together. Saving and validation go through
 * _Global for the whole plot measurement, and IsDirty checks both records, so neither record's
 * edits depend on which one is on screen.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.UI.Buttons;
using SYDAFEN.Common.UI.ComboBoxes;
using SYDAFEN.Common.UI.Labels;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.Utility;
using SYDAFEN.Mobile.UI.Forms.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Forms.Comments;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Lookup;
using SYDAFEN.Mobile.Utility;
using SYDAFEN.Mobile.UI.Metadata.Ecology;

namespace SYDAFEN.Mobile.UI.Forms.Ecology
{
    public class FormSiteFeature : ToggleForm
    {
        #region Private Fields

        /// <summary>
        /// View returns this text as the screen's description. The comments window title comes from
        /// CommentsTitleText instead.
        /// </summary>
        private const string _COMMENTS_LABEL = "Site Feature Assessment";
        /// <summary>
        /// This is true while the dominant-stratum record is displayed and false while the
        /// pin-location record is displayed.
        /// </summary>
        private bool _showDominantStratum;

        /// <summary>
        /// Dispose releases this container only when it is not null.
        /// </summary>
        private IContainer components;
        private MetadataLabel _lblSurfaceShape;
        /// <summary>
        /// Header label. SetF6Value sets its text to the name of the record being edited, which
        /// replaces the text assigned at construction.
        /// </summary>
        private MetadataLabel _lblPinLocation;
        private CodeComboBox _cbSurfaceShape;
        private CodeComboBox _cbFloodHazard;
        private CodeComboBox _cbSitePositionMeso;
        private CodeComboBox _cbMicrotopography;
        /// <summary>
        /// Bound to the current record like the other inputs. Because the binding source is the
        /// record itself, each of the two records keeps its own comment text.
        /// </summary>
        private MetadataTextBox _tbComments;
        private MetadataLabel _lblHasSlopeFailureOnIntegratedPlot;
        private ToolTipLabel _lblToolTip;
        /// <summary>
        /// Shows the F10 hint that OnLoad builds, or stays blank when OnLoad decides no hint
        /// applies.
        /// </summary>
        private MetadataLabel _lblToggleStatus;
        private MetadataLabel _lblFloodHazard;
        private MetadataLabel _lblSitePositionMeso;
        private MetadataLabel _lblMicrotopography;
        /// <summary>
        /// One of four code buttons, each bound to one of the slope-failure and gully flags that
        /// CreateSiteFeature starts at "N".
        /// </summary>
        private CodeButton _btnHasSlopeFailureOnIntegratedPlot;
        private MetadataLabel _lblHasGulliesOnIntegratedPlot;
        private MetadataLabel _lblHasSlopeFailureBetweenPlots;
        private MetadataLabel _lblHasBetweenPlotGullies;
        private CodeButton _btnHasGulliesOnIntegratedPlot;
        private CodeButton _btnHasSlopeFailureBetweenPlots;
        private CodeButton _btnHasBetweenPlotGullies;
        private MetadataLabel _lblSlopeFailure;
        private MetadataLabel _lblRockSubstrates;
        private MetadataTextBox _tbSlopePercent;
        private MetadataTextBox _tbAspectBearing;
        private MetadataTextBox _tbElevation;
        private MetadataTextBox _tbRockFragmentSubstratePercent;
        private MetadataTextBox _tbBedrockSubstratePercent;
        private MetadataLabel _lblSlopePercent;
        private MetadataLabel _lblAspectBearing;
        private MetadataLabel _lblElevation;
        private MetadataLabel _lblRockFragmentSubstratePercent;
        private Label _horizontalLine2;
        private Label label1;
        private MetadataLabel _lblBedrockSubstratePercent;
        private MetadataLabel _lblPercentCover;
        private MetadataLabel _lblStandingWaterPercent;
        private MetadataLabel _lblFlowingWaterPercent;
        private MetadataTextBox _tbStandingWaterPercent;
        private MetadataTextBox _tbFlowingWaterPercent;
        private MetadataLabel _lblOpenWater;
        private MetadataLabel _lblPercentCover2;
        /// <summary>
        /// Hint label naming the record that pressing F6 would switch to. SetF6Value rewrites it on
        /// every toggle.
        /// </summary>
        private MetadataLabel _lblF6Toggle;
        private MetadataLabel _lblGullies;
        private MetadataLabel _lblComments;

        #endregion

        #region Constructors

        /// <summary>
        /// This constructor only builds the controls.
        /// </summary>
        public FormSiteFeature()
        {
            // The parameterless path builds the controls directly. The service constructor leaves
            // control creation to the Initialize override.
            InitializeComponent();
        }

        /// <summary>
        /// All services and the visit sequence are passed through to ToggleForm. The records
        /// themselves are loaded later, in OnLoad.
        /// </summary>
        public FormSiteFeature(IDomainProcessor domainProcessor,
                                 IDataGlobal dataGlobal,
                                 IGlobal global,
                                 IWaitCursor waitCursor,
                                 IToolTipChange toolTip,
                                 IValidator validator,
                                 ILookupCache lookupCache,
                                 IViewMetadataProvider viewMetadataProvider,
                                 IActiveView activeView,
                                 IUndo undo,
                                 IViewMappingProvider viewMappingProvider,
                                 ViewInfo viewInfo,
                                 ValidationResult validationResult,
                                 SiteVisitSequence? siteVisitSequence)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache, viewMetadataProvider, 
                activeView, undo, viewMappingProvider, viewInfo, validationResult, siteVisitSequence)
        {
        }

        #endregion

        #region Public Properties

        public override bool CanShowComments
        {
            get
            {
                // Comments are always available on this screen, whichever record is displayed.
                return true;
            }
        }

        public override string CommentsTitleText
        {
            get
            {
                return "Site Feature Assessment Comments";
            }
        }

        /// <summary>
        /// Holds only the record currently on screen. It is empty only before OnLoad has assigned a
        /// record.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<Guid> InstanceIds
        {
            get
            {
                // A new list is built on every read, so callers cannot change the form's state
                // through the returned collection.
                System.Collections.Generic.List<Guid> ids = new System.Collections.Generic.List<Guid>();

                // After an F6 toggle this yields the other record's Id, because SetF6Value
                // reassigns SiteFeature before rebinding.
                if (SiteFeature != null)
                    ids.Add(SiteFeature.Id);

                return ids;
            }
        }

        /// <summary>
        /// Indicates whether the form is dirty and needs to be saved.
        /// </summary>
        protected override bool IsDirty
        {
            get
            {
                // The form counts as dirty if either record has pending changes, not just the one
                // currently displayed. This means switching with F6 does not hide unsaved edits.
                bool isDirty = (SiteFeaturePinLocation != null && SiteFeaturePinLocation.MustSave) ||
                    (SiteFeatureDominantStratum != null && SiteFeatureDominantStratum.MustSave);

                return isDirty;
            }
        }

        #endregion

        #region Private Properties

        /// <summary>
        /// Set from the SFA plot measurement in OnLoad and passed to CreateSiteFeature, so new
        /// placeholder records point at their parent measurement.
        /// </summary>
        private Guid PlotMeasurementId
        {
            get; set;
        }

        /// <summary>
        /// After OnLoad this always references either SiteFeaturePinLocation or
        /// SiteFeatureDominantStratum. SetBindings and InstanceIds both read it.
        /// </summary>
        private SiteFeatureAssessment SiteFeature
        {
            get; set;
        }

        /// <summary>
        /// Found or created in OnLoad and kept for the life of the form, so edits to it survive
        /// toggling away from it.
        /// </summary>
        private SiteFeatureAssessment SiteFeatureDominantStratum
        {
            get; set;
        }

        /// <summary>
        /// Same lifetime as the dominant-stratum record. This is the record shown when the form
        /// first opens.
        /// </summary>
        private SiteFeatureAssessment SiteFeaturePinLocation
        {
            get; set;
        }

        /// <summary>
        /// The current view description.
        /// </summary>
        public override string View
        {
            get { return _COMMENTS_LABEL; }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Builds an unsaved record for one measurement location ("P" or "D") under the given plot
        /// measurement. All four slope-failure and gully flags start as "N", and IsPlaceHolder is
        /// set to true.
        /// </summary>
        protected SiteFeatureAssessment CreateSiteFeature(string type, Guid pmId)
        {
            // Each call creates a new Guid, so the two placeholders built in OnLoad never share an
            // Id.
            SiteFeatureAssessment sf = new SiteFeatureAssessment
            {
                Id = Guid.NewGuid(),
                MeasurementLocation = type,
                PlotMeasurementId = pmId,
                HasBetweenPlotGullies = "N",
                HasSlopeFailureBetweenPlots = "N",
                HasGulliesOnIntegratedPlot = "N",
                HasSlopeFailureOnIntegratedPlot = "N",
                SoilFeatureIsApplicable = false,
                IsPlaceHolder = true
            };
            return sf;
        }

        #endregion

        /// <summary>
        /// Each combo box gets the nullable value list for its lookup name from the cache.
        /// </summary>
        private void Init()
        {
            // Lookup names are passed as literal strings, so each one must match the key the cache
            // holds for that code list. Only the lists are set here. The selected value arrives
            // later, when SetBindings binds each combo box to the current record.
            System.Collections.Generic.IEnumerable<string> codes = _LookupCache.NullableValues("SurfaceShape");
            _cbSurfaceShape.DataSource = codes;

            System.Collections.Generic.IEnumerable<string> posCodes = _LookupCache.NullableValues("SitePositionMeso");
            _cbSitePositionMeso.DataSource = posCodes;

            System.Collections.Generic.IEnumerable<string> floodCodes = _LookupCache.NullableValues("FloodHazard");
            _cbFloodHazard.DataSource = floodCodes;

            System.Collections.Generic.IEnumerable<string> microCodes = _LookupCache.NullableValues("Microtopography");
            _cbMicrotopography.DataSource = microCodes;
        }

        /// <summary>
        /// InitializeComponent runs before base.Initialize, so the controls already exist when the
        /// base form initializes.
        /// </summary>
        protected override void Initialize()
        {
            InitializeComponent();

            base.Initialize();
        }

        /// <summary>
        /// After the base handling runs, this always navigates to either the home screen or the
        /// validation results, and reports the key as handled.
        /// </summary>
        protected override bool OnEsc()
        {
            base.OnEsc();
            // The return value of base.OnEsc is ignored, so navigation happens whatever the base
            // handling reports.
            ViewManager.ShowHomeOrValidationResults();

            return true;
        }
        
        /// <summary>
        /// F6 flips between the pin-location record and the dominant-stratum record. Both records
        /// stay in memory, so edits made before the switch are kept.
        /// </summary>
        protected override bool OnF6()
        {
            // The flag is flipped before SetF6Value reads it. For example, false becomes true and
            // the dominant-stratum record is bound; a second F6 returns to the pin-location
            // record.
            _showDominantStratum = !_showDominantStratum;
            // Returning true reports F6 as handled.
            SetF6Value(_showDominantStratum);
            return true;
        }

        /// <summary>
        /// Steps run in a fixed order. The lookup lists are filled first, so each combo box already
        /// has its codes when SetF6Value binds it. Both records must exist before the first
        /// SetF6Value call, which dereferences SiteFeature.
        /// </summary>
        protected override void OnLoad(object sender, EventArgs e)
        {
            // PreOnLoad and PostOnLoad bracket every loading step, including the first binding.
            PreOnLoad();

            base.OnLoad(sender, e);

            Init();

            // SetupComments reads both plot measurements straight from _Global, so it does not
            // need the records found below.
            SetupComments();

            // Resetting the flag makes each load start on the pin-location record, whatever state
            // a previous toggle left behind.
            _showDominantStratum = false;

            // The plot measurement is chosen by the form's visit sequence, so a "Previous" form
            // edits the earlier visit's records.
            PlotMeasurement pm = _Global.PlotMeasurement(PlotMeasurementType.SFA, SiteVisitSequence);
            PlotMeasurementId = pm.Id;

            // Only the first record with location "P" is used. If there are duplicates, the later
            // ones are ignored by this screen.
            SiteFeaturePinLocation = pm.SiteFeatureAssessments.FirstOrDefault(x => x.MeasurementLocation == "P");

            // When the plot measurement has no pin-location record yet, a placeholder is created
            // and added to it. After this the form always has a record to bind.
            if (SiteFeaturePinLocation == null)
            {
                SiteFeaturePinLocation = CreateSiteFeature("P", PlotMeasurementId);
                pm.SiteFeatureAssessments.Add(SiteFeaturePinLocation);
            }

            // The same lookup-or-create rule applies to the dominant-stratum record, which has
            // location "D".
            SiteFeatureDominantStratum = pm.SiteFeatureAssessments.FirstOrDefault(x => x.MeasurementLocation == "D");

            if (SiteFeatureDominantStratum == null)
            {
                SiteFeatureDominantStratum = CreateSiteFeature("D", PlotMeasurementId);
                pm.SiteFeatureAssessments.Add(SiteFeatureDominantStratum);
            }

            // The form always opens on the pin location, which matches _showDominantStratum being
            // reset to false above.
            SiteFeature = SiteFeaturePinLocation;

            SetF6Value(_showDominantStratum);

            // Worked case: the form was opened without an instance id, the visit is not an
            // establishment visit, and the sequence is Previous. The label then reads "F10-Toggle
            // : Previous".
            string toggle = string.Empty;
            // The F10 hint is shown only when the form was not opened for a specific instance and
            // the current visit is not an establishment visit. Otherwise the label is left blank.
            if (!_InstanceId.HasValue && !_Global.IsCurrentSiteVisitEstablishment)
                toggle = "F10-Toggle : " + (SiteVisitSequence == SiteVisitSequence.Current ? "Current" : "Previous");
            _lblToggleStatus.Text = toggle;

            PostOnLoad();
        }

        /// <summary>
        /// Saves the whole site-feature plot measurement. Because both records were added to its
        /// collection, both the pin-location and dominant-stratum records are saved together.
        /// </summary>
        protected override bool OnSave()
        {
            // The type selects the SFA plot measurement, and its result is returned unchanged as
            // this form's save result.
            bool success = _Global.SavePlotMeasurement(PlotMeasurementType.SFA, null);

            return success;
        }

        /// <summary>
        /// Called by the framework to validate the current view.
        /// <returns>
        /// Returns true if the validation was successful; 
        /// otherwise returns false to indicate the current view is invalid.
        /// </returns>
        /// </summary>
        protected override bool OnValidate()
        {
            // Validation is also run over the whole plot measurement rather than only the
            // displayed record.
            bool isValid = _Global.ValidatePlotMeasurement(PlotMeasurementType.SFA, null);

            // A false result marks the whole view invalid, even when only the record not on screen
            // fails.
            return isValid;
        }

        /// <summary>
        /// Rebinds every input control to whichever record SiteFeature currently holds. A fresh
        /// BindingSource is built on each call, so after a toggle the controls point at the new
        /// record instead of the old one.
        /// </summary>
        public void SetBindings()
        {
            // Change tracking is switched off while controls are bound, so pushing the record's
            // values into the controls does not mark it as needing a save. It is switched back on
            // before the user can edit.
            SiteFeature.TrackingOff();

            // A new source on every call keeps the controls from staying attached to the record
            // shown before a toggle.
            var bindingSource = new BindingSource();
            bindingSource.DataSource = SiteFeature;

            // All inputs share the one source, so each reads from and writes to the same record.
            _tbSlopePercent.Bind(bindingSource);
            _tbAspectBearing.Bind(bindingSource);
            _tbElevation.Bind(bindingSource);
            _cbSurfaceShape.Bind(bindingSource);
            _cbSitePositionMeso.Bind(bindingSource);
            _cbFloodHazard.Bind(bindingSource);
            _cbMicrotopography.Bind(bindingSource);
            _tbFlowingWaterPercent.Bind(bindingSource);
            _tbStandingWaterPercent.Bind(bindingSource);
            _tbRockFragmentSubstratePercent.Bind(bindingSource);
            _tbBedrockSubstratePercent.Bind(bindingSource);
            _tbFlowingWaterPercent.Bind(bindingSource);
            _tbStandingWaterPercent.Bind(bindingSource);
            _btnHasSlopeFailureOnIntegratedPlot.Bind(bindingSource);
            _btnHasSlopeFailureBetweenPlots.Bind(bindingSource);
            _btnHasGulliesOnIntegratedPlot.Bind(bindingSource);
            _btnHasBetweenPlotGullies.Bind(bindingSource);
            _tbComments.Bind(bindingSource);

            // Tracking resumes only after every control is bound. From here on, user edits set
            // MustSave on the record that is currently shown.
            SiteFeature.TrackingOn();
            // Repaints the form so the newly bound record's values appear at once.
            this.Refresh();
        }

        /// <summary>
        /// Switches the screen between the two records and rebinds. The header shows the record
        /// being edited, and the F6 label names the record F6 would switch to. For example, with
        /// isDominant true the header reads "Dominant Stratum" and the hint reads "F6 - Pin
        /// Location".
        /// </summary>
        private void SetF6Value(bool isDominant)
        {
            _lblPinLocation.Text = isDominant ? "Dominant Stratum" : "Pin Location";
            _lblF6Toggle.Text = "F6 - " + (!isDominant ? "Dominant Stratum" : "Pin Location");
            // SiteFeature must be reassigned before SetBindings, because SetBindings binds to
            // SiteFeature.
            SiteFeature = isDominant ? SiteFeatureDominantStratum : SiteFeaturePinLocation;
            SetBindings();
        }

        /// <summary>
        /// Retrieve the metadata for this form.
        /// </summary>
        protected override void SetMetadata()
        {
            // The base call runs first, before _Metadata is read below.
            base.SetMetadata();

            // _Metadata must be a FormSiteFeatureMetadata here, or this cast throws
            // InvalidCastException.
            FormSiteFeatureMetadata m = (FormSiteFeatureMetadata)_Metadata;

            // Input labels take the same metadata entry as their control, so a label and its field
            // share one description. Heading-only labels use their own entries.
            _lblPinLocation.SetMetadata(m.LblPinLocation);
            _lblSlopePercent.SetMetadata(m.TbSlopePercent);
            _tbSlopePercent.SetMetadata(m.TbSlopePercent);
            _lblAspectBearing.SetMetadata(m.TbAspectBearing);
            _tbAspectBearing.SetMetadata(m.TbAspectBearing);
            _lblElevation.SetMetadata(m.TbElevation);
            _tbElevation.SetMetadata(m.TbElevation);
            _lblSurfaceShape.SetMetadata(m.CbSurfaceShape);
            _cbSurfaceShape.SetMetadata(m.CbSurfaceShape);
            _lblSitePositionMeso.SetMetadata(m.CbSitePositionMeso);
            _cbSitePositionMeso.SetMetadata(m.CbSitePositionMeso);
            _lblRockSubstrates.SetMetadata(m.LblRockSubstrates);
            _lblPercentCover.SetMetadata(m.LblPercentCover);
            _lblRockFragmentSubstratePercent.SetMetadata(m.TbRockFragmentSubstratePercent);
            _tbRockFragmentSubstratePercent.SetMetadata(m.TbRockFragmentSubstratePercent);
            _lblFloodHazard.SetMetadata(m.CbFloodHazard);
            _cbFloodHazard.SetMetadata(m.CbFloodHazard);
            _lblMicrotopography.SetMetadata(m.CbMicrotopography);
            _cbMicrotopography.SetMetadata(m.CbMicrotopography);
            _lblBedrockSubstratePercent.SetMetadata(m.TbBedrockSubstratePercent);
            _tbBedrockSubstratePercent.SetMetadata(m.TbBedrockSubstratePercent);
            _lblOpenWater.SetMetadata(m.LblOpenWater);
            // This second cover label reuses the entry given to the rock-substrate cover label, so
            // both headings read the same.
            _lblPercentCover2.SetMetadata(m.LblPercentCover);
            _tbFlowingWaterPercent.SetMetadata(m.TbFlowingWaterPercent);
            _lblFlowingWaterPercent.SetMetadata(m.TbFlowingWaterPercent);
            _tbStandingWaterPercent.SetMetadata(m.TbStandingWaterPercent);
            _lblStandingWaterPercent.SetMetadata(m.TbStandingWaterPercent);
            _lblSlopeFailure.SetMetadata(m.LblSlopeFailure);
            _lblHasSlopeFailureOnIntegratedPlot.SetMetadata(m.BtnHasSlopeFailureOnIntegratedPlot);
            _btnHasSlopeFailureOnIntegratedPlot.SetMetadata(m.BtnHasSlopeFailureOnIntegratedPlot);
            _lblHasSlopeFailureBetweenPlots.SetMetadata(m.BtnHasSlopeFailureBetweenPlots);
            _btnHasSlopeFailureBetweenPlots.SetMetadata(m.BtnHasSlopeFailureBetweenPlots);
            _lblGullies.SetMetadata(m.LblGullies);
            _lblHasGulliesOnIntegratedPlot.SetMetadata(m.BtnHasGulliesOnIntegratedPlot);
            _btnHasGulliesOnIntegratedPlot.SetMetadata(m.BtnHasGulliesOnIntegratedPlot);
            _lblHasBetweenPlotGullies.SetMetadata(m.BtnHasBetweenPlotGullies);
            _btnHasBetweenPlotGullies.SetMetadata(m.BtnHasBetweenPlotGullies);
            _lblF6Toggle.SetMetadata(m.LblF6Toggle);
            _lblComments.SetMetadata(m.TbComments);
            _tbComments.SetMetadata(m.TbComments);

            // Applied last, after all the input and heading labels.
            _lblToggleStatus.SetMetadata(m.LblToggleStatus);
        }

        /// <summary>
        /// The single comment source pairs the previous visit's plot measurement with the current
        /// visit's plot measurement. The form's visit sequence tells it which one is active.
        /// </summary>
        private void SetupComments()
        {
            // Clearing first means repeated calls leave exactly one comment source.
            CommentSources.Clear();
            // The previous-visit measurement is passed before the current one. The last argument
            // tells the source which of the two this form is editing.
            CommentSources.Add(new CommentSource("Plot Measurement", "Plot Measurement",
                _Global.PlotMeasurement(PlotMeasurementType.SFA, SiteVisitSequence.Previous),
                _Global.PlotMeasurement(PlotMeasurementType.SFA, SiteVisitSequence.Current),
                string.Empty, 0,
                SiteVisitSequence));

        }

        #region Private Methods

        private void _cbSurfaceShape_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit Dispose (disposing true), not on
            // the finalizer path.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base form's cleanup runs on both paths.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control, sets its placement and properties, and adds it to the form while
        /// layout is suspended. Layout resumes once all controls are in place. TabIndex values 0 to
        /// 15 fix the keyboard order: slope, aspect, elevation, the four combo boxes, the two rock
        /// percents, flowing then standing water, the four flag buttons, and comments. Texts such
        /// as "-" and "Previous" are initial values that binding and SetF6Value replace when the
        /// form loads.
        /// </summary>
        private void InitializeComponent()
        {
            this._lblSurfaceShape = new MetadataLabel();
            this._lblPinLocation = new MetadataLabel();
            this._cbSurfaceShape = new CodeComboBox();
            this._cbFloodHazard = new CodeComboBox();
            this._cbSitePositionMeso = new CodeComboBox();
            this._cbMicrotopography = new CodeComboBox();
            this._tbComments = new MetadataTextBox();
            this._lblHasSlopeFailureOnIntegratedPlot = new MetadataLabel();
            this._lblToolTip = new ToolTipLabel();
            this._lblToggleStatus = new MetadataLabel();
            this._lblFloodHazard = new MetadataLabel();
            this._lblSitePositionMeso = new MetadataLabel();
            this._lblMicrotopography = new MetadataLabel();
            this._btnHasSlopeFailureOnIntegratedPlot = new CodeButton();
            this._lblHasGulliesOnIntegratedPlot = new MetadataLabel();
            this._lblHasSlopeFailureBetweenPlots = new MetadataLabel();
            this._lblHasBetweenPlotGullies = new MetadataLabel();
            this._btnHasGulliesOnIntegratedPlot = new CodeButton();
            this._btnHasSlopeFailureBetweenPlots = new CodeButton();
            this._btnHasBetweenPlotGullies = new CodeButton();
            this._lblSlopeFailure = new MetadataLabel();
            this._lblRockSubstrates = new MetadataLabel();
            this._tbSlopePercent = new MetadataTextBox();
            this._tbAspectBearing = new MetadataTextBox();
            this._tbElevation = new MetadataTextBox();
            this._tbRockFragmentSubstratePercent = new MetadataTextBox();
            this._tbBedrockSubstratePercent = new MetadataTextBox();
            this._lblSlopePercent = new MetadataLabel();
            this._lblAspectBearing = new MetadataLabel();
            this._lblElevation = new MetadataLabel();
            this._lblRockFragmentSubstratePercent = new MetadataLabel();
            this._horizontalLine2 = new Label();
            this.label1 = new Label();
            this._lblBedrockSubstratePercent = new MetadataLabel();
            this._lblPercentCover = new MetadataLabel();
            this._lblStandingWaterPercent = new MetadataLabel();
            this._lblFlowingWaterPercent = new MetadataLabel();
            this._tbStandingWaterPercent = new MetadataTextBox();
            this._tbFlowingWaterPercent = new MetadataTextBox();
            this._lblOpenWater = new MetadataLabel();
            this._lblPercentCover2 = new MetadataLabel();
            this._lblF6Toggle = new MetadataLabel();
            this._lblGullies = new MetadataLabel();
            this._lblComments = new MetadataLabel();
            this.SuspendLayout();
            // 
            // _lblSurfaceShape
            // 
            this._lblSurfaceShape.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            this._lblSurfaceShape.Location = new Point(14, 110);
            this._lblSurfaceShape.Name = "_lblSurfaceShape";
            this._lblSurfaceShape.Size = new Size(140, 27);
            this._lblSurfaceShape.Tag = "_lblSurfaceShape";
            this._lblSurfaceShape.Text = "Surface Shape:";
            this._lblSurfaceShape.TextAlign = ContentAlignment.TopCenter;
            // 
            // _lblPinLocation
            // 
            this._lblPinLocation.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this._lblPinLocation.Location = new Point(48, 44);
            this._lblPinLocation.Name = "_lblPinLocation";
            this._lblPinLocation.Size = new Size(207, 29);
            this._lblPinLocation.Text = "Previous";
            this._lblPinLocation.TextAlign = ContentAlignment.TopCenter;
            // 
            // _cbSurfaceShape
            // 
            this._cbSurfaceShape.AllowFocus = true;
            this._cbSurfaceShape.Codes = null;
            this._cbSurfaceShape.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this._cbSurfaceShape.HotKeyMap = null;
            this._cbSurfaceShape.IsBound = false;
            this._cbSurfaceShape.Location = new Point(14, 138);
            this._cbSurfaceShape.Name = "_cbSurfaceShape";
            this._cbSurfaceShape.Size = new Size(140, 38);
            this._cbSurfaceShape.TabIndex = 3;
            this._cbSurfaceShape.Tag = "_cbSurfaceShape";
            this._cbSurfaceShape.SelectedIndexChanged += new EventHandler(this._cbSurfaceShape_SelectedIndexChanged);
            // 
            // _cbFloodHazard
            // 
            this._cbFloodHazard.AllowFocus = true;
            this._cbFloodHazard.Codes = null;
            this._cbFloodHazard.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this._cbFloodHazard.HotKeyMap = null;
            this._cbFloodHazard.IsBound = false;
            this._cbFloodHazard.Location = new Point(14, 209);
            this._cbFloodHazard.Name = "_cbFloodHazard";
            this._cbFloodHazard.Size = new Size(140, 38);
            this._cbFloodHazard.TabIndex = 5;
            this._cbFloodHazard.Tag = "_cbFloodHazard";
            // 
            // _cbSitePositionMeso
            // 
            this._cbSitePositionMeso.AllowFocus = true;
            this._cbSitePositionMeso.Codes = null;
            this._cbSitePositionMeso.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this._cbSitePositionMeso.HotKeyMap = null;
            this._cbSitePositionMeso.IsBound = false;
            this._cbSitePositionMeso.Location = new Point(160, 138);
            this._cbSitePositionMeso.Name = "_cbSitePositionMeso";
            this._cbSitePositionMeso.Size = new Size(140, 38);
            this._cbSitePositionMeso.TabIndex = 4;
            this._cbSitePositionMeso.Tag = "_cbSitePositionMeso";
            // 
            // _cbMicrotopography
            // 
            this._cbMicrotopography.AllowFocus = true;
            this._cbMicrotopography.Codes = null;
            this._cbMicrotopography.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this._cbMicrotopography.HotKeyMap = null;
            this._cbMicrotopography.IsBound = false;
            this._cbMicrotopography.Location = new Point(160, 209);
            this._cbMicrotopography.Name = "_cbMicrotopography";
            this._cbMicrotopography.Size = new Size(140, 38);
            this._cbMicrotopography.TabIndex = 6;
            this._cbMicrotopography.Tag = "_cbMicrotopography";
            // 
            // _tbComments
            // 
            this._tbComments.AllowFocus = true;
            this._tbComments.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            this._tbComments.Location = new Point(1, 429);
            this._tbComments.Multiline = true;
            this._tbComments.Name = "_tbComments";
            this._tbComments.ScrollBars = ScrollBars.Vertical;
            this._tbComments.Size = new Size(638, 27);
            this._tbComments.TabIndex = 15;
            // 
            // _lblHasSlopeFailureOnIntegratedPlot
            // 
            this._lblHasSlopeFailureOnIntegratedPlot.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            this._lblHasSlopeFailureOnIntegratedPlot.Location = new Point(231, 289);
            this._lblHasSlopeFailureOnIntegratedPlot.Name = "_lblHasSlopeFailureOnIntegratedPlot";
            this._lblHasSlopeFailureOnIntegratedPlot.Size = new Size(131, 46);
            this._lblHasSlopeFailureOnIntegratedPlot.Tag = "_lblHasSlopeFailureOnIntegratedPlot";
            this._lblHasSlopeFailureOnIntegratedPlot.Text = "Within Integrated Plot:";
            this._lblHasSlopeFailureOnIntegratedPlot.TextAlign = ContentAlignment.TopRight;
            // 
            // _lblToolTip
            // 
            this._lblToolTip.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this._lblToolTip.BackColor = Color.Black;
            this._lblToolTip.ForeColor = Color.White;
            this._lblToolTip.Location = new Point(0, 0);
            this._lblToolTip.Name = "_lblToolTip";
            this._lblToolTip.Size = new Size(640, 29);
            this._lblToolTip.Text = "This is the toolTip";
            this._lblToolTip.TextAlign = ContentAlignment.TopCenter;
            // 
            // _lblToggleStatus
            // 
            this._lblToggleStatus.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            this._lblToggleStatus.Location = new Point(1, 458);
            this._lblToggleStatus.Name = "_lblToggleStatus";
            this._lblToggleStatus.Size = new Size(638, 23);
            this._lblToggleStatus.Text = "F10-Toggle Status";
            this._lblToggleStatus.TextAlign = ContentAlignment.TopCenter;
            // 
            // _lblFloodHazard
            // 
            this._lblFloodHazard.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            this._lblFloodHazard.Location = new Point(14, 181);
            this._lblFloodHazard.Name = "_lblFloodHazard";
            this._lblFloodHazard.Size = new Size(140, 27);
            this._lblFloodHazard.Tag = "_lblFloodHazard";
            this._lblFloodHazard.Text = "Flood Hazard:";
            this._lblFloodHazard.TextAlign = ContentAlignment.TopCenter;
            // 
            // _lblSitePositionMeso
            // 
            this._lblSitePositionMeso.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            this._lblSitePositionMeso.Location = new Point(160, 110);
            this._lblSitePositionMeso.Name = "_lblSitePositionMeso";
            this._lblSitePositionMeso.Size = new Size(140, 27);
            this._lblSitePositionMeso.Tag = "_lblSitePositionMeso";
            this._lblSitePositionMeso.Text = "Meso Slope:";
            this._lblSitePositionMeso.TextAlign = ContentAlignment.TopCenter;
            // 
            // _lblMicrotopography
            // 
            this._lblMicrotopography.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            this._lblMicrotopography.Location = new Point(160, 181);
            this._lblMicrotopography.Name = "_lblMicrotopography";
            this._lblMicrotopography.Size = new Size(140, 27);
            this._lblMicrotopography.Tag = "_lblMicrotopography";
            this._lblMicrotopography.Text = "Microtopography:";
            this._lblMicrotopography.TextAlign = ContentAlignment.TopCenter;
            // 
            // _btnHasSlopeFailureOnIntegratedPlot
            // 
            this._btnHasSlopeFailureOnIntegratedPlot.AllowFocus = true;
            this._btnHasSlopeFailureOnIntegratedPlot.Codes = null;
            this._btnHasSlopeFailureOnIntegratedPlot.HotKeyMap = null;
            this._btnHasSlopeFailureOnIntegratedPlot.Location = new Point(368, 293);
            this._btnHasSlopeFailureOnIntegratedPlot.Name = "_btnHasSlopeFailureOnIntegratedPlot";
            this._btnHasSlopeFailureOnIntegratedPlot.Size = new Size(40, 40);
            this._btnHasSlopeFailureOnIntegratedPlot.TabIndex = 11;
            this._btnHasSlopeFailureOnIntegratedPlot.Tag = "_btnHasSlopeFailureOnIntegratedPlot";
            this._btnHasSlopeFailureOnIntegratedPlot.Text = "-";
            // 
            // _lblHasGulliesOnIntegratedPlot
            // 
            this._lblHasGulliesOnIntegratedPlot.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            this._lblHasGulliesOnIntegratedPlot.Location = new Point(423, 289);
            this._lblHasGulliesOnIntegratedPlot.Name = "_lblHasGulliesOnIntegratedPlot";
            this._lblHasGulliesOnIntegratedPlot.Size = new Size(131, 46);
            this._lblHasGulliesOnIntegratedPlot.Tag = "_lblHasGulliesOnIntegratedPlot";
            this._lblHasGulliesOnIntegratedPlot.Text = "Within Main Plot:";
            this._lblHasGulliesOnIntegratedPlot.TextAlign = ContentAlignment.TopRight;
            // 
            // _lblHasSlopeFailureBetweenPlots
            // 
            this._lblHasSlopeFailureBetweenPlots.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            this._lblHasSlopeFailureBetweenPlots.Location = new Point(231, 342);
            this._lblHasSlopeFailureBetweenPlots.Name = "_lblHasSlopeFailureBetweenPlots";
            this._lblHasSlopeFailureBetweenPlots.Size = new Size(131, 43);
            this._lblHasSlopeFailureBetweenPlots.Tag = "_lblHasSlopeFailureBetweenPlots";
            this._lblHasSlopeFailureBetweenPlots.Text = "Between Plots:";
            this._lblHasSlopeFailureBetweenPlots.TextAlign = ContentAlignment.TopRight;
            // 
            // _lblHasBetweenPlotGullies
            // 
            this._lblHasBetweenPlotGullies.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            this._lblHasBetweenPlotGullies.Location = new Point(423, 342);
            this._lblHasBetweenPlotGullies.Name = "_lblHasBetweenPlotGullies";
            this._lblHasBetweenPlotGullies.Size = new Size(131, 45);
            this._lblHasBetweenPlotGullies.Tag = "_lblHasBetweenPlotGullies";
            this._lblHasBetweenPlotGullies.Text = "Between Plots:";
            this._lblHasBetweenPlotGullies.TextAlign = ContentAlignment.TopRight;
            // 
            // _btnHasGulliesOnIntegratedPlot
            // 
            this._btnHasGulliesOnIntegratedPlot.AllowFocus = true;
            this._btnHasGulliesOnIntegratedPlot.Codes = null;
            this._btnHasGulliesOnIntegratedPlot.HotKeyMap = null;
            this._btnHasGulliesOnIntegratedPlot.Location = new Point(560, 293);
            this._btnHasGulliesOnIntegratedPlot.Name = "_btnHasGulliesOnIntegratedPlot";
            this._btnHasGulliesOnIntegratedPlot.Size = new Size(40, 40);
            this._btnHasGulliesOnIntegratedPlot.TabIndex = 13;
            this._btnHasGulliesOnIntegratedPlot.Tag = "_btnHasGulliesOnIntegratedPlot";
            this._btnHasGulliesOnIntegratedPlot.Text = "-";
            // 
            // _btnHasSlopeFailureBetweenPlots
            // 
            this._btnHasSlopeFailureBetweenPlots.AllowFocus = true;
            this._btnHasSlopeFailureBetweenPlots.Codes = null;
            this._btnHasSlopeFailureBetweenPlots.HotKeyMap = null;
            this._btnHasSlopeFailureBetweenPlots.Location = new Point(368, 338);
            this._btnHasSlopeFailureBetweenPlots.Name = "_btnHasSlopeFailureBetweenPlots";
            this._btnHasSlopeFailureBetweenPlots.Size = new Size(40, 40);
            this._btnHasSlopeFailureBetweenPlots.TabIndex = 12;
            this._btnHasSlopeFailureBetweenPlots.Tag = "_btnHasSlopeFailureBetweenPlots";
            this._btnHasSlopeFailureBetweenPlots.Text = "-";
            // 
            // _btnHasBetweenPlotGullies
            // 
            this._btnHasBetweenPlotGullies.AllowFocus = true;
            this._btnHasBetweenPlotGullies.Codes = null;
            this._btnHasBetweenPlotGullies.HotKeyMap = null;
            this._btnHasBetweenPlotGullies.Location = new Point(560, 338);
            this._btnHasBetweenPlotGullies.Name = "_btnHasBetweenPlotGullies";
            this._btnHasBetweenPlotGullies.Size = new Size(40, 40);
            this._btnHasBetweenPlotGullies.TabIndex = 14;
            this._btnHasBetweenPlotGullies.Tag = "_btnHasBetweenPlotGullies";
            this._btnHasBetweenPlotGullies.Text = "-";
            // 
            // _lblSlopeFailure
            // 
            this._lblSlopeFailure.Font = new Font("Tahoma", 7F, FontStyle.Underline);
            this._lblSlopeFailure.Location = new Point(231, 255);
            this._lblSlopeFailure.Name = "_lblSlopeFailure";
            this._lblSlopeFailure.Size = new Size(177, 28);
            this._lblSlopeFailure.Tag = "_lblSlopeFailure";
            this._lblSlopeFailure.Text = "Slope Failure";
            this._lblSlopeFailure.TextAlign = ContentAlignment.TopCenter;
            // 
            // _lblRockSubstrates
            // 
            this._lblRockSubstrates.Font = new Font("Tahoma", 7F, FontStyle.Underline);
            this._lblRockSubstrates.Location = new Point(393, 107);
            this._lblRockSubstrates.Name = "_lblRockSubstrates";
            this._lblRockSubstrates.Size = new Size(195, 22);
            this._lblRockSubstrates.Tag = "_lblRockSubstrates";
            this._lblRockSubstrates.Text = "Rock Substrates";
            this._lblRockSubstrates.TextAlign = ContentAlignment.TopCenter;
            // 
            // _tbSlopePercent
            // 
            this._tbSlopePercent.AllowFocus = true;
            this._tbSlopePercent.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this._tbSlopePercent.Location = new Point(129, 72);
            this._tbSlopePercent.Name = "_tbSlopePercent";
            this._tbSlopePercent.Size = new Size(50, 38);
            this._tbSlopePercent.TabIndex = 0;
            this._tbSlopePercent.Tag = "_tbSlopePercent";
            this._tbSlopePercent.Text = "-";
            this._tbSlopePercent.WordWrap = false;
            // 
            // _tbAspectBearing
            // 
            this._tbAspectBearing.AllowFocus = true;
            this._tbAspectBearing.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this._tbAspectBearing.Location = new Point(320, 72);
            this._tbAspectBearing.Name = "_tbAspectBearing";
            this._tbAspectBearing.Size = new Size(50, 38);
            this._tbAspectBearing.TabIndex = 1;
            this._tbAspectBearing.Tag = "_tbAspectBearing";
            this._tbAspectBearing.Text = "-";
            this._tbAspectBearing.WordWrap = false;
            // 
            // _tbElevation
            // 
            this._tbElevation.AllowFocus = true;
            this._tbElevation.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this._tbElevation.Location = new Point(538, 72);
            this._tbElevation.Name = "_tbElevation";
            this._tbElevation.Size = new Size(50, 38);
            this._tbElevation.TabIndex = 2;
            this._tbElevation.Tag = "_tbElevation";
            this._tbElevation.Text = "-";
            this._tbElevation.WordWrap = false;
            // 
            // _tbRockFragmentSubstratePercent
            // 
            this._tbRockFragmentSubstratePercent.AllowFocus = true;
            this._tbRockFragmentSubstratePercent.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this._tbRockFragmentSubstratePercent.Location = new Point(538, 155);
            this._tbRockFragmentSubstratePercent.Name = "_tbRockFragmentSubstratePercent";
            this._tbRockFragmentSubstratePercent.Size = new Size(50, 38);
            this._tbRockFragmentSubstratePercent.TabIndex = 7;
            this._tbRockFragmentSubstratePercent.Tag = "_tbRockFragmentSubstratePercent";
            this._tbRockFragmentSubstratePercent.Text = "-";
            this._tbRockFragmentSubstratePercent.WordWrap = false;
            // 
            // _tbBedrockSubstratePercent
            // 
            this._tbBedrockSubstratePercent.AllowFocus = true;
            this._tbBedrockSubstratePercent.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this._tbBedrockSubstratePercent.Location = new Point(538, 185);
            this._tbBedrockSubstratePercent.Name = "_tbBedrockSubstratePercent";
            this._tbBedrockSubstratePercent.Size = new Size(50, 38);
            this._tbBedrockSubstratePercent.TabIndex = 8;
            this._tbBedrockSubstratePercent.Tag = "_tbBedrockSubstratePercent";
            this._tbBedrockSubstratePercent.Text = "-";
            this._tbBedrockSubstratePercent.WordWrap = false;
            // 
            // _lblSlopePercent
            // 
            this._lblSlopePercent.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            this._lblSlopePercent.Location = new Point(14, 76);
            this._lblSlopePercent.Name = "_lblSlopePercent";
            this._lblSlopePercent.Size = new Size(110, 28);
            this._lblSlopePercent.Tag = "_lblSlopePercent";
            this._lblSlopePercent.Text = "Slope %:";
            this._lblSlopePercent.TextAlign = ContentAlignment.TopCenter;
            // 
            // _lblAspectBearing
            // 
            this._lblAspectBearing.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            this._lblAspectBearing.Location = new Point(205, 76);
            this._lblAspectBearing.Name = "_lblAspectBearing";
            this._lblAspectBearing.Size = new Size(110, 28);
            this._lblAspectBearing.Tag = "_lblAspectBearing";
            this._lblAspectBearing.Text = "Aspect:";
            this._lblAspectBearing.TextAlign = ContentAlignment.TopCenter;
            // 
            // _lblElevation
            // 
            this._lblElevation.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            this._lblElevation.Location = new Point(393, 76);
            this._lblElevation.Name = "_lblElevation";
            this._lblElevation.Size = new Size(140, 28);
            this._lblElevation.Tag = "_lblElevation";
            this._lblElevation.Text = "Elevation (m):";
            this._lblElevation.TextAlign = ContentAlignment.TopCenter;
            // 
            // _lblRockFragmentSubstratePercent
            // 
            this._lblRockFragmentSubstratePercent.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            this._lblRockFragmentSubstratePercent.Location = new Point(393, 155);
            this._lblRockFragmentSubstratePercent.Name = "_lblRockFragmentSubstratePercent";
            this._lblRockFragmentSubstratePercent.Size = new Size(140, 28);
            this._lblRockFragmentSubstratePercent.Tag = "_lblRockFragmentSubstratePercent";
            this._lblRockFragmentSubstratePercent.Text = "Cobbles/Stones:";
            this._lblRockFragmentSubstratePercent.TextAlign = ContentAlignment.TopCenter;
            // 
            // _horizontalLine2
            // 
            this._horizontalLine2.Location = new Point(255, 33);
            this._horizontalLine2.Name = "_horizontalLine2";
            this._horizontalLine2.Size = new Size(379, 30);
            this._horizontalLine2.Text = "____________________________________________________________________________________";
            // 
            // label1
            // 
            this.label1.Location = new Point(11, 33);
            this.label1.Name = "label1";
            this.label1.Size = new Size(37, 30);
            this.label1.Text = "____________________________________________________________________________________";
            // 
            // _lblBedrockSubstratePercent
            // 
            this._lblBedrockSubstratePercent.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            this._lblBedrockSubstratePercent.Location = new Point(393, 185);
            this._lblBedrockSubstratePercent.Name = "_lblBedrockSubstratePercent";
            this._lblBedrockSubstratePercent.Size = new Size(140, 28);
            this._lblBedrockSubstratePercent.Tag = "_lblBedrockSubstratePercent";
            this._lblBedrockSubstratePercent.Text = "Bedrock:";
            this._lblBedrockSubstratePercent.TextAlign = ContentAlignment.TopRight;
            // 
            // _lblPercentCover
            // 
            this._lblPercentCover.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            this._lblPercentCover.Location = new Point(393, 130);
            this._lblPercentCover.Name = "_lblPercentCover";
            this._lblPercentCover.Size = new Size(195, 22);
            this._lblPercentCover.Tag = "_lblPercentCover";
            this._lblPercentCover.Text = "(% Cover)";
            this._lblPercentCover.TextAlign = ContentAlignment.TopCenter;
            // 
            // _lblStandingWaterPercent
            // 
            this._lblStandingWaterPercent.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            this._lblStandingWaterPercent.Location = new Point(14, 349);
            this._lblStandingWaterPercent.Name = "_lblStandingWaterPercent";
            this._lblStandingWaterPercent.Size = new Size(139, 28);
            this._lblStandingWaterPercent.Tag = "_lblStandingWaterPercent";
            this._lblStandingWaterPercent.Text = "Standing:";
            this._lblStandingWaterPercent.TextAlign = ContentAlignment.TopRight;
            // 
            // _lblFlowingWaterPercent
            // 
            this._lblFlowingWaterPercent.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            this._lblFlowingWaterPercent.Location = new Point(14, 315);
            this._lblFlowingWaterPercent.Name = "_lblFlowingWaterPercent";
            this._lblFlowingWaterPercent.Size = new Size(139, 28);
            this._lblFlowingWaterPercent.Tag = "_lblFlowingWaterPercent";
            this._lblFlowingWaterPercent.Text = "Flowing:";
            this._lblFlowingWaterPercent.TextAlign = ContentAlignment.TopRight;
            // 
            // _tbStandingWaterPercent
            // 
            this._tbStandingWaterPercent.AllowFocus = true;
            this._tbStandingWaterPercent.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this._tbStandingWaterPercent.Location = new Point(156, 349);
            this._tbStandingWaterPercent.Name = "_tbStandingWaterPercent";
            this._tbStandingWaterPercent.Size = new Size(50, 38);
            this._tbStandingWaterPercent.TabIndex = 10;
            this._tbStandingWaterPercent.Tag = "_tbStandingWaterPercent";
            this._tbStandingWaterPercent.Text = "-";
            this._tbStandingWaterPercent.WordWrap = false;
            // 
            // _tbFlowingWaterPercent
            // 
            this._tbFlowingWaterPercent.AllowFocus = true;
            this._tbFlowingWaterPercent.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            this._tbFlowingWaterPercent.Location = new Point(156, 315);
            this._tbFlowingWaterPercent.Name = "_tbFlowingWaterPercent";
            this._tbFlowingWaterPercent.Size = new Size(50, 38);
            this._tbFlowingWaterPercent.TabIndex = 9;
            this._tbFlowingWaterPercent.Tag = "_tbFlowingWaterPercent";
            this._tbFlowingWaterPercent.Text = "-";
            this._tbFlowingWaterPercent.WordWrap = false;
            // 
            // _lblOpenWater
            // 
            this._lblOpenWater.Font = new Font("Tahoma", 7F, FontStyle.Underline);
            this._lblOpenWater.Location = new Point(14, 251);
            this._lblOpenWater.Name = "_lblOpenWater";
            this._lblOpenWater.Size = new Size(192, 28);
            this._lblOpenWater.Tag = "_lblOpenWater";
            this._lblOpenWater.Text = "Open Water";
            this._lblOpenWater.TextAlign = ContentAlignment.TopCenter;
            // 
            // _lblPercentCover2
            // 
            this._lblPercentCover2.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            this._lblPercentCover2.Location = new Point(14, 283);
            this._lblPercentCover2.Name = "_lblPercentCover2";
            this._lblPercentCover2.Size = new Size(192, 28);
            this._lblPercentCover2.Tag = "_lblPercentCover2";
            this._lblPercentCover2.Text = "(% Cover)";
            this._lblPercentCover2.TextAlign = ContentAlignment.TopCenter;
            // 
            // _lblF6Toggle
            // 
            this._lblF6Toggle.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            this._lblF6Toggle.Location = new Point(1, 385);
            this._lblF6Toggle.Name = "_lblF6Toggle";
            this._lblF6Toggle.Size = new Size(638, 19);
            this._lblF6Toggle.Tag = "_lblF5Toggle";
            this._lblF6Toggle.Text = "F6 - Dominant Stratum";
            this._lblF6Toggle.TextAlign = ContentAlignment.TopCenter;
            // 
            // _lblGullies
            // 
            this._lblGullies.Font = new Font("Tahoma", 7F, FontStyle.Underline);
            this._lblGullies.Location = new Point(423, 255);
            this._lblGullies.Name = "_lblGullies";
            this._lblGullies.Size = new Size(177, 28);
            this._lblGullies.Tag = "_lblGullies";
            this._lblGullies.Text = "Gullies";
            this._lblGullies.TextAlign = ContentAlignment.TopCenter;
            // 
            // _lblComments
            // 
            this._lblComments.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            this._lblComments.Location = new Point(1, 409);
            this._lblComments.Name = "_lblComments";
            this._lblComments.Size = new Size(177, 19);
            this._lblComments.Text = "Comments:";
            // 
            // FormSiteFeature
            // 
            this.AutoScaleDimensions = new SizeF(192F, 192F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(640, 480);
            this.Controls.Add(this._lblComments);
            this.Controls.Add(this._lblGullies);
            this.Controls.Add(this._lblF6Toggle);
            this.Controls.Add(this._lblPercentCover2);
            this.Controls.Add(this._lblOpenWater);
            this.Controls.Add(this._lblStandingWaterPercent);
            this.Controls.Add(this._lblFlowingWaterPercent);
            this.Controls.Add(this._tbStandingWaterPercent);
            this.Controls.Add(this._tbFlowingWaterPercent);
            this.Controls.Add(this._lblPercentCover);
            this.Controls.Add(this._lblBedrockSubstratePercent);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._lblRockFragmentSubstratePercent);
            this.Controls.Add(this._lblElevation);
            this.Controls.Add(this._lblAspectBearing);
            this.Controls.Add(this._lblSlopePercent);
            this.Controls.Add(this._tbBedrockSubstratePercent);
            this.Controls.Add(this._tbRockFragmentSubstratePercent);
            this.Controls.Add(this._tbElevation);
            this.Controls.Add(this._tbAspectBearing);
            this.Controls.Add(this._tbSlopePercent);
            this.Controls.Add(this._lblRockSubstrates);
            this.Controls.Add(this._lblSlopeFailure);
            this.Controls.Add(this._btnHasBetweenPlotGullies);
            this.Controls.Add(this._btnHasSlopeFailureBetweenPlots);
            this.Controls.Add(this._btnHasGulliesOnIntegratedPlot);
            this.Controls.Add(this._lblHasBetweenPlotGullies);
            this.Controls.Add(this._lblHasSlopeFailureBetweenPlots);
            this.Controls.Add(this._lblHasGulliesOnIntegratedPlot);
            this.Controls.Add(this._btnHasSlopeFailureOnIntegratedPlot);
            this.Controls.Add(this._lblMicrotopography);
            this.Controls.Add(this._lblSitePositionMeso);
            this.Controls.Add(this._lblFloodHazard);
            this.Controls.Add(this._lblToggleStatus);
            this.Controls.Add(this._lblToolTip);
            this.Controls.Add(this._lblHasSlopeFailureOnIntegratedPlot);
            this.Controls.Add(this._tbComments);
            this.Controls.Add(this._cbMicrotopography);
            this.Controls.Add(this._cbSitePositionMeso);
            this.Controls.Add(this._cbFloodHazard);
            this.Controls.Add(this._lblPinLocation);
            this.Controls.Add(this._cbSurfaceShape);
            this.Controls.Add(this._lblSurfaceShape);
            this.Controls.Add(this._horizontalLine2);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MinimizeBox = false;
            this.Name = "FormSiteFeature";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
