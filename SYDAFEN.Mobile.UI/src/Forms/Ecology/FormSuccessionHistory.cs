/*
 * Shows and edits one plot's succession measurement for the site visit sequence the screen was
 * opened with. On load it fetches and caches that measurement and gives the succession record's id
 * and origins collection to the grids. It then applies metadata to every control, binds the combos
 * to the record and the grids to its child collections, and registers two note sources. Dirty
 * state, saving and validation all act on the same measurement type, SH, through the global
 * object, and Escape hands navigation to the view manager.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Grid.Ecology;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.Buttons;
using SYDAFEN.Common.UI.ComboBoxes;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Forms.Comments;
using SYDAFEN.Common.UI.Labels;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Mobile.UI.Forms.Core;
using SYDAFEN.Mobile.UI.Metadata.Ecology;

namespace SYDAFEN.Mobile.UI.Forms.Ecology
{
    /// <summary>
    /// Screen for one plot's succession measurement: three coded values bound to combo boxes, plus
    /// grids of tree cover origins and tree treatments.
    /// </summary>
    public class FormSuccessionHistory : ToggleForm
    {
        #region Constructors

        /// <summary>
        /// Only builds the controls; no services reach the base class through this constructor.
        /// </summary>
        public FormSuccessionHistory()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Every dependency, including the visit sequence later used to find the measurement, goes
        /// straight to the base class, and the body adds nothing.
        /// </summary>
        public FormSuccessionHistory(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor, IToolTipChange toolTip, IValidator validator, ILookupCache lookupCache, IViewMetadataProvider viewMetadataProvider, IActiveView activeView, IUndo undo, IViewMappingProvider viewMappingProvider, ViewInfo viewInfo, ValidationResult validationResult, SiteVisitSequence? siteVisitSequence)
            : base (domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache, viewMetadataProvider, activeView, undo, viewMappingProvider, viewInfo, validationResult, siteVisitSequence)
        {}

        #endregion

        #region Properties

        /// <summary>
        /// Comments are offered on this screen regardless of the data loaded.
        /// </summary>
        public override bool CanShowComments { get { return true; } }

        public override string CommentsTitleText { get { return "Succession Additional Comments"; } }

        /// <summary>
        /// Ids of the succession record and every origin and treatment row; empty when there is no
        /// succession record, and null child collections are skipped.
        /// </summary>
        public override IEnumerable<Guid> InstanceIds
        {
            get
            {
                // The order is the succession id, then treatments, then origins; for example, a
                // record with two treatments and one origin yields four ids, with the record's own
                // id first.
                var ids = new List<Guid>();

                if (SuccessionHistory != null)
                {
                    ids.Add(SuccessionHistory.Id);

                    if (SuccessionHistory.PlotTreeTreatments != null) SuccessionHistory.PlotTreeTreatments.ForEach(i => ids.Add(i.Id));
                    if (SuccessionHistory.TreeCoverOrigins != null) SuccessionHistory.TreeCoverOrigins.ForEach(i => ids.Add(i.Id));
                }

                return ids;
            }
        }

        /// <summary>
        /// Unsaved edits on either the measurement or its succession record count as dirty.
        /// </summary>
        protected override bool IsDirty { get { var retVal = SuccessionHistory.MustSave || PlotMeasurement.MustSave; return retVal; } }

        /// <summary>
        /// Read through SuccessionHistory on each access, so it follows whichever record the cached
        /// measurement holds at that moment.
        /// </summary>
        private IIdSelfTrackingCollection<TreeCoverOrigin> Origins { get { return SuccessionHistory.TreeCoverOrigins; } }

        /// <summary>
        /// Fetched once for this screen's visit sequence and cached, so later reads see the same
        /// object.
        /// </summary>
        private PlotMeasurement PlotMeasurement { get { return _plotMeasurement ?? (_plotMeasurement = _Global.PlotMeasurement(PlotMeasurementType.SH, SiteVisitSequence)); } }

        /// <summary>
        /// Null until PlotMeasurement is first read, then kept for the life of the form.
        /// </summary>
        private PlotMeasurement _plotMeasurement;

        /// <summary>
        /// Not cached itself; each read goes through the cached measurement.
        /// </summary>
        private SuccessionHistory SuccessionHistory { get { return PlotMeasurement.SuccessionHistory; } }

        private IIdSelfTrackingCollection<PlotTreeTreatment> Treatments { get { return SuccessionHistory.PlotTreeTreatments; } }
        #endregion

        #region Private Methods

        /// <summary>
        /// The three combo boxes share one binding source over the succession record. The grids
        /// need the concrete collection type, so the cast fails if another implementation is
        /// supplied.
        /// </summary>
        private void BindSource()
        {
            // A single binding source over the record keeps all three combos on the same object.
            var bindingSource = new BindingSource { DataSource = SuccessionHistory };

            _cbSuccessionStage.Bind(bindingSource);
            _cbWetlandClass.Bind(bindingSource);
            _cbStandStructure.Bind(bindingSource);

            // Grids are bound to the live collections, so rows edited in a grid change the
            // record's children directly.
            _dgvOrigins.BindSource((IdSelfTrackingCollection<TreeCoverOrigin>)Origins);
            _dgvTreatments.BindSource((IdSelfTrackingCollection<PlotTreeTreatment>)Treatments);
        }

        #endregion

        /// <summary>
        /// Used as both the name and the title of the second comment source.
        /// </summary>
        private const string _COMMENTS_LABEL = "Succession Additional";

        #region Overrides

        protected override void Initialize()
        {
            // Controls are created before the base initialization runs, so the base can reach
            // them.
            InitializeComponent();
            base.Initialize();
        }

        /// <summary>
        /// Escape always reports handled and leaves for the home screen or the validation results.
        /// </summary>
        protected override bool OnEsc()
        {
            // The base handling runs first, and its return value is ignored in favour of always
            // true.
            base.OnEsc();

            ViewManager.ShowHomeOrValidationResults();

            return true;
        }

        /// <summary>
        /// The grids get the parent id and collection before binding, so rows they add link to this
        /// record. Metadata is applied before binding, and the F12 handler is attached only after
        /// setup finishes.
        /// </summary>
        protected override void OnLoad(object sender, EventArgs e)
        {
            // PreOnLoad and PostOnLoad bracket the whole setup, with the base load running before
            // any grid or binding work.
            PreOnLoad();

            base.OnLoad(sender, e);

            // The succession record's id is assigned to both grids so new rows can carry it as
            // their parent.
            _dgvTreatments.SuccessionAdditionId = SuccessionHistory.Id;
            _dgvOrigins.SuccessionHistoryId = SuccessionHistory.Id;
            // The origins grid also holds the collection itself, separate from the binding done
            // later.
            _dgvOrigins.Origins = Origins;

            SetMetadata();
            BindSource();
            SetupComments();

            PostOnLoad();

            _btnF12Comments.Click += _btnF12Comments_Click;
        }

        protected override bool OnSave()
        {
            // Saves the SH measurement through the global object, passing null as the second
            // argument; its result is returned to the base unchanged.
            return _Global.SavePlotMeasurement(PlotMeasurementType.SH, null);
        }

        protected override bool OnValidate()
        {
            // Validates the SH measurement the same way, with null as the second argument, and
            // returns that result.
            return _Global.ValidatePlotMeasurement(PlotMeasurementType.SH, null);
        }

        /// <summary>
        /// The cast assumes the metadata registered for this form is FormSuccessionHistoryMetadata;
        /// any other type throws here.
        /// </summary>
        protected override void SetMetadata()
        {
            base.SetMetadata();

            var metadata = (FormSuccessionHistoryMetadata)_Metadata;

            // Each field's label and combo take the same metadata entry, so caption and input are
            // configured from one source.
            _lblSuccessionStage.SetMetadata(metadata.SuccessionStage);
            _lblWetlandClass.SetMetadata(metadata.WetlandClass);
            _cbWetlandClass.SetMetadata(metadata.WetlandClass);
            _cbSuccessionStage.SetMetadata(metadata.SuccessionStage);
            _lblStandStructure.SetMetadata(metadata.StandStructure);
            _cbStandStructure.SetMetadata(metadata.StandStructure);
            _lblPlotTreeTreatment.SetMetadata(metadata.LblPlotTreeTreatment);
            _lblTreeCoverOrigin.SetMetadata(metadata.LblTreeCoverOrigin);
            _btnF12Comments.SetMetadata(metadata.BtnF12Comments);
            // Grid metadata is applied here, before BindSource binds the grids in OnLoad.
            _dgvTreatments.SetMetadata(metadata.TreatmentsGridMetadata);
            _dgvOrigins.SetMetadata(metadata.OriginsGridMetadata);
        }

        protected override void Dispose(bool disposing)
        {
            // components is not assigned in InitializeComponent here, so the null check decides
            // whether there is anything to dispose.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Note sources always pair the first and second visits, whatever this screen's sequence.
        /// The second visit may be null, but the first is dereferenced without a check.
        /// </summary>
        private void SetupComments()
        {
            // Previous and Current are looked up on this screen's own sequence type, so neither
            // depends on which visit the screen shows.
            var plotMeasurementSequence02 = _Global.PlotMeasurement(PlotMeasurementType.SH, SiteVisitSequence.Previous);
            var plotMeasurementSequence01 = _Global.PlotMeasurement(PlotMeasurementType.SH, SiteVisitSequence.Current);

            // The first source covers the plot-level measurement at position -1, and the
            // succession record follows at position 0.
            CommentSources.Add(new CommentSource("Plot", "Plot", plotMeasurementSequence01, plotMeasurementSequence02, string.Empty, -1, SiteVisitSequence));
            // When there is no previous measurement, the second visit's succession record is
            // passed as null instead of being read.
            CommentSources.Add(new CommentSource(_COMMENTS_LABEL, _COMMENTS_LABEL, plotMeasurementSequence01.SuccessionHistory, plotMeasurementSequence02 != null ? plotMeasurementSequence02.SuccessionHistory : null, string.Empty, 0, SiteVisitSequence));
        }

        /// <summary>
        /// The notes button takes the same OnF12 path as the base's F12 handling.
        /// </summary>
        private void _btnF12Comments_Click(object sender, EventArgs e) { OnF12(); }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private SuccessionOriginsGrid _dgvOrigins;
        private ToolTipLabel _lblToolTip;
        private MetadataLabel _lblSuccessionStage;
        private MetadataLabel _lblWetlandClass;
        private MetadataLabel _lblStandStructure;
        private SuccessionTreatmentGrid _dgvTreatments;
        private MetadataLabel _lblTreeCoverOrigin;
        private MetadataLabel _lblPlotTreeTreatment;
        private CodeComboBox _cbStandStructure;
        private CodeComboBox _cbSuccessionStage;
        private CodeComboBox _cbWetlandClass;
        private MetadataButton _btnF12Comments;

        /// <summary>
        /// Lays out a 640 by 480 client area with DPI scaling at 192: three label and combo pairs
        /// across the top, the origins and treatments grids side by side below, and the notes
        /// button at the bottom right.
        /// </summary>
        private void InitializeComponent()
        {
            this._dgvOrigins = new SuccessionOriginsGrid();
            this._lblToolTip = new ToolTipLabel();
            this._lblSuccessionStage = new MetadataLabel();
            this._lblWetlandClass = new MetadataLabel();
            this._lblStandStructure = new MetadataLabel();
            this._dgvTreatments = new SuccessionTreatmentGrid();
            this._lblTreeCoverOrigin = new MetadataLabel();
            this._lblPlotTreeTreatment = new MetadataLabel();
            this._cbStandStructure = new CodeComboBox();
            this._cbSuccessionStage = new CodeComboBox();
            this._cbWetlandClass = new CodeComboBox();
            this._btnF12Comments = new MetadataButton();
            this.SuspendLayout();
            // 
            // _dgvOrigins
            // 
            this._dgvOrigins.BackColor = Color.FromArgb(128, 128, 128);
            this._dgvOrigins.Location = new Point(7, 137);
            this._dgvOrigins.Name = "_dgvOrigins";
            this._dgvOrigins.RowHeadersVisible = false;
            this._dgvOrigins.Size = new Size(339, 311);
            this._dgvOrigins.TabIndex = 5;
            // 
            // _lblToolTip
            // 
            this._lblToolTip.Location = new Point(2, 0);
            this._lblToolTip.Name = "_lblToolTip";
            this._lblToolTip.Size = new Size(637, 30);
            // 
            // _lblSuccessionStage
            // 
            this._lblSuccessionStage.Font = new Font("Tahoma", 6F, FontStyle.Bold);
            this._lblSuccessionStage.Location = new Point(215, 37);
            this._lblSuccessionStage.Name = "_lblSuccessionStage";
            this._lblSuccessionStage.Size = new Size(70, 35);
            this._lblSuccessionStage.Text = "Succession Stage:";
            this._lblSuccessionStage.TextAlign = ContentAlignment.TopRight;
            // 
            // _lblWetlandClass
            // 
            this._lblWetlandClass.Font = new Font("Tahoma", 6F, FontStyle.Bold);
            this._lblWetlandClass.Location = new Point(423, 37);
            this._lblWetlandClass.Name = "_lblWetlandClass";
            this._lblWetlandClass.Size = new Size(70, 35);
            this._lblWetlandClass.Text = "Wetland Class:";
            this._lblWetlandClass.TextAlign = ContentAlignment.TopRight;
            // 
            // _lblStandStructure
            // 
            this._lblStandStructure.Font = new Font("Tahoma", 6F, FontStyle.Bold);
            this._lblStandStructure.Location = new Point(10, 37);
            this._lblStandStructure.Name = "_lblStandStructure";
            this._lblStandStructure.Size = new Size(70, 35);
            this._lblStandStructure.Text = "Stand Structure:";
            this._lblStandStructure.TextAlign = ContentAlignment.TopRight;
            // 
            // _dgvTreatments
            // 
            this._dgvTreatments.BackColor = Color.FromArgb(128, 128, 128);
            this._dgvTreatments.Location = new Point(352, 137);
            this._dgvTreatments.Name = "_dgvTreatments";
            this._dgvTreatments.RowHeadersVisible = false;
            this._dgvTreatments.Size = new Size(256, 311);
            this._dgvTreatments.TabIndex = 6;
            // 
            // _lblTreeCoverOrigin
            // 
            this._lblTreeCoverOrigin.Font = new Font("Tahoma", 6F, FontStyle.Bold);
            this._lblTreeCoverOrigin.Location = new Point(10, 87);
            this._lblTreeCoverOrigin.Name = "_lblTreeCoverOrigin";
            this._lblTreeCoverOrigin.Size = new Size(336, 18);
            this._lblTreeCoverOrigin.Text = "Tree Cover Origin";
            this._lblTreeCoverOrigin.TextAlign = ContentAlignment.TopCenter;
            // 
            // _lblPlotTreeTreatment
            // 
            this._lblPlotTreeTreatment.Font = new Font("Tahoma", 6F, FontStyle.Bold);
            this._lblPlotTreeTreatment.Location = new Point(352, 87);
            this._lblPlotTreeTreatment.Name = "_lblPlotTreeTreatment";
            this._lblPlotTreeTreatment.Size = new Size(256, 18);
            this._lblPlotTreeTreatment.Text = "Layer Calculated%:";
            // 
            // _cbStandStructure
            // 
            this._cbStandStructure.Location = new Point(100, 37);
            this._cbStandStructure.Name = "_cbStandStructure";
            this._cbStandStructure.Size = new Size(100, 20);
            this._cbStandStructure.TabIndex = 0;
            // 
            // _cbSuccessionStage
            // 
            this._cbSuccessionStage.Location = new Point(305, 37);
            this._cbSuccessionStage.Name = "_cbSuccessionStage";
            this._cbSuccessionStage.Size = new Size(100, 20);
            this._cbSuccessionStage.TabIndex = 1;
            // 
            // _cbWetlandClass
            // 
            this._cbWetlandClass.Location = new Point(514, 37);
            this._cbWetlandClass.Name = "_cbWetlandClass";
            this._cbWetlandClass.Size = new Size(100, 20);
            this._cbWetlandClass.TabIndex = 2;
            // 
            // _btnF12Comments
            // 
            this._btnF12Comments.Location = new Point(463, 454);
            this._btnF12Comments.Name = "_btnF12Comments";
            this._btnF12Comments.Size = new Size(144, 20);
            this._btnF12Comments.TabIndex = 7;
            this._btnF12Comments.Text = "Notes - F12";
            // 
            // FormSuccessionHistory
            // 
            this.AutoScaleDimensions = new SizeF(192F, 192F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new Size(640, 480);
            this.Controls.Add(this._btnF12Comments);
            this.Controls.Add(this._cbWetlandClass);
            this.Controls.Add(this._cbSuccessionStage);
            this.Controls.Add(this._cbStandStructure);
            this.Controls.Add(this._lblPlotTreeTreatment);
            this.Controls.Add(this._lblTreeCoverOrigin);
            this.Controls.Add(this._dgvTreatments);
            this.Controls.Add(this._lblSuccessionStage);
            this.Controls.Add(this._lblWetlandClass);
            this.Controls.Add(this._lblStandStructure);
            this.Controls.Add(this._lblToolTip);
            this.Controls.Add(this._dgvOrigins);
            this.Location = new Point(0, 52);
            this.Name = "FormSuccessionHistory";
            this.Text = "Tree and Shrub";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
