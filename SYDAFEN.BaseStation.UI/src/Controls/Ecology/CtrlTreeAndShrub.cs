/*
 * Shows and edits tree and shrub cover for one plot measurement. It has a grid of plot items,
 * estimated and calculated percent boxes for layers A, B1 and B2, and fixed heading labels. Every
 * data lookup goes through _Global with PlotMeasurementType.TAS and SiteVisitSequence, so the
 * summary, the grid rows and the comment sources all describe the same visit. After SetMetadata
 * styles the controls, OnLoad binds the boxes to the summary and the grid to its rows. It then
 * refills the calculated boxes by summing coverage percentages from the rows, again after each
 * cell edit or row removal. F5 leaves for the herb and moss view.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.BaseStation.Grid.Core;
using SYDAFEN.Common.Domain;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.ViewModel.Model.Ecology;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Ecology;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.BaseStation.UI.Controls.Core;
using SYDAFEN.Common.UI.Forms.Comments;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.BaseStation.UI.Controls.Ecology
{
    public class CtrlTreeAndShrub : ToggleControl
    {
        #region Fields

        /// <summary>
        /// Passed as both text arguments of the only comment source and also returned as View, so
        /// changing it changes both.
        /// </summary>
        private const string _COMMENTS_LABEL = "Tree And Shrub";

        #endregion Fields

        #region Constructors & Destructors

        /// <summary>
        /// Creates the child controls straight away. The service constructors below do not call
        /// InitializeComponent themselves; the Initialize override does.
        /// </summary>
        public CtrlTreeAndShrub()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Forwards every service and the site visit sequence to the base unchanged and adds no
        /// work of its own.
        /// </summary>
        public CtrlTreeAndShrub(
            IDomainProcessor domainProcessor,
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
            : base(
                domainProcessor,
                dataGlobal,
                global,
                waitCursor,
                toolTip,
                validator,
                lookupCache,
                viewMetadataProvider,
                activeView,
                undo,
                viewMappingProvider,
                siteVisitSequence)
        {
        }

        /// <summary>
        /// Takes an instance id and type in place of a site visit sequence. Like the constructor
        /// above, it only forwards to the base.
        /// </summary>
        public CtrlTreeAndShrub(
            IDomainProcessor domainProcessor,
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
            : base(
                domainProcessor,
                dataGlobal,
                global,
                waitCursor,
                toolTip,
                validator,
                lookupCache,
                viewMetadataProvider,
                activeView,
                undo,
                viewMappingProvider,
                instanceId,
                instanceType)
        {
        }


        #endregion Constructors & Destructors

        #region Properties

        public override bool CanShowComments { get { return true; } }

        /// <summary>
        /// A single source covers the tree and shrub measurement for both the first and second
        /// visit, tagged with this control's SiteVisitSequence.
        /// </summary>
        public override List<CommentSource> CommentSources
        {
            get
            {
                // Each get builds a new one-item list, so changes a caller makes to it are not
                // kept.
                var list = new List<CommentSource>();
                // Pairs the TAS measurement for SiteVisitSequence.Current with the one for
                // SiteVisitSequence.Previous, both looked up with a null third argument.
                list.Add(new CommentSource(
                     _COMMENTS_LABEL, 
                     _COMMENTS_LABEL, 
                     _Global.PlotMeasurement(PlotMeasurementType.TAS, SiteVisitSequence.Current, null),
                     _Global.PlotMeasurement(PlotMeasurementType.TAS, SiteVisitSequence.Previous, null),
                     string.Empty,
                     0,
                     SiteVisitSequence)
               );
                return list;
            }
        }

        public override string CommentsTitleText { get { return "Tree and Shrub Comments"; } }

        private VegetativePlotItemVmCollection GridVms
        {
            // Calls _Global on every access instead of caching the result. The grid binding, the
            // layer totals and InstanceIds each read whatever collection _Global returns at that
            // moment.
            get { return _Global.VegetativePlotItemVms(PlotMeasurementType.TAS, SiteVisitSequence); }
        }

        /// <summary>
        /// Collects ids from the summary and from every grid row. It can run before the control has
        /// finished construction, so a null summary or grid collection adds nothing instead of
        /// throwing.
        /// </summary>
        public override IEnumerable<Guid> InstanceIds
        {
            get
            {
                var ids = new List<Guid>();

                // ugly to check for null, but this may be called from the base control while we're still
                // constructing with initialization
                if (SummaryVm != null)
                {
                    ids.AddRange(SummaryVm.InstanceIds);
                }
                if (GridVms != null)
                {
                    // Row ids follow the summary's ids in grid order, and duplicates between rows
                    // or with the summary are kept.
                    foreach (var vm in GridVms)
                    {
                        ids.AddRange(vm.InstanceIds);
                    }
                }

                return ids;
            }
        }

        private PlotMeasurement PlotMeasurement
        {
            // Read only in OnLoad, where it is handed to the grid before the grid loads.
            get { return _Global.PlotMeasurement(PlotMeasurementType.TAS, SiteVisitSequence); }
        }

        private VegetativeLayerSummaryVm SummaryVm
        {
            // Feeds the six bound percent boxes and supplies the first ids in InstanceIds. It may
            // be null during construction, which is why InstanceIds checks it.
            get { return _Global.VegetativeLayerSummaryVm(PlotMeasurementType.TAS, SiteVisitSequence); }
        }

        public override string View { get { return _COMMENTS_LABEL; } }

        #endregion Properties

        #region Methods

        /// <summary>
        /// The x positions 254, 353 and 455 fall between the A, B1, B2 and seedling columns of the
        /// designer layout. They must be moved whenever those controls are moved.
        /// </summary>
        private void CtrlTreeAndShrub_Paint(object sender, PaintEventArgs e)
        {
            // Each line runs from y 15 down to y 180, one pixel past the grid's top edge at y 179,
            // so the dividers meet the grid.
            Pen blackPen = new Pen(Color.Black, 2);
            // Draw three dividing lines.
            e.Graphics.DrawLine(blackPen, 254, 15, 254, 180);
            e.Graphics.DrawLine(blackPen, 353, 15, 353, 180);
            e.Graphics.DrawLine(blackPen, 455, 15, 455, 180);
            // The pen wraps a GDI object, so it is disposed after each paint.
            blackPen.Dispose();
        }

        /// <summary>
        /// Sums Percentage over every coverage, in every grid row, whose ForestCoverLayer matches
        /// exactly, including case. No match, or an empty grid, gives 0 before formatting. For
        /// example, rows with A coverages of 15 and 20 give 35 for layer "A".
        /// </summary>
        private string GetTotalMeasuredPercent(string forestCoverLayer)
        {
            // Unlike InstanceIds, this does not test GridVms for null. It is only called from
            // SetTotalMeasurePercent, which runs from OnLoad and the grid handlers, after the grid
            // has been bound to the collection.
            return GridVms
                .SelectMany(vm => vm.Coverages)
                .Where(coverage => coverage.ForestCoverLayer == forestCoverLayer)
                .Sum(coverage => coverage.Percentage)
                .FloatToCodedString();
        }

        /// <summary>
        /// Controls are created before base.Initialize, which can rely on them existing.
        /// </summary>
        protected override void Initialize()
        {
            InitializeComponent();
            base.Initialize();
        }

        /// <summary>
        /// Any cell edit causes all three layer totals to be recomputed from GridVms.
        /// </summary>
        private void OnCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            SetTotalMeasurePercent();
        }

        /// <summary>
        /// Returns true to report that F5 was handled.
        /// </summary>
        protected override bool OnF5()
        {
            // Switches views without first checking the grid or summary values.
            ViewManager.SwitchToView<CtrlHerbAndMoss>();
            return true;
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            base.OnLoad(sender, e);

            // Subscribed here, not in the designer, so the dividers are drawn only after the
            // control has loaded.
            this.Paint += CtrlTreeAndShrub_Paint;
            // The grid needs its PlotMeasurement before OnLoad, which runs on that measurement;
            // OnLoad itself is called only after base.OnLoad has set things up.
            _dgvVegetativePlotItemVm.PlotMeasurement = PlotMeasurement;
            _dgvVegetativePlotItemVm.OnLoad();
            // Set after the grid's own OnLoad, so any AutoSize change made during that load does
            // not last, and the grid keeps its designer size of 580 by 212.
            _dgvVegetativePlotItemVm.AutoSize = false;

            // Totals are computed after SetBindings, which fills the calculated boxes with the
            // summary's stored values, so the boxes show the grid sums from the first paint.
            SetBindings();
            SetTotalMeasurePercent();
            // Handlers are attached only after the queued call runs, once the grid has been bound
            // and loaded. Rows and values filled in during binding therefore do not recalculate
            // the totals one change at a time; the SetTotalMeasurePercent call above covers the
            // initial state.
            this.BeginInvoke((Action)(() =>
            {
                _dgvVegetativePlotItemVm.CellValueChanged += OnCellValueChanged;
                _dgvVegetativePlotItemVm.RowsRemoved += OnRowRemoved;
            }));
        }

        /// <summary>
        /// Deleted rows can take coverages with them, so the totals are recalculated after each
        /// removal.
        /// </summary>
        private void OnRowRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            SetTotalMeasurePercent();
        }

        private void SetBindings()
        {
            // All six boxes share one BindingSource over SummaryVm, so they track a single current
            // item.
            BindingSource bs = new BindingSource { DataSource = SummaryVm };
            _tbLayerAEstimatePercent.Bind(bs);
            _tbLayerACalculatedPercent.Bind(bs);
            _tbLayerB1EstimatePercent.Bind(bs);
            _tbLayerB1CalculatedPercent.Bind(bs);
            _tbLayerB2EstimatePercent.Bind(bs);
            _tbLayerB2CalculatedPercent.Bind(bs);

            // The grid binds to the same GridVms collection that the totals are summed from.
            _dgvVegetativePlotItemVm.BindSource(GridVms);
        }

        protected override void SetMetadata()
        {
            // _Metadata is read only after base.SetMetadata has run, so the base step must stay
            // first.
            base.SetMetadata();

            // This cast throws if the base control supplies metadata of another type. This view
            // expects HamTasViewMetadata.
            var metadata = (HamTasViewMetadata)_Metadata;

            // The grid takes the TAS grid part of the metadata. In the boxes below, layer A maps
            // to the Tree entries, B1 to the TallShrubs entries and B2 to the LowShrubs entries,
            // each with an Estimated and a Measured percentage.
            _dgvVegetativePlotItemVm.SetMetadata(metadata.TasGridMetadata);
            _lblLayerEstimatePercent.SetMetadata(metadata.LblEstimatedTotalPercent);
            _tbLayerAEstimatePercent.SetMetadata(metadata.TreeEstimatedPercentage);
            _lblLayerCalculatedPercent.SetMetadata(metadata.LblMeasuredTotalPercent);
            _tbLayerACalculatedPercent.SetMetadata(metadata.TreeMeasuredPercentage);
            _tbLayerB1EstimatePercent.SetMetadata(metadata.TallShrubsEstimatedPercentage);
            _tbLayerB1CalculatedPercent.SetMetadata(metadata.TallShrubsMeasuredPercentage);
            _tbLayerB2EstimatePercent.SetMetadata(metadata.LowShrubsEstimatedPercentage);
            _tbLayerB2CalculatedPercent.SetMetadata(metadata.LowShrubsMeasuredPercentage);

            // higher level shrubs/trees metadata
            _lblOverallCoverLayer.SetMetadata(metadata.LblOverallCoverLayer);
            _lblA.SetMetadata(metadata.LblA);
            _lblA_2.SetMetadata(metadata.LblA_2);
            _lblGreater10m.SetMetadata(metadata.LblGreater10m);
            _lblB1.SetMetadata(metadata.LblB1);
            _lblB1_2.SetMetadata(metadata.LblB1_2);
            _lbl2to10m.SetMetadata(metadata.Lbl2to10m);
            _lblB2.SetMetadata(metadata.LblB2);
            _lblB2_2.SetMetadata(metadata.LblB2_2);
            _lblLess2m.SetMetadata(metadata.LblLess2m);
            _lblSeedlings.SetMetadata(metadata.LblSeedlings);
            _lblDhDwDr.SetMetadata(metadata.LblDhDwDr);
            _lblF5HerbAndMoss.SetMetadata(metadata.LblF5HerbAndMoss);
            // This overwrites any text the metadata set on this label, so it must stay after the
            // SetMetadata call above.
            _lblF5HerbAndMoss.Text = "F5 - Tree and Shrub";
        }

        /// <summary>
        /// Overwrites the calculated-percent boxes directly. Their bound values are replaced on
        /// each recalculation, so any edit typed into those boxes does not last past the next grid
        /// change.
        /// </summary>
        private void SetTotalMeasurePercent()
        {
            // The layer codes must match the ForestCoverLayer values stored on the coverages. A
            // code with no matching coverages quietly shows a total of 0.
            _tbLayerACalculatedPercent.Text = GetTotalMeasuredPercent("A");
            _tbLayerB1CalculatedPercent.Text = GetTotalMeasuredPercent("B1");
            _tbLayerB2CalculatedPercent.Text = GetTotalMeasuredPercent("B2");
        }

        #endregion Methods

        /// <summary>
        /// Rows come from GridVms through BindSource. CellValueChanged and RowsRemoved on this grid
        /// drive the calculated totals once OnLoad's queued call has attached them.
        /// </summary>
        private Common.Grid.Ecology.VegetativePlotItemVmGrid _dgvVegetativePlotItemVm;
        private Common.UI.Labels.MetadataLabel _lblLayerEstimatePercent;
        private Common.UI.Labels.MetadataLabel _lblOverallCoverLayer;
        private Common.UI.Labels.MetadataLabel _lblA;
        private Common.UI.Labels.MetadataLabel _lblB1;
        private Common.UI.Labels.MetadataLabel _lblB2;
        private Common.UI.Textboxes.MetadataTextBox _tbLayerAEstimatePercent;
        /// <summary>
        /// Bound to SummaryVm like the estimate boxes, but its Text is overwritten with the layer A
        /// grid sum at load and on each grid change.
        /// </summary>
        private Common.UI.Textboxes.MetadataTextBox _tbLayerACalculatedPercent;
        private Common.UI.Textboxes.MetadataTextBox _tbLayerB1EstimatePercent;
        private Common.UI.Labels.MetadataLabel _lblLayerCalculatedPercent;
        private Common.UI.Textboxes.MetadataTextBox _tbLayerB1CalculatedPercent;
        private Common.UI.Textboxes.MetadataTextBox _tbLayerB2EstimatePercent;
        private Common.UI.Textboxes.MetadataTextBox _tbLayerB2CalculatedPercent;

        private Common.UI.Labels.MetadataLabel _lblA_2;
        private Common.UI.Labels.MetadataLabel _lblGreater10m;
        private Common.UI.Labels.MetadataLabel _lblB1_2;
        private Common.UI.Labels.MetadataLabel _lblB2_2;
        private Common.UI.Labels.MetadataLabel _lbl2to10m;
        private Common.UI.Labels.MetadataLabel _lblLess2m;
        private Common.UI.Labels.MetadataLabel _lblSeedlings;
        private Common.UI.Labels.MetadataLabel _lblDhDwDr;
        private Common.UI.Labels.MetadataLabel _lblF5HerbAndMoss;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only designer-managed components are disposed here. Child controls in Controls are
            // disposed by the base Control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call must still run when disposing is false, so the base class can release
            // its own resources.
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._lblF5HerbAndMoss = new Common.UI.Labels.MetadataLabel();
            this._lblDhDwDr = new Common.UI.Labels.MetadataLabel();
            this._lblSeedlings = new Common.UI.Labels.MetadataLabel();
            this._lblLess2m = new Common.UI.Labels.MetadataLabel();
            this._lbl2to10m = new Common.UI.Labels.MetadataLabel();
            this._lblB2_2 = new Common.UI.Labels.MetadataLabel();
            this._lblB1_2 = new Common.UI.Labels.MetadataLabel();
            this._lblGreater10m = new Common.UI.Labels.MetadataLabel();
            this._lblA_2 = new Common.UI.Labels.MetadataLabel();
            this._tbLayerB2CalculatedPercent = new Common.UI.Textboxes.MetadataTextBox();
            this._tbLayerB2EstimatePercent = new Common.UI.Textboxes.MetadataTextBox();
            this._tbLayerB1CalculatedPercent = new Common.UI.Textboxes.MetadataTextBox();
            this._lblLayerCalculatedPercent = new Common.UI.Labels.MetadataLabel();
            this._tbLayerB1EstimatePercent = new Common.UI.Textboxes.MetadataTextBox();
            this._tbLayerACalculatedPercent = new Common.UI.Textboxes.MetadataTextBox();
            this._tbLayerAEstimatePercent = new Common.UI.Textboxes.MetadataTextBox();
            this._lblB2 = new Common.UI.Labels.MetadataLabel();
            this._lblB1 = new Common.UI.Labels.MetadataLabel();
            this._lblA = new Common.UI.Labels.MetadataLabel();
            this._lblOverallCoverLayer = new Common.UI.Labels.MetadataLabel();
            this._lblLayerEstimatePercent = new Common.UI.Labels.MetadataLabel();
            this._dgvVegetativePlotItemVm = new Common.Grid.Ecology.VegetativePlotItemVmGrid();
            ((System.ComponentModel.ISupportInitialize)(this._dgvVegetativePlotItemVm)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblF5HerbAndMoss
            // 
            this._lblF5HerbAndMoss.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
            this._lblF5HerbAndMoss.Location = new System.Drawing.Point(18, 403);
            this._lblF5HerbAndMoss.Name = "_lblF5HerbAndMoss";
            this._lblF5HerbAndMoss.Size = new System.Drawing.Size(602, 26);
            this._lblF5HerbAndMoss.TabIndex = 32;
            this._lblF5HerbAndMoss.Text = "F5 - Herb and Moss";
            this._lblF5HerbAndMoss.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _lblDhDwDr
            // 
            this._lblDhDwDr.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblDhDwDr.Location = new System.Drawing.Point(460, 136);
            this._lblDhDwDr.Name = "_lblDhDwDr";
            this._lblDhDwDr.Size = new System.Drawing.Size(139, 28);
            this._lblDhDwDr.TabIndex = 31;
            this._lblDhDwDr.Text = "Dh     Dw     Dr";
            this._lblDhDwDr.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _lblSeedlings
            // 
            this._lblSeedlings.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblSeedlings.Location = new System.Drawing.Point(457, 96);
            this._lblSeedlings.Name = "_lblSeedlings";
            this._lblSeedlings.Size = new System.Drawing.Size(143, 40);
            this._lblSeedlings.TabIndex = 30;
            this._lblSeedlings.Text = "Seedlings < 2 Yr\r\nold (5.64m plot)";
            this._lblSeedlings.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblLess2m
            // 
            this._lblLess2m.AutoSize = true;
            this._lblLess2m.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblLess2m.Location = new System.Drawing.Point(374, 136);
            this._lblLess2m.Name = "_lblLess2m";
            this._lblLess2m.Size = new System.Drawing.Size(58, 25);
            this._lblLess2m.TabIndex = 29;
            this._lblLess2m.Text = "< 2m";
            this._lblLess2m.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _lbl2to10m
            // 
            this._lbl2to10m.AutoSize = true;
            this._lbl2to10m.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lbl2to10m.Location = new System.Drawing.Point(269, 136);
            this._lbl2to10m.Name = "_lbl2to10m";
            this._lbl2to10m.Size = new System.Drawing.Size(70, 25);
            this._lbl2to10m.TabIndex = 28;
            this._lbl2to10m.Text = "2-10m";
            this._lbl2to10m.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _lblB2_2
            // 
            this._lblB2_2.AutoSize = true;
            this._lblB2_2.Font = new System.Drawing.Font("Segoe UI", 14.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblB2_2.Location = new System.Drawing.Point(385, 108);
            this._lblB2_2.Name = "_lblB2_2";
            this._lblB2_2.Size = new System.Drawing.Size(35, 25);
            this._lblB2_2.TabIndex = 27;
            this._lblB2_2.Text = "B2";
            this._lblB2_2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _lblB1_2
            // 
            this._lblB1_2.AutoSize = true;
            this._lblB1_2.Font = new System.Drawing.Font("Segoe UI", 14.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblB1_2.Location = new System.Drawing.Point(286, 108);
            this._lblB1_2.Name = "_lblB1_2";
            this._lblB1_2.Size = new System.Drawing.Size(35, 25);
            this._lblB1_2.TabIndex = 26;
            this._lblB1_2.Text = "B1";
            this._lblB1_2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _lblGreater10m
            // 
            this._lblGreater10m.AutoSize = true;
            this._lblGreater10m.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblGreater10m.Location = new System.Drawing.Point(176, 136);
            this._lblGreater10m.Name = "_lblGreater10m";
            this._lblGreater10m.Size = new System.Drawing.Size(69, 25);
            this._lblGreater10m.TabIndex = 25;
            this._lblGreater10m.Text = "> 10m";
            this._lblGreater10m.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _lblA_2
            // 
            this._lblA_2.AutoSize = true;
            this._lblA_2.Font = new System.Drawing.Font("Segoe UI", 14.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblA_2.Location = new System.Drawing.Point(202, 108);
            this._lblA_2.Name = "_lblA_2";
            this._lblA_2.Size = new System.Drawing.Size(25, 25);
            this._lblA_2.TabIndex = 24;
            this._lblA_2.Text = "A";
            this._lblA_2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _tbLayerB2CalculatedPercent
            // 
            this._tbLayerB2CalculatedPercent.AllowFocus = true;
            this._tbLayerB2CalculatedPercent.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tbLayerB2CalculatedPercent.Location = new System.Drawing.Point(382, 74);
            this._tbLayerB2CalculatedPercent.Name = "_tbLayerB2CalculatedPercent";
            this._tbLayerB2CalculatedPercent.Size = new System.Drawing.Size(41, 23);
            this._tbLayerB2CalculatedPercent.TabIndex = 5;
            this._tbLayerB2CalculatedPercent.Tag = "_tbSlopePercent";
            // 
            // _tbLayerB2EstimatePercent
            // 
            this._tbLayerB2EstimatePercent.AllowFocus = true;
            this._tbLayerB2EstimatePercent.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tbLayerB2EstimatePercent.Location = new System.Drawing.Point(382, 44);
            this._tbLayerB2EstimatePercent.Name = "_tbLayerB2EstimatePercent";
            this._tbLayerB2EstimatePercent.Size = new System.Drawing.Size(41, 23);
            this._tbLayerB2EstimatePercent.TabIndex = 2;
            this._tbLayerB2EstimatePercent.Tag = "_tbSlopePercent";
            // 
            // _tbLayerB1CalculatedPercent
            // 
            this._tbLayerB1CalculatedPercent.AllowFocus = true;
            this._tbLayerB1CalculatedPercent.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tbLayerB1CalculatedPercent.Location = new System.Drawing.Point(283, 74);
            this._tbLayerB1CalculatedPercent.Name = "_tbLayerB1CalculatedPercent";
            this._tbLayerB1CalculatedPercent.Size = new System.Drawing.Size(41, 23);
            this._tbLayerB1CalculatedPercent.TabIndex = 4;
            this._tbLayerB1CalculatedPercent.Tag = "_tbSlopePercent";
            // 
            // _lblLayerCalculatedPercent
            // 
            this._lblLayerCalculatedPercent.CausesValidation = false;
            this._lblLayerCalculatedPercent.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
            this._lblLayerCalculatedPercent.Location = new System.Drawing.Point(18, 78);
            this._lblLayerCalculatedPercent.Name = "_lblLayerCalculatedPercent";
            this._lblLayerCalculatedPercent.Size = new System.Drawing.Size(154, 18);
            this._lblLayerCalculatedPercent.TabIndex = 20;
            this._lblLayerCalculatedPercent.Text = "Layer Calculated%:";
            this._lblLayerCalculatedPercent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _tbLayerB1EstimatePercent
            // 
            this._tbLayerB1EstimatePercent.AllowFocus = true;
            this._tbLayerB1EstimatePercent.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tbLayerB1EstimatePercent.Location = new System.Drawing.Point(283, 44);
            this._tbLayerB1EstimatePercent.Name = "_tbLayerB1EstimatePercent";
            this._tbLayerB1EstimatePercent.Size = new System.Drawing.Size(41, 23);
            this._tbLayerB1EstimatePercent.TabIndex = 1;
            this._tbLayerB1EstimatePercent.Tag = "_tbSlopePercent";
            // 
            // _tbLayerACalculatedPercent
            // 
            this._tbLayerACalculatedPercent.AllowFocus = true;
            this._tbLayerACalculatedPercent.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tbLayerACalculatedPercent.Location = new System.Drawing.Point(196, 74);
            this._tbLayerACalculatedPercent.Name = "_tbLayerACalculatedPercent";
            this._tbLayerACalculatedPercent.Size = new System.Drawing.Size(41, 23);
            this._tbLayerACalculatedPercent.TabIndex = 3;
            this._tbLayerACalculatedPercent.Tag = "_tbSlopePercent";
            // 
            // _tbLayerAEstimatePercent
            // 
            this._tbLayerAEstimatePercent.AllowFocus = true;
            this._tbLayerAEstimatePercent.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tbLayerAEstimatePercent.Location = new System.Drawing.Point(196, 44);
            this._tbLayerAEstimatePercent.Name = "_tbLayerAEstimatePercent";
            this._tbLayerAEstimatePercent.Size = new System.Drawing.Size(41, 23);
            this._tbLayerAEstimatePercent.TabIndex = 0;
            this._tbLayerAEstimatePercent.Tag = "_tbSlopePercent";
            // 
            // _lblB2
            // 
            this._lblB2.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
            this._lblB2.Location = new System.Drawing.Point(383, 14);
            this._lblB2.Name = "_lblB2";
            this._lblB2.Size = new System.Drawing.Size(40, 16);
            this._lblB2.TabIndex = 16;
            this._lblB2.Text = "B2";
            this._lblB2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _lblB1
            // 
            this._lblB1.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
            this._lblB1.Location = new System.Drawing.Point(284, 14);
            this._lblB1.Name = "_lblB1";
            this._lblB1.Size = new System.Drawing.Size(40, 16);
            this._lblB1.TabIndex = 15;
            this._lblB1.Text = "B1";
            this._lblB1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _lblA
            // 
            this._lblA.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
            this._lblA.Location = new System.Drawing.Point(193, 14);
            this._lblA.Name = "_lblA";
            this._lblA.Size = new System.Drawing.Size(40, 16);
            this._lblA.TabIndex = 14;
            this._lblA.Text = "A";
            this._lblA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _lblOverallCoverLayer
            // 
            this._lblOverallCoverLayer.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
            this._lblOverallCoverLayer.Location = new System.Drawing.Point(18, 10);
            this._lblOverallCoverLayer.Name = "_lblOverallCoverLayer";
            this._lblOverallCoverLayer.Size = new System.Drawing.Size(154, 22);
            this._lblOverallCoverLayer.TabIndex = 13;
            this._lblOverallCoverLayer.Text = "Overall Cover Lyr:";
            this._lblOverallCoverLayer.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _lblLayerEstimatePercent
            // 
            this._lblLayerEstimatePercent.CausesValidation = false;
            this._lblLayerEstimatePercent.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold);
            this._lblLayerEstimatePercent.Location = new System.Drawing.Point(18, 48);
            this._lblLayerEstimatePercent.Name = "_lblLayerEstimatePercent";
            this._lblLayerEstimatePercent.Size = new System.Drawing.Size(154, 18);
            this._lblLayerEstimatePercent.TabIndex = 12;
            this._lblLayerEstimatePercent.Text = "Layer Estimate%:";
            this._lblLayerEstimatePercent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _dgvVegetativePlotItemVm
            // 
            this._dgvVegetativePlotItemVm.Location = new System.Drawing.Point(60, 179);
            this._dgvVegetativePlotItemVm.Name = "_dgvVegetativePlotItemVm";
            this._dgvVegetativePlotItemVm.Size = new System.Drawing.Size(580, 212);
            this._dgvVegetativePlotItemVm.TabIndex = 6;
            // 
            // CtrlTreeAndShrub
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._lblF5HerbAndMoss);
            this.Controls.Add(this._lblDhDwDr);
            this.Controls.Add(this._lblSeedlings);
            this.Controls.Add(this._lblLess2m);
            this.Controls.Add(this._lbl2to10m);
            this.Controls.Add(this._lblB2_2);
            this.Controls.Add(this._lblB1_2);
            this.Controls.Add(this._lblGreater10m);
            this.Controls.Add(this._lblA_2);
            this.Controls.Add(this._tbLayerB2CalculatedPercent);
            this.Controls.Add(this._tbLayerB2EstimatePercent);
            this.Controls.Add(this._tbLayerB1CalculatedPercent);
            this.Controls.Add(this._lblLayerCalculatedPercent);
            this.Controls.Add(this._tbLayerB1EstimatePercent);
            this.Controls.Add(this._tbLayerACalculatedPercent);
            this.Controls.Add(this._tbLayerAEstimatePercent);
            this.Controls.Add(this._lblB2);
            this.Controls.Add(this._lblB1);
            this.Controls.Add(this._lblA);
            this.Controls.Add(this._lblOverallCoverLayer);
            this.Controls.Add(this._lblLayerEstimatePercent);
            this.Controls.Add(this._dgvVegetativePlotItemVm);
            this.Name = "CtrlTreeAndShrub";
            this.Size = new System.Drawing.Size(640, 480);
            ((System.ComponentModel.ISupportInitialize)(this._dgvVegetativePlotItemVm)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
