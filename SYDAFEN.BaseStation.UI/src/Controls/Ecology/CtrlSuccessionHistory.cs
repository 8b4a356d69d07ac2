/*
 * Shows and edits the succession part of an SH plot measurement. Three code combo boxes are bound
 * to the succession record, one grid lists its plot tree treatments and another lists its tree
 * cover origins. The measurement is fetched once from the global store and cached, and the record
 * and child-collection properties read through that cache. Loading runs in a fixed sequence: the
 * grids load, then the base class loads, then the grids receive the record's Id and origin list,
 * then bindings are made, and then plot and succession comment sources are registered before
 * PostOnLoad. Metadata configures every child control, after which the Add and Delete buttons are
 * hidden, leaving the F12 notes button wired at the end of loading.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using SYDAFEN.BaseStation.UI.Controls.Core;

using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Grid.Ecology;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Ecology;
using SYDAFEN.Common.UI.Buttons;
using SYDAFEN.Common.UI.ComboBoxes;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Forms.Comments;
using SYDAFEN.Common.UI.Labels;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.BaseStation.Grid.Core;

namespace SYDAFEN.BaseStation.UI.Controls.Ecology
{
    /// <summary>
    /// A view over one plot's succession record, with three code combo boxes, a treatments grid, an
    /// origins grid and a notes button.
    /// </summary>
    public class CtrlSuccessionHistory : ToggleControl
    {
        /// <summary>
        /// Serves as both the name and the caption of the succession comment source built in
        /// SetupComments. It is distinct from the title returned by CommentsTitleText.
        /// </summary>
        private const string _COMMENTS_LABEL = "Succession Additional";

        private PlotMeasurement _plotMeasurement;
        private readonly System.ComponentModel.IContainer components = null;

        private CodeComboBox _cbStandStructure;
        private MetadataLabel _lblStandStructure;
        private CodeComboBox _cbSuccessionStage;
        private MetadataLabel _lblWetlandClass;
        private CodeComboBox _cbWetlandClass;
        private MetadataLabel _lblSuccessionStage;
        private SuccessionOriginsGrid _dgvOrigins;
        private MetadataLabel _lblPlotTreeTreatment;
        private SuccessionTreatmentGrid _dgvTreatments;
        private MetadataLabel _lblTreeCoverOrigin;
        private MetadataButton _btnF3Delete;
        private MetadataButton _btnF12Comments;
        private MetadataButton _btnF2Add;

        /// <summary>
        /// Parameterless form for the designer; it builds the layout without any services.
        /// </summary>
        public CtrlSuccessionHistory()
        {
            // Only this constructor builds the layout directly; the service constructors leave
            // that to the Initialize override.
            InitializeComponent();
        }

        /// <summary>
        /// Binds to the measurement of the given visit sequence.
        /// </summary>
        public CtrlSuccessionHistory(IDomainProcessor domainProcessor,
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

                                     SiteVisitSequence siteVisitSequence)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache, viewMetadataProvider, activeView, undo, viewMappingProvider, siteVisitSequence)
        {

        }

        /// <summary>
        /// Opens for a specific instance; no visit sequence is passed here, so the base class
        /// decides which visit PlotMeasurement reads.
        /// </summary>
        public CtrlSuccessionHistory(IDomainProcessor domainProcessor,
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
                                     Guid? instanceId,
                                     string instanceType)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache, viewMetadataProvider, activeView, undo, viewMappingProvider, instanceId, instanceType)
        {

        }

        public override bool CanShowComments => true;

        public override string CommentsTitleText => "Succession Additional Comments";

        /// <summary>
        /// Returns the succession record's Id followed by every treatment and origin Id, in that
        /// order; empty when there is no succession record, and a null child collection is skipped.
        /// </summary>
        public override IEnumerable<Guid> InstanceIds
        {
            get
            {
                // A new list is built on each read, so callers get a snapshot. For example, a
                // record with two treatments and one origin yields four Ids in the order record,
                // treatment, treatment, origin.
                List<Guid> ids = new List<Guid>();

                if (SuccessionHistory != null)
                {
                    ids.Add(SuccessionHistory.Id);

                    var treatments = SuccessionHistory.PlotTreeTreatments;

                    treatments?.ForEach(i => ids.Add(i.Id));

                    var origins = SuccessionHistory.TreeCoverOrigins;

                    origins?.ForEach(i => ids.Add(i.Id));
                }

                return ids;
            }
        }

        /// <summary>
        /// There is no null guard here, so reading this when the measurement has no succession
        /// record throws NullReferenceException, unlike InstanceIds.
        /// </summary>
        private IIdSelfTrackingCollection<TreeCoverOrigin> Origins => SuccessionHistory.TreeCoverOrigins;
        /// <summary>
        /// Fetched once and cached; later calls reuse this measurement even if the global store is
        /// replaced, so the control is tied to the visit it first saw.
        /// </summary>
        private PlotMeasurement PlotMeasurement => _plotMeasurement ??
                                                    (_plotMeasurement = _Global.PlotMeasurement(PlotMeasurementType.SH, SiteVisitSequence));

        /// <summary>
        /// Reads through the cached PlotMeasurement. If the global lookup returned null, the cache
        /// stays empty, the lookup repeats on the next read, and this line throws
        /// NullReferenceException.
        /// </summary>
        private SuccessionHistory SuccessionHistory => PlotMeasurement.SuccessionHistory;

        private IIdSelfTrackingCollection<PlotTreeTreatment> Treatments => SuccessionHistory.PlotTreeTreatments;

        public override string View => "Succession History";

        /// <summary>
        /// Hands the click to the inherited OnF12. The handler is attached at the end of OnLoad,
        /// not in InitializeComponent, so the button does nothing before the control has loaded.
        /// </summary>
        private void _btnF12Comments_Click(object sender, EventArgs e)
        {
            OnF12();
        }

        private void BindSource()
        {
            // A new BindingSource is created on each call, so calling BindSource again binds the
            // combo boxes to a fresh source over whatever SuccessionHistory returns at that
            // moment.
            BindingSource source;

            // One binding source over the succession record feeds all three combo boxes, so they
            // edit the same object.
            source = new BindingSource {DataSource = SuccessionHistory};

            _cbSuccessionStage.Bind(source);
            _cbWetlandClass.Bind(source);
            _cbStandStructure.Bind(source);

            // The casts need the concrete IdSelfTrackingCollection; any other
            // IIdSelfTrackingCollection implementation throws InvalidCastException here.
            _dgvTreatments.BindSource((IdSelfTrackingCollection<PlotTreeTreatment>)Treatments);
            _dgvOrigins.BindSource((IdSelfTrackingCollection<TreeCoverOrigin>)Origins);
        }

        /// <summary>
        /// The designer layout must exist before base.Initialize, which may touch the child
        /// controls.
        /// </summary>
        protected override void Initialize()
        {
            InitializeComponent();
            base.Initialize();
        }

        /// <summary>
        /// Order matters: the grids load before base.OnLoad, their parent Ids and origin list are
        /// set before binding, and the comment sources exist before PostOnLoad.
        /// </summary>
        protected override void OnLoad(object sender, EventArgs e)
        {
            PreOnLoad();
            _dgvOrigins.OnLoad();
            _dgvTreatments.OnLoad();

            base.OnLoad(sender, e);

            // Unlike InstanceIds, this dereferences SuccessionHistory directly, so loading throws
            // when the measurement has no succession record.
            _dgvTreatments.SuccessionAdditionId = SuccessionHistory.Id;
            _dgvOrigins.SuccessionHistoryId = SuccessionHistory.Id;

            // The origins grid receives the collection here as well as through BindSource, so both
            // reference the same Origins collection.
            _dgvOrigins.Origins = Origins;

            BindSource();

            // SetupComments appends to CommentSources without clearing it, so each OnLoad adds
            // another plot and succession pair.
            SetupComments();

            PostOnLoad();

            // Attached on every load, so a control loaded twice runs OnF12 twice per click.
            _btnF12Comments.Click += _btnF12Comments_Click;
        }

        protected override void SetMetadata()
        {
            base.SetMetadata();

            SuccessionHistoryViewMetadata metadata;
            // This is a direct cast, so metadata of any other type throws InvalidCastException
            // instead of yielding null.
            metadata = (SuccessionHistoryViewMetadata)_Metadata;

            // Each label and its combo box are set from the same metadata entry, so succession
            // stage, wetland class and stand structure labels change together with their boxes.
            _lblSuccessionStage.SetMetadata(metadata.SuccessionStage);
            _lblWetlandClass.SetMetadata(metadata.WetlandClass);

            _cbWetlandClass.SetMetadata(metadata.WetlandClass);
            _cbSuccessionStage.SetMetadata(metadata.SuccessionStage);

            _lblStandStructure.SetMetadata(metadata.StandStructure);
            _cbStandStructure.SetMetadata(metadata.StandStructure);

            _lblPlotTreeTreatment.SetMetadata(metadata.LblPlotTreeTreatment);

            _lblTreeCoverOrigin.SetMetadata(metadata.LblTreeCoverOrigin);

            _btnF12Comments.SetMetadata(metadata.BtnF12Comments);

            // The grids take whole grid metadata objects, unlike the single entries used for the
            // labels, combo boxes and buttons.
            _dgvTreatments.SetMetadata(metadata.TreatmentsGridMetadata);
            _dgvOrigins.SetMetadata(metadata.OriginsGridMetadata);

            // Add and Delete stay hidden on this view whatever the metadata says; this runs after
            // base.SetMetadata so it has the last word.
            _btnF2Add.Visible = false;
            _btnF3Delete.Visible = false;
        }

        /// <summary>
        /// Builds two comment sources from measurements fetched fresh from _Global rather than from
        /// the cached PlotMeasurement, so they can differ from what the combo boxes and grids are
        /// bound to.
        /// </summary>
        private void SetupComments()
        {
            PlotMeasurement current;

            PlotMeasurement primary;

            // Comments always pair the Current and Primary visits, whatever SiteVisitSequence this
            // control was built for; that sequence is only passed through to each source.
            current = _Global.PlotMeasurement(PlotMeasurementType.SH, SiteVisitSequence.Current);

            primary = _Global.PlotMeasurement(PlotMeasurementType.SH, SiteVisitSequence.Current);

            // The plot-level source passes the whole measurement and order -1, so it sorts ahead
            // of the succession source at order 0.
            CommentSources.Add(new CommentSource("Plot", "Plot", primary, current, string.Empty, -1, SiteVisitSequence));

            // The succession comment source always reads primary.SuccessionHistory but guards only
            // current with ?., so a missing primary measurement throws here while a missing
            // current one gives a null target.
            CommentSources.Add(new CommentSource(_COMMENTS_LABEL, _COMMENTS_LABEL, primary.SuccessionHistory, current?.SuccessionHistory, string.Empty, 0, SiteVisitSequence));
        }

        /// <summary>
        /// The local container is disposed only when disposing is true, while base.Dispose runs in
        /// every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and positions every child control. The two grids are wrapped in
        /// BeginInit/EndInit and the whole layout in SuspendLayout/ResumeLayout(false), so no
        /// layout pass runs until all controls are added. The grids' parent Ids start as Guid.Empty
        /// and the origins list as null until OnLoad sets them. The Add and Delete buttons are
        /// created here but later hidden by SetMetadata.
        /// </summary>
        private void InitializeComponent()
        {
            _lblSuccessionStage = new MetadataLabel();
            _lblWetlandClass = new MetadataLabel();
            _cbWetlandClass = new CodeComboBox();
            _cbSuccessionStage = new CodeComboBox();
            _lblStandStructure = new MetadataLabel();
            _cbStandStructure = new CodeComboBox();
            _dgvOrigins = new SuccessionOriginsGrid();
            _lblPlotTreeTreatment = new MetadataLabel();
            _dgvTreatments = new SuccessionTreatmentGrid();
            _lblTreeCoverOrigin = new MetadataLabel();
            _btnF3Delete = new MetadataButton();
            _btnF12Comments = new MetadataButton();
            _btnF2Add = new MetadataButton();
            ((System.ComponentModel.ISupportInitialize)_dgvOrigins).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_dgvTreatments).BeginInit();
            SuspendLayout();

            _lblSuccessionStage.Location = new Point(215, 14);
            _lblSuccessionStage.Name = "_lblSuccessionStage";
            _lblSuccessionStage.Size = new Size(69, 35);
            _lblSuccessionStage.TabIndex = 23;
            _lblSuccessionStage.Text = "Succession Stage:";
            _lblSuccessionStage.TextAlign = ContentAlignment.TopRight;

            _lblWetlandClass.Location = new Point(444, 14);
            _lblWetlandClass.Name = "_lblWetlandClass";
            _lblWetlandClass.Size = new Size(48, 35);
            _lblWetlandClass.TabIndex = 5;
            _lblWetlandClass.Text = "Wetland Class:";
            _lblWetlandClass.TextAlign = ContentAlignment.TopRight;

            _cbWetlandClass.AllowFocus = true;
            _cbWetlandClass.Codes = null;
            _cbWetlandClass.HotKeyMap = null;
            _cbWetlandClass.IsBound = false;
            _cbWetlandClass.Location = new Point(499, 18);
            _cbWetlandClass.LookupCodes = null;
            _cbWetlandClass.Name = "_cbWetlandClass";
            _cbWetlandClass.Size = new Size(75, 21);
            _cbWetlandClass.TabIndex = 2;

            _cbSuccessionStage.AllowFocus = true;
            _cbSuccessionStage.Codes = null;
            _cbSuccessionStage.HotKeyMap = null;
            _cbSuccessionStage.IsBound = false;
            _cbSuccessionStage.Location = new Point(293, 18);
            _cbSuccessionStage.LookupCodes = null;
            _cbSuccessionStage.Name = "_cbSuccessionStage";
            _cbSuccessionStage.Size = new Size(100, 21);
            _cbSuccessionStage.TabIndex = 1;

            _lblStandStructure.Location = new Point(5, 14);
            _lblStandStructure.Name = "_lblStandStructure";
            _lblStandStructure.Size = new Size(57, 35);
            _lblStandStructure.TabIndex = 2;
            _lblStandStructure.Text = "Stand Structure:";
            _lblStandStructure.TextAlign = ContentAlignment.TopRight;

            _cbStandStructure.AllowFocus = true;
            _cbStandStructure.Codes = null;
            _cbStandStructure.HotKeyMap = null;
            _cbStandStructure.IsBound = false;
            _cbStandStructure.Location = new Point(68, 18);
            _cbStandStructure.LookupCodes = null;
            _cbStandStructure.Name = "_cbStandStructure";
            _cbStandStructure.Size = new Size(100, 21);
            _cbStandStructure.TabIndex = 0;

            _dgvOrigins.AllowUserToResizeColumns = false;
            _dgvOrigins.AllowUserToResizeRows = false;
            _dgvOrigins.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            _dgvOrigins.CodeContextMenuShowing = false;
            _dgvOrigins.CurrentSection = null;
            _dgvOrigins.EditMode = DataGridViewEditMode.EditOnEnter;
            _dgvOrigins.Location = new Point(0, 112);
            _dgvOrigins.Name = "_dgvOrigins";
            _dgvOrigins.Origins = null;
            _dgvOrigins.Size = new Size(335, 297);
            _dgvOrigins.SuccessionHistoryId = Guid.Empty;
            _dgvOrigins.TabIndex = 3;

            _lblPlotTreeTreatment.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            _lblPlotTreeTreatment.Location = new Point(370, 58);
            _lblPlotTreeTreatment.Name = "_lblPlotTreeTreatment";
            _lblPlotTreeTreatment.Size = new Size(229, 24);
            _lblPlotTreeTreatment.TabIndex = 25;
            _lblPlotTreeTreatment.Text = "Plot Tree Treatment";
            _lblPlotTreeTreatment.TextAlign = ContentAlignment.TopCenter;

            _dgvTreatments.AllowUserToResizeColumns = false;
            _dgvTreatments.AllowUserToResizeRows = false;
            _dgvTreatments.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            _dgvTreatments.CodeContextMenuShowing = false;
            _dgvTreatments.CurrentSection = null;
            _dgvTreatments.EditMode = DataGridViewEditMode.EditOnEnter;
            _dgvTreatments.Location = new Point(370, 112);
            _dgvTreatments.Name = "_dgvTreatments";
            _dgvTreatments.Size = new Size(255, 297);
            _dgvTreatments.SuccessionAdditionId = Guid.Empty;
            _dgvTreatments.TabIndex = 4;

            _lblTreeCoverOrigin.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            _lblTreeCoverOrigin.Location = new Point(-3, 49);
            _lblTreeCoverOrigin.Name = "_lblTreeCoverOrigin";
            _lblTreeCoverOrigin.Size = new Size(350, 24);
            _lblTreeCoverOrigin.TabIndex = 29;
            _lblTreeCoverOrigin.Text = "Tree Cover Origin";
            _lblTreeCoverOrigin.TextAlign = ContentAlignment.TopCenter;

            _btnF3Delete.AllowFocus = true;
            _btnF3Delete.Location = new Point(217, 415);
            _btnF3Delete.Name = "_btnF3Delete";
            _btnF3Delete.Size = new Size(127, 29);
            _btnF3Delete.TabIndex = 6;
            _btnF3Delete.Text = "Delete F3";
            _btnF3Delete.UseVisualStyleBackColor = true;

            _btnF12Comments.AllowFocus = true;
            _btnF12Comments.Location = new Point(473, 415);
            _btnF12Comments.Name = "_btnF12Comments";
            _btnF12Comments.Size = new Size(127, 29);
            _btnF12Comments.TabIndex = 7;
            _btnF12Comments.Text = "Notes F12";
            _btnF12Comments.UseVisualStyleBackColor = true;

            _btnF2Add.AllowFocus = true;
            _btnF2Add.Location = new Point(6, 415);
            _btnF2Add.Name = "_btnF2Add";
            _btnF2Add.Size = new Size(127, 23);
            _btnF2Add.TabIndex = 5;
            _btnF2Add.Text = "Add F2";
            _btnF2Add.UseVisualStyleBackColor = true;

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(_btnF12Comments);
            Controls.Add(_btnF3Delete);
            Controls.Add(_btnF2Add);
            Controls.Add(_lblTreeCoverOrigin);
            Controls.Add(_dgvTreatments);
            Controls.Add(_lblPlotTreeTreatment);
            Controls.Add(_dgvOrigins);
            Controls.Add(_lblSuccessionStage);
            Controls.Add(_lblWetlandClass);
            Controls.Add(_cbWetlandClass);
            Controls.Add(_cbSuccessionStage);
            Controls.Add(_lblStandStructure);
            Controls.Add(_cbStandStructure);
            Name = "CtrlSuccessionHistory";
            Size = new Size(640, 480);
            ((System.ComponentModel.ISupportInitialize)_dgvOrigins).EndInit();
            ((System.ComponentModel.ISupportInitialize)_dgvTreatments).EndInit();
            ResumeLayout(false);
        }
    }
}
