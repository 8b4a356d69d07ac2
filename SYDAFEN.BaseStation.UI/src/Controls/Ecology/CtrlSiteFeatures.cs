/*
 * Edits the site feature assessment data for one plot measurement of type SFA and switches between
 * two records in that measurement's collection, keyed by the location codes "P" and "D". On load,
 * the control sets up its comment sources. It then picks the starting record by comparing the
 * requested instance id with the "D" record's id, and binds every input to a new BindingSource
 * over that record. F6 repeats the binding for the other record, and the heading and hint labels
 * follow each switch. Both records are looked up or created as placeholders on first read, so
 * showing the view, toggling or listing instance ids can add records to the plot measurement.
 * Metadata from the view provider styles each label with the same entry as the input it captions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using SYDAFEN.BaseStation.UI.Controls.Core;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.UI.Buttons;
using SYDAFEN.Common.UI.ComboBoxes;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.Forms.Comments;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.UI.Labels;

namespace SYDAFEN.BaseStation.UI.Controls.Ecology
{
    /// <summary>
    /// Built on ToggleControl. Both service constructors pass everything straight to the base, and
    /// the F6, load, metadata and dispose behaviour here comes from overriding its hooks.
    /// </summary>
    public class CtrlSiteFeatures : ToggleControl
    {
        #region const

        private const string _COMMENTS_LABEL = "Site Features Assessment";
        private const string _NO_DATA = "There is no Site Featrues Assessment record for this site visit PlotMeasurement";

        #endregion


        #region Fields

        /// <summary>
        /// False selects the "P" record and true selects the "D" record. OnLoad sets it from the
        /// requested instance id, and OnF6 flips it.
        /// </summary>
        private bool _showDominantStratum;
        /// <summary>
        /// Stays null until the PlotMeasurement property first reads it.
        /// </summary>
        private PlotMeasurement _plotMeasurement;

        #endregion

        /// <summary>
        /// Builds the child controls at once and passes no services to the base class.
        /// </summary>
        public CtrlSiteFeatures()
        { 
            InitializeComponent();
        }

        /// <summary>
        /// Gives the base a SiteVisitSequence and no instance id. The PlotMeasurement property uses
        /// this sequence to fetch the matching SFA measurement.
        /// </summary>
        public CtrlSiteFeatures(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global,
            IWaitCursor waitCursor, IToolTipChange toolTip, IValidator validator, ILookupCache lookupCache, IViewMetadataProvider viewMetadataProvider, IActiveView activeView, IUndo undo,
            IViewMappingProvider viewMappingProvider, SiteVisitSequence siteVisitSequence)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache, viewMetadataProvider, activeView, undo, viewMappingProvider, siteVisitSequence)
        { }
        /// <summary>
        /// Gives the base a requested instance id and type. OnLoad compares _InstanceId with the
        /// "D" record's id to choose which location opens first.
        /// </summary>
        public CtrlSiteFeatures(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global,
            IWaitCursor waitCursor, IToolTipChange toolTip, IValidator validator, ILookupCache lookupCache, IViewMetadataProvider viewMetadataProvider, IActiveView activeView, IUndo undo,
            IViewMappingProvider viewMappingProvider, Guid? instanceId, string instanceType)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache, viewMetadataProvider, activeView, undo, viewMappingProvider, instanceId, instanceType)
        { }


        #region Override Properites

        /// <summary>
        /// Always true, so comments are offered for this view. The sources they draw on are set up
        /// in SetupComments.
        /// </summary>
        public override bool CanShowComments { get { return true; } }
        public override string CommentsTitleText { get { return "Site Features Assessment Comments"; } }

        /// <summary>
        /// Reading this list touches both location getters, so it makes sure a "P" and a "D" record
        /// exist on the plot measurement before their ids are returned.
        /// </summary>
        public override IEnumerable<Guid> InstanceIds
        {
            get
            {
                // The order is fixed, with the pin location id first and the dominant stratum id
                // second. Once both records exist, every read returns the same two ids.
                return new List<Guid>()
                {
                    SiteFeaturePinLocation.Id,
                    SiteFeatureDominantStratum.Id
                };
            }
        }

        #endregion
        /// <summary>
        /// Cached on first access for the SiteVisitSequence this control was built with. Later
        /// changes to the global plot measurement are not seen by this control.
        /// </summary>
        protected PlotMeasurement PlotMeasurement
        {
            // A null result is not stored, because null ?? assigns again. Each read then asks
            // _Global again until it returns a measurement.
            get { return _plotMeasurement ?? (_plotMeasurement = _Global.PlotMeasurement(PlotMeasurementType.SFA, SiteVisitSequence)); }
        }

        protected Guid PlotMeasurementId
        {
            // Stamped as PlotMeasurementId on each placeholder record that the location getters
            // create.
            get { return PlotMeasurement.Id; }
        }

        /// <summary>
        /// Picks the record for whichever location the F6 toggle currently shows.
        /// </summary>
        private SiteFeatureAssessment SiteFeature
        {
            get { return _showDominantStratum ? SiteFeatureDominantStratum : SiteFeaturePinLocation; }
        }
        /// <summary>
        /// Returns the record with MeasurementLocation "D", creating and adding an IsPlaceHolder
        /// record on first access. Every read after that finds the same record, so at most one "D"
        /// record is added per plot measurement.
        /// </summary>
        protected SiteFeatureAssessment SiteFeatureDominantStratum
        {
            get
            {
                // FirstOrDefault takes the first match. If the collection already held two "D"
                // records, only the earlier one is ever shown or edited.
                var sf = PlotMeasurement.SiteFeatureAssessments.FirstOrDefault(x => x.MeasurementLocation == "D");
                if (sf == null)
                {
                    sf = CreateSiteFeature("D", PlotMeasurementId);
                    // The plot measurement is changed here even if the user never edits anything.
                    // The added record keeps the IsPlaceHolder flag that CreateSiteFeature set.
                    PlotMeasurement.SiteFeatureAssessments.Add(sf);
                }
                return sf;
            }
        }
        /// <summary>
        /// Same lookup-or-create rule as the dominant stratum, using location code "P".
        /// </summary>
        protected SiteFeatureAssessment SiteFeaturePinLocation
        {
            get
            {
                // The comparison is exact and case sensitive. A record stored as "p" would not
                // match, and a new "P" placeholder would be added beside it.
                var sf = PlotMeasurement.SiteFeatureAssessments.FirstOrDefault(x => x.MeasurementLocation == "P");
                if (sf == null)
                {
                    sf = CreateSiteFeature("P", PlotMeasurementId);
                    PlotMeasurement.SiteFeatureAssessments.Add(sf);
                }
                return sf;
            }
        }

        public override string View
        {
            get { return "Site Feature Assessment"; }
        }

        /// <summary>
        /// New records are placeholders: each of the four yes/no flags starts as "N" and soil
        /// features as not applicable. The caller must add the record to the plot measurement's
        /// collection itself.
        /// </summary>
        protected SiteFeatureAssessment CreateSiteFeature(string type, Guid pmId)
        {
            // Each call makes a fresh Guid, so two calls never yield the same record id. The type
            // string is copied into MeasurementLocation without any check.
            var sf = new SiteFeatureAssessment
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

        /// <summary>
        /// Builds the child controls before base initialization, which can then work with them.
        /// </summary>
        protected override void Initialize()
        {
            InitializeComponent();
            base.Initialize();
        }

        /// <summary>
        /// F6 flips between pin location and dominant stratum and rebinds every field to the other
        /// record. Returning true reports the key as handled.
        /// </summary>
        protected override bool OnF6()
        {
            // Example: starting on pin location (false), one press sets true and binds the "D"
            // record. A second press sets false and binds "P" again.
            _showDominantStratum = !_showDominantStratum;
            SetF6Value(_showDominantStratum);
            return true;
        }
        /// <summary>
        /// Comments are set up before the F6 state is read. SetF6Value then binds the fields, so
        /// the controls show data from the first load onward.
        /// </summary>
        protected override void OnLoad(object sender, EventArgs e)
        {
            // Base loading runs first, before this control reads or creates any site feature
            // record.
            base.OnLoad(sender, e);

            SetupComments();


            // Reading SiteFeatureDominantStratum creates and adds a "D" placeholder when none
            // exists, so this check can add a record even when no instance id was given. The
            // dominant view opens only when the requested id matches that record; any other id, or
            // none, opens the pin location.
            _showDominantStratum = _InstanceId.HasValue && _InstanceId == SiteFeatureDominantStratum.Id;

            SetF6Value(_showDominantStratum);

            var quickButtonHint = string.Empty;
            // The F10 hint appears only when no particular instance was requested and the current
            // visit is not an establishment visit. It names the visit that F10 would switch to, so
            // it reads "Current" while the previous visit is shown.
            if (!_InstanceId.HasValue && !_Global.IsCurrentSiteVisitEstablishment)
            {
                // Example: when this control was built for SiteVisitSequence.Previous, the label
                // reads "F10-Toggle : Current"; for Current it reads "F10-Toggle : Previous".
                quickButtonHint = "F10-Toggle : " + (SiteVisitSequence != SiteVisitSequence.Current ? "Current" : "Previous");
            }
            // The label is assigned even when the hint is empty, which replaces the designer text
            // "F10 - Toggle Label" with nothing.
            _lblToggleStatus.Text = quickButtonHint;
        }

        /// <summary>
        /// Each control is bound to the given source, and the same source serves both locations. A
        /// field added to the layout must be bound here too, or it keeps showing the record that
        /// was bound before.
        /// </summary>
        public void SetBindings(BindingSource bs)
        {
            _tbSlopePercent.Bind(bs);
            _tbAspectBearing.Bind(bs);
            _tbElevation.Bind(bs);
            _cbSurfaceShape.Bind(bs);
            _cbSitePositionMeso.Bind(bs);
            _cbFloodHazard.Bind(bs);
            _cbMicrotopography.Bind(bs);
            _tbFlowingWaterPercent.Bind(bs);
            _tbStandingWaterPercent.Bind(bs);
            _tbRockFragmentSubstratePercent.Bind(bs);
            _tbBedrockSubstratePercent.Bind(bs);
            _tbFlowingWaterPercent.Bind(bs);
            _tbStandingWaterPercent.Bind(bs);
            // The four yes/no buttons bind to the same source as the text boxes. On a new
            // placeholder record their fields start at "N", as set in CreateSiteFeature.
            _btnHasSlopeFailureOnIntegratedPlot.Bind(bs);
            _btnHasSlopeFailureBetweenPlots.Bind(bs);
            _btnHasGulliesOnIntegratedPlot.Bind(bs);
            _btnHasBetweenPlotGullies.Bind(bs);
            _tbComments.Bind(bs);
        }

        /// <summary>
        /// Builds a new BindingSource over the selected record each time, so every edit goes
        /// straight to that record. The heading shows the location on screen, and the F6 hint names
        /// the one a key press would switch to.
        /// </summary>
        private void SetF6Value(bool isDominant)
        {
            // The heading and the hint always name opposite locations. With isDominant true, the
            // heading reads "Dominant Stratum" and the hint reads "F6 - Pin Location".
            _lblPinLocation.Text = isDominant ? "Dominant Stratum" : "Pin Location";
            _lblF6Toggle.Text = "F6 - " + (!isDominant ? "Dominant Stratum" : "Pin Location");
            // Reading the getter here creates that location's record if it is missing. Toggling to
            // a location that has never been shown therefore adds its placeholder to the plot
            // measurement.
            var bs = new BindingSource { DataSource = isDominant ? SiteFeatureDominantStratum : SiteFeaturePinLocation };
            SetBindings(bs);
        }


        /// <summary>
        /// The metadata is cast to SiteFeatureVmViewMetadata, so the metadata provider must give
        /// that type for this view or the cast throws. Each label takes the same metadata entry as
        /// the input it captions.
        /// </summary>
        protected override void SetMetadata()
        {
            // The base metadata handling runs before the child controls receive their own entries.
            base.SetMetadata();
            var metadata = (SiteFeatureVmViewMetadata)_Metadata;

            _lblPinLocation.SetMetadata(metadata.LblPinLocation);
            _lblSlopePercent.SetMetadata(metadata.TbSlopePercent);
            _tbSlopePercent.SetMetadata(metadata.TbSlopePercent);
            _lblAspectBearing.SetMetadata(metadata.TbAspectBearing);
            _tbAspectBearing.SetMetadata(metadata.TbAspectBearing);
            _lblElevation.SetMetadata(metadata.TbElevation);
            _tbElevation.SetMetadata(metadata.TbElevation);
            _lblSurfaceShape.SetMetadata(metadata.CbSurfaceShape);
            _cbSurfaceShape.SetMetadata(metadata.CbSurfaceShape);
            _lblSitePositionMeso.SetMetadata(metadata.CbSitePositionMeso);
            _cbSitePositionMeso.SetMetadata(metadata.CbSitePositionMeso);
            _lblRockSubstrates.SetMetadata(metadata.LblRockSubstrates);
            // This entry and the one passed to _lblPercentCover2 are the same LblPercentCover, so
            // one entry styles both "(% Cover)" captions, under rock substrates and under open
            // water.
            _lblPercentCover.SetMetadata(metadata.LblPercentCover);
            _lblRockFragmentSubstratePercent.SetMetadata(metadata.TbRockFragmentSubstratePercent);
            _tbRockFragmentSubstratePercent.SetMetadata(metadata.TbRockFragmentSubstratePercent);
            _lblFloodHazard.SetMetadata(metadata.CbFloodHazard);
            _cbFloodHazard.SetMetadata(metadata.CbFloodHazard);
            _lblMicrotopography.SetMetadata(metadata.CbMicrotopography);
            _cbMicrotopography.SetMetadata(metadata.CbMicrotopography);
            _lblBedrockSubstratePercent.SetMetadata(metadata.TbBedrockSubstratePercent);
            _tbBedrockSubstratePercent.SetMetadata(metadata.TbBedrockSubstratePercent);
            _lblOpenWater.SetMetadata(metadata.LblOpenWater);
            _lblPercentCover2.SetMetadata(metadata.LblPercentCover);
            _tbFlowingWaterPercent.SetMetadata(metadata.TbFlowingWaterPercent);
            _lblFlowingWaterPercent.SetMetadata(metadata.TbFlowingWaterPercent);
            _tbStandingWaterPercent.SetMetadata(metadata.TbStandingWaterPercent);
            _lblStandingWaterPercent.SetMetadata(metadata.TbStandingWaterPercent);
            // Group headings such as slope failure, gullies, open water and rock substrates have
            // their own Lbl entries rather than sharing an input's entry.
            _lblSlopeFailure.SetMetadata(metadata.LblSlopeFailure);
            _lblHasSlopeFailureOnIntegratedPlot.SetMetadata(metadata.BtnHasSlopeFailureOnIntegratedPlot);
            _btnHasSlopeFailureOnIntegratedPlot.SetMetadata(metadata.BtnHasSlopeFailureOnIntegratedPlot);
            _lblHasSlopeFailureBetweenPlots.SetMetadata(metadata.BtnHasSlopeFailureBetweenPlots);
            _btnHasSlopeFailureBetweenPlots.SetMetadata(metadata.BtnHasSlopeFailureBetweenPlots);
            _lblGullies.SetMetadata(metadata.LblGullies);
            _lblHasGulliesOnIntegratedPlot.SetMetadata(metadata.BtnHasGulliesOnIntegratedPlot);
            _btnHasGulliesOnIntegratedPlot.SetMetadata(metadata.BtnHasGulliesOnIntegratedPlot);
            _lblHasBetweenPlotGullies.SetMetadata(metadata.BtnHasBetweenPlotGullies);
            _btnHasBetweenPlotGullies.SetMetadata(metadata.BtnHasBetweenPlotGullies);
            // The F6 and toggle-status labels get metadata here, but their text is written
            // separately, in SetF6Value and OnLoad.
            _lblF6Toggle.SetMetadata(metadata.LblF6Toggle);
            _lblComments.SetMetadata(metadata.TbComments);
            _tbComments.SetMetadata(metadata.TbComments);
            _lblToggleStatus.SetMetadata(metadata.LblToggleStatus);
        }

        /// <summary>
        /// Clears earlier sources first, so reloading does not pile up duplicates. The current and
        /// previous integrated plot measurements are both passed, and the control's own sequence
        /// picks the one that applies.
        /// </summary>
        private void SetupComments()
        {
            CommentSources.Clear();

            // Both the current and the previous SFA measurements are fetched fresh from _Global on
            // each call, not taken from the cached PlotMeasurement. The control's own
            // SiteVisitSequence is passed last.
            CommentSources
                .Add(new CommentSource("Plot Measurement", "Plot Measurement", _Global.PlotMeasurement(PlotMeasurementType.SFA, SiteVisitSequence.Current), _Global.PlotMeasurement(PlotMeasurementType.SFA, SiteVisitSequence.Previous), string.Empty, 0, SiteVisitSequence));
        }

        /// <summary>
        /// components is never assigned in this class, so the null check keeps Dispose from
        /// throwing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            // The base disposal runs on every call, whether or not components exists.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the child controls, sets their positions, sizes and fonts, and adds them to the
        /// control while layout is suspended, so layout is computed once at the end. The inputs
        /// take TabIndex values from 0 for slope percent up to 16 for the comments box, and the
        /// labels carry higher indexes. Text given here to the heading, the F6 hint and the toggle
        /// status is only a starting value, replaced at run time.
        /// </summary>
        private void InitializeComponent()
        {
            this._lblF6Toggle = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblPercentCover2 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblComments = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbComments = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblOpenWater = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblRockSubstrates = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblPercentCover = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblBar2 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblHasBetweenPlotGullies = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblSlopePercent = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblAspectBearing = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblElevation = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblRockFragmentSubstratePercent = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblBedrockSubstratePercent = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblHasGulliesOnIntegratedPlot = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblSlopeFailure = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblGullies = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblMicrotopography = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblFloodHazard = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblSitePositionMeso = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblSurfaceShape = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblStandingWaterPercent = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._cbMicrotopography = new SYDAFEN.Common.UI.ComboBoxes.CodeComboBox();
            this._cbFloodHazard = new SYDAFEN.Common.UI.ComboBoxes.CodeComboBox();
            this._cbSitePositionMeso = new SYDAFEN.Common.UI.ComboBoxes.CodeComboBox();
            this._cbSurfaceShape = new SYDAFEN.Common.UI.ComboBoxes.CodeComboBox();
            this._lblToggleStatus = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbAspectBearing = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._tbElevation = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblHasSlopeFailureBetweenPlots = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbFlowingWaterPercent = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._tbSlopePercent = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._tbRockFragmentSubstratePercent = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblBar1 = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbStandingWaterPercent = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblHasSlopeFailureOnIntegratedPlot = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbBedrockSubstratePercent = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblFlowingWaterPercent = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblPinLocation = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._btnHasSlopeFailureBetweenPlots = new SYDAFEN.Common.UI.Buttons.CodeButton();
            this._btnHasGulliesOnIntegratedPlot = new SYDAFEN.Common.UI.Buttons.CodeButton();
            this._btnHasBetweenPlotGullies = new SYDAFEN.Common.UI.Buttons.CodeButton();
            this._btnHasSlopeFailureOnIntegratedPlot = new SYDAFEN.Common.UI.Buttons.CodeButton();
            this.SuspendLayout();
            //
            // _lblF6Toggle
            //
            this._lblF6Toggle.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this._lblF6Toggle.Location = new System.Drawing.Point(14, 369);
            this._lblF6Toggle.Name = "_lblF6Toggle";
            this._lblF6Toggle.Size = new System.Drawing.Size(585, 22);
            this._lblF6Toggle.TabIndex = 17;
            this._lblF6Toggle.Text = "F5 - Dominant Stratum";
            this._lblF6Toggle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // _lblPercentCover2
            //
            this._lblPercentCover2.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this._lblPercentCover2.Location = new System.Drawing.Point(55, 256);
            this._lblPercentCover2.Name = "_lblPercentCover2";
            this._lblPercentCover2.Size = new System.Drawing.Size(96, 18);
            this._lblPercentCover2.TabIndex = 98;
            this._lblPercentCover2.Tag = "_lblPercentCover2";
            this._lblPercentCover2.Text = "(% Cover)";
            this._lblPercentCover2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // _lblComments
            //
            this._lblComments.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this._lblComments.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._lblComments.Location = new System.Drawing.Point(16, 403);
            this._lblComments.Name = "_lblComments";
            this._lblComments.Size = new System.Drawing.Size(177, 21);
            this._lblComments.TabIndex = 96;
            this._lblComments.Text = "Comments:";
            this._lblComments.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // _tbComments
            //
            this._tbComments.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this._tbComments.Location = new System.Drawing.Point(12, 427);
            this._tbComments.Multiline = true;
            this._tbComments.Name = "_tbComments";
            this._tbComments.Size = new System.Drawing.Size(587, 48);
            this._tbComments.TabIndex = 16;
            this._tbComments.Tag = "Set Old Tree Live";
            //
            // _lblOpenWater
            // 
            this._lblOpenWater.Font = new System.Drawing.Font("Segoe UI Semilight", 9.75F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 0);
            this._lblOpenWater.Location = new System.Drawing.Point(13, 235);
            this._lblOpenWater.Name = "_lblOpenWater";
            this._lblOpenWater.Size = new System.Drawing.Size(180, 21);
            this._lblOpenWater.TabIndex = 94;
            this._lblOpenWater.Tag = "_lblOpenWater";
            this._lblOpenWater.Text = "Open Water";
            this._lblOpenWater.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // _lblRockSubstrates
            //
            this._lblRockSubstrates.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 0);
            this._lblRockSubstrates.Location = new System.Drawing.Point(408, 87);
            this._lblRockSubstrates.Name = "_lblRockSubstrates";
            this._lblRockSubstrates.Size = new System.Drawing.Size(110, 21);
            this._lblRockSubstrates.TabIndex = 93;
            this._lblRockSubstrates.Tag = "_lblRockSubstrates";
            this._lblRockSubstrates.Text = "Rock Substrates";
            this._lblRockSubstrates.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            //
            // _lblPercentCover
            // 
            this._lblPercentCover.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this._lblPercentCover.Location = new System.Drawing.Point(408, 107);
            this._lblPercentCover.Name = "_lblPercentCover";
            this._lblPercentCover.Size = new System.Drawing.Size(96, 18);
            this._lblPercentCover.TabIndex = 92;
            this._lblPercentCover.Tag = "_lblPercentCover";
            this._lblPercentCover.Text = "(% Cover)";
            this._lblPercentCover.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // _lblBar2
            //
            this._lblBar2.BackColor = System.Drawing.Color.Black;
            this._lblBar2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this._lblBar2.Location = new System.Drawing.Point(234, 25);
            this._lblBar2.Name = "_lblBar2";
            this._lblBar2.Size = new System.Drawing.Size(316, 2);
            this._lblBar2.TabIndex = 90;
            //
            // _lblHasBetweenPlotGullies
            //
            this._lblHasBetweenPlotGullies.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this._lblHasBetweenPlotGullies.Location = new System.Drawing.Point(390, 320);
            this._lblHasBetweenPlotGullies.Name = "_lblHasBetweenPlotGullies";
            this._lblHasBetweenPlotGullies.Size = new System.Drawing.Size(132, 29);
            this._lblHasBetweenPlotGullies.TabIndex = 84;
            this._lblHasBetweenPlotGullies.Tag = "_lblHasBetweenPlotGullies";
            this._lblHasBetweenPlotGullies.Text = "Between Plots:";
            this._lblHasBetweenPlotGullies.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // _lblSlopePercent
            //
            this._lblSlopePercent.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this._lblSlopePercent.Location = new System.Drawing.Point(9, 51);
            this._lblSlopePercent.Name = "_lblSlopePercent";
            this._lblSlopePercent.Size = new System.Drawing.Size(78, 17);
            this._lblSlopePercent.TabIndex = 81;
            this._lblSlopePercent.Tag = "_lblSlopePercent";
            this._lblSlopePercent.Text = "Slope %:";
            this._lblSlopePercent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // _lblAspectBearing
            //
            this._lblAspectBearing.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this._lblAspectBearing.Location = new System.Drawing.Point(192, 51);
            this._lblAspectBearing.Name = "_lblAspectBearing";
            this._lblAspectBearing.Size = new System.Drawing.Size(61, 17);
            this._lblAspectBearing.TabIndex = 80;
            this._lblAspectBearing.Tag = "_lblAspectBearing";
            this._lblAspectBearing.Text = "Aspect:";
            this._lblAspectBearing.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // _lblElevation
            //
            this._lblElevation.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this._lblElevation.Location = new System.Drawing.Point(326, 51);
            this._lblElevation.Name = "_lblElevation";
            this._lblElevation.Size = new System.Drawing.Size(98, 17);
            this._lblElevation.TabIndex = 79;
            this._lblElevation.Tag = "_lblElevation";
            this._lblElevation.Text = "Elevation (m):";
            this._lblElevation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // _lblRockFragmentSubstratePercent
            //
            this._lblRockFragmentSubstratePercent.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this._lblRockFragmentSubstratePercent.Location = new System.Drawing.Point(387, 138);
            this._lblRockFragmentSubstratePercent.Name = "_lblRockFragmentSubstratePercent";
            this._lblRockFragmentSubstratePercent.Size = new System.Drawing.Size(117, 21);
            this._lblRockFragmentSubstratePercent.TabIndex = 78;
            this._lblRockFragmentSubstratePercent.Tag = "_lblRockFragmentSubstratePercent";
            this._lblRockFragmentSubstratePercent.Text = "Cobbles/Stones:";
            this._lblRockFragmentSubstratePercent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // _lblBedrockSubstratePercent
            // 
            this._lblBedrockSubstratePercent.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this._lblBedrockSubstratePercent.Location = new System.Drawing.Point(384, 173);
            this._lblBedrockSubstratePercent.Name = "_lblBedrockSubstratePercent";
            this._lblBedrockSubstratePercent.Size = new System.Drawing.Size(120, 21);
            this._lblBedrockSubstratePercent.TabIndex = 77;
            this._lblBedrockSubstratePercent.Tag = "_lblBedrockSubstratePercent";
            this._lblBedrockSubstratePercent.Text = "Bedrock:";
            this._lblBedrockSubstratePercent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // _lblHasGulliesOnIntegratedPlot
            //
            this._lblHasGulliesOnIntegratedPlot.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this._lblHasGulliesOnIntegratedPlot.Location = new System.Drawing.Point(390, 275);
            this._lblHasGulliesOnIntegratedPlot.Name = "_lblHasGulliesOnIntegratedPlot";
            this._lblHasGulliesOnIntegratedPlot.Size = new System.Drawing.Size(132, 29);
            this._lblHasGulliesOnIntegratedPlot.TabIndex = 73;
            this._lblHasGulliesOnIntegratedPlot.Tag = "_lblHasGulliesOnIntegratedPlot";
            this._lblHasGulliesOnIntegratedPlot.Text = "Within Main Plot:";
            this._lblHasGulliesOnIntegratedPlot.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // _lblSlopeFailure
            // 
            this._lblSlopeFailure.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 0);
            this._lblSlopeFailure.Location = new System.Drawing.Point(223, 235);
            this._lblSlopeFailure.Name = "_lblSlopeFailure";
            this._lblSlopeFailure.Size = new System.Drawing.Size(134, 17);
            this._lblSlopeFailure.TabIndex = 70;
            this._lblSlopeFailure.Tag = "_lblSlopeFailure";
            this._lblSlopeFailure.Text = "Slope Failure";
            this._lblSlopeFailure.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // _lblGullies
            // 
            this._lblGullies.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 0);
            this._lblGullies.Location = new System.Drawing.Point(387, 237);
            this._lblGullies.Name = "_lblGullies";
            this._lblGullies.Size = new System.Drawing.Size(87, 17);
            this._lblGullies.TabIndex = 69;
            this._lblGullies.Tag = "_lblGullies";
            this._lblGullies.Text = "Gullies";
            this._lblGullies.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _lblMicrotopography
            // 
            this._lblMicrotopography.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this._lblMicrotopography.Location = new System.Drawing.Point(229, 155);
            this._lblMicrotopography.Name = "_lblMicrotopography";
            this._lblMicrotopography.Size = new System.Drawing.Size(149, 17);
            this._lblMicrotopography.TabIndex = 68;
            this._lblMicrotopography.Tag = "_lblMicrotopography";
            this._lblMicrotopography.Text = "Microtopography:";
            this._lblMicrotopography.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _lblFloodHazard
            // 
            this._lblFloodHazard.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this._lblFloodHazard.Location = new System.Drawing.Point(43, 155);
            this._lblFloodHazard.Name = "_lblFloodHazard";
            this._lblFloodHazard.Size = new System.Drawing.Size(150, 17);
            this._lblFloodHazard.TabIndex = 67;
            this._lblFloodHazard.Tag = "_lblFloodHazard";
            this._lblFloodHazard.Text = "Flood Hazard:";
            this._lblFloodHazard.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _lblSitePositionMeso
            // 
            this._lblSitePositionMeso.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this._lblSitePositionMeso.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._lblSitePositionMeso.Location = new System.Drawing.Point(228, 87);
            this._lblSitePositionMeso.Name = "_lblSitePositionMeso";
            this._lblSitePositionMeso.Size = new System.Drawing.Size(150, 17);
            this._lblSitePositionMeso.TabIndex = 66;
            this._lblSitePositionMeso.Tag = "_lblSitePositionMeso";
            this._lblSitePositionMeso.Text = "Meso Slope:";
            this._lblSitePositionMeso.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _lblSurfaceShape
            // 
            this._lblSurfaceShape.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this._lblSurfaceShape.Location = new System.Drawing.Point(43, 87);
            this._lblSurfaceShape.Name = "_lblSurfaceShape";
            this._lblSurfaceShape.Size = new System.Drawing.Size(150, 17);
            this._lblSurfaceShape.TabIndex = 65;
            this._lblSurfaceShape.Tag = "_lblSurfaceShape";
            this._lblSurfaceShape.Text = "Surface Shape:";
            this._lblSurfaceShape.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _lblStandingWaterPercent
            //
            this._lblStandingWaterPercent.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this._lblStandingWaterPercent.Location = new System.Drawing.Point(13, 319);
            this._lblStandingWaterPercent.Name = "_lblStandingWaterPercent";
            this._lblStandingWaterPercent.Size = new System.Drawing.Size(119, 17);
            this._lblStandingWaterPercent.TabIndex = 61;
            this._lblStandingWaterPercent.Text = "Standing:";
            this._lblStandingWaterPercent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _cbMicrotopography
            // 
            this._cbMicrotopography.DropDownWidth = 225;
            this._cbMicrotopography.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this._cbMicrotopography.ItemHeight = 15;
            this._cbMicrotopography.Location = new System.Drawing.Point(231, 175);
            this._cbMicrotopography.Name = "_cbMicrotopography";
            this._cbMicrotopography.Size = new System.Drawing.Size(147, 23);
            this._cbMicrotopography.TabIndex = 6;
            this._cbMicrotopography.Tag = "_cbMicrotopography";
            // 
            // _cbFloodHazard
            // 
            this._cbFloodHazard.DropDownWidth = 225;
            this._cbFloodHazard.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this._cbFloodHazard.ItemHeight = 15;
            this._cbFloodHazard.Location = new System.Drawing.Point(43, 175);
            this._cbFloodHazard.Name = "_cbFloodHazard";
            this._cbFloodHazard.Size = new System.Drawing.Size(150, 23);
            this._cbFloodHazard.TabIndex = 5;
            this._cbFloodHazard.Tag = "_cbFloodHazard";
            // 
            // _cbSitePositionMeso
            // 
            this._cbSitePositionMeso.DropDownWidth = 225;
            this._cbSitePositionMeso.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this._cbSitePositionMeso.ItemHeight = 15;
            this._cbSitePositionMeso.Location = new System.Drawing.Point(228, 108);
            this._cbSitePositionMeso.Name = "_cbSitePositionMeso";
            this._cbSitePositionMeso.Size = new System.Drawing.Size(150, 23);
            this._cbSitePositionMeso.TabIndex = 4;
            this._cbSitePositionMeso.Tag = "_cbSitePositionMeso";
            // 
            // _cbSurfaceShape
            // 
            this._cbSurfaceShape.DropDownWidth = 225;
            this._cbSurfaceShape.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this._cbSurfaceShape.ItemHeight = 15;
            this._cbSurfaceShape.Location = new System.Drawing.Point(43, 108);
            this._cbSurfaceShape.Name = "_cbSurfaceShape";
            this._cbSurfaceShape.Size = new System.Drawing.Size(150, 23);
            this._cbSurfaceShape.TabIndex = 3;
            this._cbSurfaceShape.Tag = "_cbSurfaceShape";
            // 
            // _lblToggleStatus
            //
            this._lblToggleStatus.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this._lblToggleStatus.Location = new System.Drawing.Point(11, 478);
            this._lblToggleStatus.Name = "_lblToggleStatus";
            this._lblToggleStatus.Size = new System.Drawing.Size(588, 20);
            this._lblToggleStatus.TabIndex = 18;
            this._lblToggleStatus.Text = "F10 - Toggle Label";
            this._lblToggleStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _tbAspectBearing
            //
            this._tbAspectBearing.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this._tbAspectBearing.Location = new System.Drawing.Point(259, 51);
            this._tbAspectBearing.Name = "_tbAspectBearing";
            this._tbAspectBearing.Size = new System.Drawing.Size(41, 23);
            this._tbAspectBearing.TabIndex = 1;
            this._tbAspectBearing.Tag = "_tbAspectBearing";
            // 
            // _tbElevation
            // 
            this._tbElevation.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this._tbElevation.Location = new System.Drawing.Point(437, 51);
            this._tbElevation.Name = "_tbElevation";
            this._tbElevation.Size = new System.Drawing.Size(49, 23);
            this._tbElevation.TabIndex = 2;
            this._tbElevation.Tag = "_tbElevation";
            // 
            // _lblHasSlopeFailureBetweenPlots
            // 
            this._lblHasSlopeFailureBetweenPlots.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this._lblHasSlopeFailureBetweenPlots.Location = new System.Drawing.Point(193, 323);
            this._lblHasSlopeFailureBetweenPlots.Name = "_lblHasSlopeFailureBetweenPlots";
            this._lblHasSlopeFailureBetweenPlots.Size = new System.Drawing.Size(136, 30);
            this._lblHasSlopeFailureBetweenPlots.TabIndex = 40;
            this._lblHasSlopeFailureBetweenPlots.Tag = "_lblHasSlopeFailureBetweenPlots";
            this._lblHasSlopeFailureBetweenPlots.Text = "Between Plots:";
            this._lblHasSlopeFailureBetweenPlots.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _tbFlowingWaterPercent
            // 
            this._tbFlowingWaterPercent.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this._tbFlowingWaterPercent.Location = new System.Drawing.Point(136, 290);
            this._tbFlowingWaterPercent.Name = "_tbFlowingWaterPercent";
            this._tbFlowingWaterPercent.Size = new System.Drawing.Size(41, 23);
            this._tbFlowingWaterPercent.TabIndex = 10;
            this._tbFlowingWaterPercent.Tag = "_tbFlowingWaterPercent";
            // 
            // _tbSlopePercent
            // 
            this._tbSlopePercent.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this._tbSlopePercent.Location = new System.Drawing.Point(99, 51);
            this._tbSlopePercent.Name = "_tbSlopePercent";
            this._tbSlopePercent.Size = new System.Drawing.Size(41, 23);
            this._tbSlopePercent.TabIndex = 0;
            this._tbSlopePercent.Tag = "_tbSlopePercent";
            // 
            // _tbRockFragmentSubstratePercent
            // 
            this._tbRockFragmentSubstratePercent.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this._tbRockFragmentSubstratePercent.Location = new System.Drawing.Point(510, 137);
            this._tbRockFragmentSubstratePercent.Name = "_tbRockFragmentSubstratePercent";
            this._tbRockFragmentSubstratePercent.Size = new System.Drawing.Size(41, 23);
            this._tbRockFragmentSubstratePercent.TabIndex = 7;
            this._tbRockFragmentSubstratePercent.Tag = "_tbRockFragmentSubstratePercent";
            // 
            // _lblBar1
            // 
            this._lblBar1.BackColor = System.Drawing.Color.Black;
            this._lblBar1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this._lblBar1.Location = new System.Drawing.Point(6, 25);
            this._lblBar1.Name = "_lblBar1";
            this._lblBar1.Size = new System.Drawing.Size(19, 2);
            this._lblBar1.TabIndex = 38;
            // 
            // _tbStandingWaterPercent
            // 
            this._tbStandingWaterPercent.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this._tbStandingWaterPercent.Location = new System.Drawing.Point(137, 318);
            this._tbStandingWaterPercent.Name = "_tbStandingWaterPercent";
            this._tbStandingWaterPercent.Size = new System.Drawing.Size(40, 23);
            this._tbStandingWaterPercent.TabIndex = 11;
            this._tbStandingWaterPercent.Tag = "_tbStandingWaterPercent";
            // 
            // _lblHasSlopeFailureOnIntegratedPlot
            // 
            this._lblHasSlopeFailureOnIntegratedPlot.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this._lblHasSlopeFailureOnIntegratedPlot.Location = new System.Drawing.Point(192, 274);
            this._lblHasSlopeFailureOnIntegratedPlot.Name = "_lblHasSlopeFailureOnIntegratedPlot";
            this._lblHasSlopeFailureOnIntegratedPlot.Size = new System.Drawing.Size(137, 49);
            this._lblHasSlopeFailureOnIntegratedPlot.TabIndex = 34;
            this._lblHasSlopeFailureOnIntegratedPlot.Tag = "_lblHasSlopeFailureOnIntegratedPlot";
            this._lblHasSlopeFailureOnIntegratedPlot.Text = "Within Integrated Plot:";
            this._lblHasSlopeFailureOnIntegratedPlot.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _tbBedrockSubstratePercent
            // 
            this._tbBedrockSubstratePercent.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this._tbBedrockSubstratePercent.Location = new System.Drawing.Point(510, 172);
            this._tbBedrockSubstratePercent.Name = "_tbBedrockSubstratePercent";
            this._tbBedrockSubstratePercent.Size = new System.Drawing.Size(41, 23);
            this._tbBedrockSubstratePercent.TabIndex = 8;
            this._tbBedrockSubstratePercent.Tag = "_tbBedrockSubstratePercent";
            // 
            // _lblFlowingWaterPercent
            // 
            this._lblFlowingWaterPercent.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this._lblFlowingWaterPercent.Location = new System.Drawing.Point(13, 289);
            this._lblFlowingWaterPercent.Name = "_lblFlowingWaterPercent";
            this._lblFlowingWaterPercent.Size = new System.Drawing.Size(117, 17);
            this._lblFlowingWaterPercent.TabIndex = 28;
            this._lblFlowingWaterPercent.Tag = "_lblFlowingWaterPercent";
            this._lblFlowingWaterPercent.Text = "Flowing:";
            this._lblFlowingWaterPercent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _lblPinLocation
            // 
            this._lblPinLocation.Font = new System.Drawing.Font("Segoe UI Semibold", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this._lblPinLocation.Location = new System.Drawing.Point(29, 7);
            this._lblPinLocation.Name = "_lblPinLocation";
            this._lblPinLocation.Size = new System.Drawing.Size(201, 25);
            this._lblPinLocation.TabIndex = 27;
            this._lblPinLocation.Text = "Pin Location";
            this._lblPinLocation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _btnHasSlopeFailureBetweenPlots
            // 
            this._btnHasSlopeFailureBetweenPlots.Codes = null;
            this._btnHasSlopeFailureBetweenPlots.HotKeyMap = null;
            this._btnHasSlopeFailureBetweenPlots.Location = new System.Drawing.Point(335, 324);
            this._btnHasSlopeFailureBetweenPlots.Name = "_btnHasSlopeFailureBetweenPlots";
            this._btnHasSlopeFailureBetweenPlots.Size = new System.Drawing.Size(41, 30);
            this._btnHasSlopeFailureBetweenPlots.TabIndex = 13;
            this._btnHasSlopeFailureBetweenPlots.Tag = "_btnHasSlopeFailureBetweenPlots";
            this._btnHasSlopeFailureBetweenPlots.Text = "-";
            this._btnHasSlopeFailureBetweenPlots.UseVisualStyleBackColor = true;
            // 
            // _btnHasGulliesOnIntegratedPlot
            // 
            this._btnHasGulliesOnIntegratedPlot.Codes = null;
            this._btnHasGulliesOnIntegratedPlot.HotKeyMap = null;
            this._btnHasGulliesOnIntegratedPlot.Location = new System.Drawing.Point(532, 275);
            this._btnHasGulliesOnIntegratedPlot.Name = "_btnHasGulliesOnIntegratedPlot";
            this._btnHasGulliesOnIntegratedPlot.Size = new System.Drawing.Size(41, 30);
            this._btnHasGulliesOnIntegratedPlot.TabIndex = 14;
            this._btnHasGulliesOnIntegratedPlot.Tag = "_btnHasGulliesOnIntegratedPlot";
            this._btnHasGulliesOnIntegratedPlot.Text = "-";
            this._btnHasGulliesOnIntegratedPlot.UseVisualStyleBackColor = true;
            // 
            // _btnHasBetweenPlotGullies
            // 
            this._btnHasBetweenPlotGullies.Codes = null;
            this._btnHasBetweenPlotGullies.HotKeyMap = null;
            this._btnHasBetweenPlotGullies.Location = new System.Drawing.Point(532, 318);
            this._btnHasBetweenPlotGullies.Name = "_btnHasBetweenPlotGullies";
            this._btnHasBetweenPlotGullies.Size = new System.Drawing.Size(41, 30);
            this._btnHasBetweenPlotGullies.TabIndex = 15;
            this._btnHasBetweenPlotGullies.Tag = "_btnHasBetweenPlotGullies";
            this._btnHasBetweenPlotGullies.Text = "-";
            this._btnHasBetweenPlotGullies.UseVisualStyleBackColor = true;
            // 
            // _btnHasSlopeFailureOnIntegratedPlot
            // 
            this._btnHasSlopeFailureOnIntegratedPlot.Codes = null;
            this._btnHasSlopeFailureOnIntegratedPlot.HotKeyMap = null;
            this._btnHasSlopeFailureOnIntegratedPlot.Location = new System.Drawing.Point(335, 275);
            this._btnHasSlopeFailureOnIntegratedPlot.Name = "_btnHasSlopeFailureOnIntegratedPlot";
            this._btnHasSlopeFailureOnIntegratedPlot.Size = new System.Drawing.Size(41, 30);
            this._btnHasSlopeFailureOnIntegratedPlot.TabIndex = 12;
            this._btnHasSlopeFailureOnIntegratedPlot.Tag = "_btnHasSlopeFailureOnIntegratedPlot";
            this._btnHasSlopeFailureOnIntegratedPlot.Text = "-";
            this._btnHasSlopeFailureOnIntegratedPlot.UseVisualStyleBackColor = true;
            // 
            // CtrlSiteFeatures
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this._btnHasSlopeFailureOnIntegratedPlot);
            this.Controls.Add(this._btnHasBetweenPlotGullies);
            this.Controls.Add(this._btnHasGulliesOnIntegratedPlot);
            this.Controls.Add(this._btnHasSlopeFailureBetweenPlots);
            this.Controls.Add(this._lblF6Toggle);
            this.Controls.Add(this._lblPercentCover2);
            this.Controls.Add(this._lblComments);
            this.Controls.Add(this._tbComments);
            this.Controls.Add(this._lblOpenWater);
            this.Controls.Add(this._lblRockSubstrates);
            this.Controls.Add(this._lblPercentCover);
            this.Controls.Add(this._lblBar2);
            this.Controls.Add(this._lblHasBetweenPlotGullies);
            this.Controls.Add(this._lblSlopePercent);
            this.Controls.Add(this._lblAspectBearing);
            this.Controls.Add(this._lblElevation);
            this.Controls.Add(this._lblRockFragmentSubstratePercent);
            this.Controls.Add(this._lblBedrockSubstratePercent);
            this.Controls.Add(this._lblHasGulliesOnIntegratedPlot);
            this.Controls.Add(this._lblSlopeFailure);
            this.Controls.Add(this._lblGullies);
            this.Controls.Add(this._lblMicrotopography);
            this.Controls.Add(this._lblFloodHazard);
            this.Controls.Add(this._lblSitePositionMeso);
            this.Controls.Add(this._lblSurfaceShape);
            this.Controls.Add(this._lblStandingWaterPercent);
            this.Controls.Add(this._cbMicrotopography);
            this.Controls.Add(this._cbFloodHazard);
            this.Controls.Add(this._cbSitePositionMeso);
            this.Controls.Add(this._cbSurfaceShape);
            this.Controls.Add(this._lblToggleStatus);
            this.Controls.Add(this._tbAspectBearing);
            this.Controls.Add(this._tbElevation);
            this.Controls.Add(this._lblHasSlopeFailureBetweenPlots);
            this.Controls.Add(this._tbFlowingWaterPercent);
            this.Controls.Add(this._tbSlopePercent);
            this.Controls.Add(this._tbRockFragmentSubstratePercent);
            this.Controls.Add(this._lblBar1);
            this.Controls.Add(this._tbStandingWaterPercent);
            this.Controls.Add(this._lblHasSlopeFailureOnIntegratedPlot);
            this.Controls.Add(this._tbBedrockSubstratePercent);
            this.Controls.Add(this._lblFlowingWaterPercent);
            this.Controls.Add(this._lblPinLocation);
            this.Name = "CtrlSiteFeatures";
            this.Size = new System.Drawing.Size(616, 513);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private readonly IContainer components;
        /// <summary>
        /// The heading that SetF6Value rewrites to name the location currently on screen.
        /// </summary>
        private MetadataLabel _lblPinLocation;
        private MetadataLabel _lblHasSlopeFailureBetweenPlots;
        private MetadataLabel _lblBar1;
        private MetadataLabel _lblFlowingWaterPercent;
        private MetadataLabel _lblHasSlopeFailureOnIntegratedPlot;
        private MetadataTextBox _tbSlopePercent;
        private MetadataTextBox _tbRockFragmentSubstratePercent;
        private MetadataTextBox _tbStandingWaterPercent;
        private MetadataTextBox _tbAspectBearing;
        private MetadataTextBox _tbElevation;
        private MetadataTextBox _tbFlowingWaterPercent;
        private MetadataTextBox _tbBedrockSubstratePercent;
        /// <summary>
        /// Shows the F10 hint that OnLoad writes, or nothing when no hint applies.
        /// </summary>
        private MetadataLabel _lblToggleStatus;
        private CodeComboBox _cbSurfaceShape;
        private CodeComboBox _cbSitePositionMeso;
        private CodeComboBox _cbFloodHazard;
        private CodeComboBox _cbMicrotopography;
        private MetadataLabel _lblStandingWaterPercent;
        private MetadataLabel _lblSurfaceShape;
        private MetadataLabel _lblSitePositionMeso;
        private MetadataLabel _lblFloodHazard;
        private MetadataLabel _lblMicrotopography;
        private MetadataLabel _lblGullies;
        private MetadataLabel _lblSlopeFailure;
        private MetadataLabel _lblHasGulliesOnIntegratedPlot;
        private MetadataLabel _lblBedrockSubstratePercent;
        private MetadataLabel _lblRockFragmentSubstratePercent;
        private MetadataLabel _lblElevation;
        private MetadataLabel _lblAspectBearing;
        private MetadataLabel _lblSlopePercent;
        private MetadataLabel _lblHasBetweenPlotGullies;
        private MetadataLabel _lblBar2;
        private MetadataLabel _lblPercentCover;
        private MetadataLabel _lblRockSubstrates;
        private MetadataLabel _lblOpenWater;
        private MetadataTextBox _tbComments;
        private MetadataLabel _lblComments;
        private MetadataLabel _lblPercentCover2;
        /// <summary>
        /// Names the location that F6 would switch to. SetF6Value rewrites it on every bind.
        /// </summary>
        private MetadataLabel _lblF6Toggle;
        /// <summary>
        /// InitializeComponent leaves Codes and HotKeyMap null on all four buttons. SetMetadata
        /// then passes each button its Btn entry, and SetBindings binds each one to the record.
        /// </summary>
        private CodeButton _btnHasSlopeFailureBetweenPlots;
        private CodeButton _btnHasGulliesOnIntegratedPlot;
        private CodeButton _btnHasBetweenPlotGullies;
        private CodeButton _btnHasSlopeFailureOnIntegratedPlot;
    }
}
