/*
 * Shows and edits tree and shrub cover for one plot visit: a grid of vegetative plot items, plus
 * estimate and calculated percent boxes for layers A, B1 and B2. Every data property reads from
 * _Global on each access, keyed by the TAS measurement type and the form's SiteVisitSequence.
 * OnLoad binds the summary view model to the six boxes and the item collection to the grid, then
 * fills the calculated boxes by summing coverage percentages per layer. Grid cell edits and row
 * removals recompute those sums. Dirty checks, saving and validation cover both the TAS and HAM
 * measurements, and F5 moves on to the Herb and Moss form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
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
using SYDAFEN.Common.Processor.View.Metadata.View.Ecology;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Forms.Comments;
using SYDAFEN.Common.UI.Labels;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.ViewModel.Model.Ecology;
using SYDAFEN.Mobile.Grid.Events.Arguments;
using SYDAFEN.Mobile.UI.Forms.Core;
using DataGridViewRowsRemovedEventArgs = SYDAFEN.Mobile.Grid.Events.Arguments.DataGridViewRowsRemovedEventArgs;
using DataGridViewCellEventArgs = SYDAFEN.Mobile.Grid.Events.Arguments.DataGridViewCellEventArgs;

namespace SYDAFEN.Mobile.UI.Forms.Ecology
{
    public class FormTreeAndShrub : ToggleForm
    {
        /// <summary>
        /// Serves as the label and key of the comment source and also as the View name, so changing
        /// it changes both.
        /// </summary>
        const string _COMMENTS_LABEL = "Tree And Shrub";

        #region Designer

        private IContainer components;
        private VegetativePlotItemVmGrid _dgvVegetativePlotItemVm;
        private ToolTipLabel _lblToolTip;
        private DataGridTableStyle dataGridTableStyle1;
        private MetadataTextBox _tbLayerB2CalculatedPercent;
        private MetadataTextBox _tbLayerB2EstimatePercent;
        private MetadataTextBox _tbLayerB1CalculatedPercent;
        private MetadataLabel _lblLayerCalculatedPercent;
        private MetadataTextBox _tbLayerB1EstimatePercent;
        private MetadataTextBox _tbLayerACalculatedPercent;
        private MetadataTextBox _tbLayerAEstimatePercent;
        private MetadataLabel _lblB2;
        private MetadataLabel _lblB1;
        private MetadataLabel _lblA;
        private MetadataLabel _lblOverallCoverLayer;
        private MetadataLabel _lblLayerEstimatePercent;
        private MetadataLabel _lblDhDwDr;
        private MetadataLabel _lblSeedlings;
        private MetadataLabel _lblLess2m;
        private MetadataLabel _lbl2to10m;
        private MetadataLabel _lblB2_2;
        private MetadataLabel _lblB1_2;
        private MetadataLabel _lblGreater10m;
        private MetadataLabel _lblA_2;
        private MetadataLabel _lblF5HerbAndMoss;

        /// <summary>
        /// Disposes the container only on an explicit Dispose, not from a finalizer, then lets the
        /// base form release its own resources.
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
        /// Lays out every control at fixed pixel positions on a 640 by 480 client area authored at
        /// 192 dpi, and AutoScaleMode.Dpi rescales them for the device. The hard-coded x values in
        /// CtrlTreeAndShrub_Paint depend on these positions, so moving a column means changing both
        /// places. Tab order runs across the three estimate boxes (0 to 2), then the three
        /// calculated boxes (3 to 5), then the grid (6).
        /// </summary>
        private void InitializeComponent()
        {
            this._dgvVegetativePlotItemVm = new VegetativePlotItemVmGrid();
            this.dataGridTableStyle1 = new DataGridTableStyle();
            this._lblToolTip = new ToolTipLabel();
            this._tbLayerB2CalculatedPercent = new MetadataTextBox();
            this._tbLayerB2EstimatePercent = new MetadataTextBox();
            this._tbLayerB1CalculatedPercent = new MetadataTextBox();
            this._lblLayerCalculatedPercent = new MetadataLabel();
            this._tbLayerB1EstimatePercent = new MetadataTextBox();
            this._tbLayerACalculatedPercent = new MetadataTextBox();
            this._tbLayerAEstimatePercent = new MetadataTextBox();
            this._lblB2 = new MetadataLabel();
            this._lblB1 = new MetadataLabel();
            this._lblA = new MetadataLabel();
            this._lblOverallCoverLayer = new MetadataLabel();
            this._lblLayerEstimatePercent = new MetadataLabel();
            this._lblDhDwDr = new MetadataLabel();
            this._lblSeedlings = new MetadataLabel();
            this._lblLess2m = new MetadataLabel();
            this._lbl2to10m = new MetadataLabel();
            this._lblB2_2 = new MetadataLabel();
            this._lblB1_2 = new MetadataLabel();
            this._lblGreater10m = new MetadataLabel();
            this._lblA_2 = new MetadataLabel();
            this._lblF5HerbAndMoss = new MetadataLabel();
            this.SuspendLayout();
            // 
            // _dgvVegetativePlotItemVm
            // 
            this._dgvVegetativePlotItemVm.BackColor = Color.FromArgb(128, 128, 128);
            this._dgvVegetativePlotItemVm.Location = new Point(43, 200);
            this._dgvVegetativePlotItemVm.Name = "_dgvVegetativePlotItemVm";
            this._dgvVegetativePlotItemVm.RowHeadersVisible = false;
            this._dgvVegetativePlotItemVm.Size = new Size(552, 247);
            this._dgvVegetativePlotItemVm.TabIndex = 6;
            // 
            // _lblToolTip
            // 
            this._lblToolTip.Location = new Point(0, 0);
            this._lblToolTip.Name = "_lblToolTip";
            this._lblToolTip.Size = new Size(637, 30);
            // 
            // _tbLayerB2CalculatedPercent
            // 
            this._tbLayerB2CalculatedPercent.AllowFocus = true;
            this._tbLayerB2CalculatedPercent.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            this._tbLayerB2CalculatedPercent.Location = new Point(368, 98);
            this._tbLayerB2CalculatedPercent.Name = "_tbLayerB2CalculatedPercent";
            this._tbLayerB2CalculatedPercent.Size = new Size(71, 23);
            this._tbLayerB2CalculatedPercent.TabIndex = 5;
            this._tbLayerB2CalculatedPercent.Tag = "B2CalculatedPercent";
            // 
            // _tbLayerB2EstimatePercent
            // 
            this._tbLayerB2EstimatePercent.AllowFocus = true;
            this._tbLayerB2EstimatePercent.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            this._tbLayerB2EstimatePercent.Location = new Point(368, 58);
            this._tbLayerB2EstimatePercent.Name = "_tbLayerB2EstimatePercent";
            this._tbLayerB2EstimatePercent.Size = new Size(71, 23);
            this._tbLayerB2EstimatePercent.TabIndex = 2;
            this._tbLayerB2EstimatePercent.Tag = "B2EstimatePercent";
            // 
            // _tbLayerB1CalculatedPercent
            // 
            this._tbLayerB1CalculatedPercent.AllowFocus = true;
            this._tbLayerB1CalculatedPercent.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            this._tbLayerB1CalculatedPercent.Location = new Point(269, 98);
            this._tbLayerB1CalculatedPercent.Name = "_tbLayerB1CalculatedPercent";
            this._tbLayerB1CalculatedPercent.Size = new Size(71, 23);
            this._tbLayerB1CalculatedPercent.TabIndex = 4;
            this._tbLayerB1CalculatedPercent.Tag = "B1CalculatedPercent";
            // 
            // _lblLayerCalculatedPercent
            // 
            this._lblLayerCalculatedPercent.Font = new Font("Tahoma", 6F, FontStyle.Bold);
            this._lblLayerCalculatedPercent.Location = new Point(7, 104);
            this._lblLayerCalculatedPercent.Name = "_lblLayerCalculatedPercent";
            this._lblLayerCalculatedPercent.Size = new Size(175, 18);
            this._lblLayerCalculatedPercent.Text = "Layer Calculated%:";
            // 
            // _tbLayerB1EstimatePercent
            // 
            this._tbLayerB1EstimatePercent.AllowFocus = true;
            this._tbLayerB1EstimatePercent.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            this._tbLayerB1EstimatePercent.Location = new Point(269, 58);
            this._tbLayerB1EstimatePercent.Name = "_tbLayerB1EstimatePercent";
            this._tbLayerB1EstimatePercent.Size = new Size(71, 23);
            this._tbLayerB1EstimatePercent.TabIndex = 1;
            this._tbLayerB1EstimatePercent.Tag = "B1EstimatePercent";
            // 
            // _tbLayerACalculatedPercent
            // 
            this._tbLayerACalculatedPercent.AllowFocus = true;
            this._tbLayerACalculatedPercent.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            this._tbLayerACalculatedPercent.Location = new Point(182, 98);
            this._tbLayerACalculatedPercent.Name = "_tbLayerACalculatedPercent";
            this._tbLayerACalculatedPercent.Size = new Size(71, 23);
            this._tbLayerACalculatedPercent.TabIndex = 3;
            this._tbLayerACalculatedPercent.Tag = "ACalcuatedPercent";
            // 
            // _tbLayerAEstimatePercent
            // 
            this._tbLayerAEstimatePercent.AllowFocus = true;
            this._tbLayerAEstimatePercent.Font = new Font("Tahoma", 7F, FontStyle.Regular);
            this._tbLayerAEstimatePercent.Location = new Point(182, 58);
            this._tbLayerAEstimatePercent.Name = "_tbLayerAEstimatePercent";
            this._tbLayerAEstimatePercent.Size = new Size(71, 23);
            this._tbLayerAEstimatePercent.TabIndex = 0;
            this._tbLayerAEstimatePercent.Tag = "AEstimatePercent";
            // 
            // _lblB2
            // 
            this._lblB2.Font = new Font("Tahoma", 7F, FontStyle.Bold);
            this._lblB2.Location = new Point(383, 33);
            this._lblB2.Name = "_lblB2";
            this._lblB2.Size = new Size(40, 30);
            this._lblB2.Text = "B2";
            this._lblB2.TextAlign = ContentAlignment.TopCenter;
            // 
            // _lblB1
            // 
            this._lblB1.Font = new Font("Tahoma", 7F, FontStyle.Bold);
            this._lblB1.Location = new Point(284, 33);
            this._lblB1.Name = "_lblB1";
            this._lblB1.Size = new Size(40, 30);
            this._lblB1.Text = "B1";
            this._lblB1.TextAlign = ContentAlignment.TopCenter;
            // 
            // _lblA
            // 
            this._lblA.Font = new Font("Tahoma", 7F, FontStyle.Bold);
            this._lblA.Location = new Point(199, 33);
            this._lblA.Name = "_lblA";
            this._lblA.Size = new Size(40, 30);
            this._lblA.Text = "A";
            this._lblA.TextAlign = ContentAlignment.TopCenter;
            // 
            // _lblOverallCoverLayer
            // 
            this._lblOverallCoverLayer.Font = new Font("Tahoma", 6F, FontStyle.Bold);
            this._lblOverallCoverLayer.Location = new Point(7, 36);
            this._lblOverallCoverLayer.Name = "_lblOverallCoverLayer";
            this._lblOverallCoverLayer.Size = new Size(175, 22);
            this._lblOverallCoverLayer.Text = "Overall Cover Lyr:";
            // 
            // _lblLayerEstimatePercent
            // 
            this._lblLayerEstimatePercent.Font = new Font("Tahoma", 6F, FontStyle.Bold);
            this._lblLayerEstimatePercent.Location = new Point(7, 65);
            this._lblLayerEstimatePercent.Name = "_lblLayerEstimatePercent";
            this._lblLayerEstimatePercent.Size = new Size(175, 25);
            this._lblLayerEstimatePercent.Text = "Layer Estimate%:";
            // 
            // _lblDhDwDr
            // 
            this._lblDhDwDr.Font = new Font("Tahoma", 7F, FontStyle.Bold);
            this._lblDhDwDr.Location = new Point(459, 164);
            this._lblDhDwDr.Name = "_lblDhDwDr";
            this._lblDhDwDr.Size = new Size(149, 33);
            this._lblDhDwDr.Text = "Dh   Dw   Dr";
            this._lblDhDwDr.TextAlign = ContentAlignment.TopCenter;
            // 
            // _lblSeedlings
            // 
            this._lblSeedlings.Font = new Font("Tahoma", 7F, FontStyle.Bold);
            this._lblSeedlings.Location = new Point(456, 55);
            this._lblSeedlings.Name = "_lblSeedlings";
            this._lblSeedlings.Size = new Size(160, 90);
            this._lblSeedlings.Text = "Seedlings < 2 Yr\r\nold (5.64m plot)";
            this._lblSeedlings.TextAlign = ContentAlignment.TopCenter;
            // 
            // _lblLess2m
            // 
            this._lblLess2m.Font = new Font("Tahoma", 7F, FontStyle.Bold);
            this._lblLess2m.Location = new Point(376, 166);
            this._lblLess2m.Name = "_lblLess2m";
            this._lblLess2m.Size = new Size(70, 31);
            this._lblLess2m.Text = "< 2m";
            this._lblLess2m.TextAlign = ContentAlignment.TopCenter;
            // 
            // _lbl2to10m
            // 
            this._lbl2to10m.Font = new Font("Tahoma", 7F, FontStyle.Bold);
            this._lbl2to10m.Location = new Point(270, 166);
            this._lbl2to10m.Name = "_lbl2to10m";
            this._lbl2to10m.Size = new Size(70, 31);
            this._lbl2to10m.Text = "2-10m";
            this._lbl2to10m.TextAlign = ContentAlignment.TopCenter;
            // 
            // _lblB2_2
            // 
            this._lblB2_2.Font = new Font("Tahoma", 7F, FontStyle.Bold | FontStyle.Underline);
            this._lblB2_2.Location = new Point(372, 131);
            this._lblB2_2.Name = "_lblB2_2";
            this._lblB2_2.Size = new Size(60, 29);
            this._lblB2_2.Text = "B2";
            this._lblB2_2.TextAlign = ContentAlignment.TopCenter;
            // 
            // _lblB1_2
            // 
            this._lblB1_2.Font = new Font("Tahoma", 7F, FontStyle.Bold | FontStyle.Underline);
            this._lblB1_2.Location = new Point(274, 131);
            this._lblB1_2.Name = "_lblB1_2";
            this._lblB1_2.Size = new Size(60, 29);
            this._lblB1_2.Text = "B1";
            this._lblB1_2.TextAlign = ContentAlignment.TopCenter;
            // 
            // _lblGreater10m
            // 
            this._lblGreater10m.Font = new Font("Tahoma", 7F, FontStyle.Bold);
            this._lblGreater10m.Location = new Point(179, 166);
            this._lblGreater10m.Name = "_lblGreater10m";
            this._lblGreater10m.Size = new Size(70, 31);
            this._lblGreater10m.Text = "> 10m";
            this._lblGreater10m.TextAlign = ContentAlignment.TopCenter;
            // 
            // _lblA_2
            // 
            this._lblA_2.Font = new Font("Tahoma", 7F, FontStyle.Bold | FontStyle.Underline);
            this._lblA_2.Location = new Point(187, 132);
            this._lblA_2.Name = "_lblA_2";
            this._lblA_2.Size = new Size(60, 29);
            this._lblA_2.Text = "A";
            this._lblA_2.TextAlign = ContentAlignment.TopCenter;
            // 
            // _lblF5HerbAndMoss
            // 
            this._lblF5HerbAndMoss.Font = new Font("Tahoma", 7F, FontStyle.Bold);
            this._lblF5HerbAndMoss.Location = new Point(5, 453);
            this._lblF5HerbAndMoss.Name = "_lblF5HerbAndMoss";
            this._lblF5HerbAndMoss.Size = new Size(632, 26);
            this._lblF5HerbAndMoss.Text = "F5 - Herb and Moss";
            this._lblF5HerbAndMoss.TextAlign = ContentAlignment.TopCenter;
            // 
            // FormTreeAndShrub
            // 
            this.AutoScaleDimensions = new SizeF(192F, 192F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new Size(640, 480);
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
            this.Controls.Add(this._lblToolTip);
            this.Controls.Add(this._dgvVegetativePlotItemVm);
            this.Location = new Point(0, 52);
            this.Name = "FormTreeAndShrub";
            this.Text = "Tree and Shrub";
            this.ResumeLayout(false);
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Creates the controls only; no services are passed to the base form.
        /// </summary>
        public FormTreeAndShrub()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Forwards all services, the view info, the prior validation result and the visit sequence
        /// to the base form unchanged.
        /// </summary>
        public FormTreeAndShrub(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor,
            IToolTipChange toolTip, IValidator validator, ILookupCache lookupCache, IViewMetadataProvider viewMetadataProvider,
            IActiveView activeView, IUndo undo, IViewMappingProvider viewMappingProvider, ViewInfo viewInfo, ValidationResult validationResult, SiteVisitSequence? siteVisitSequence)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache, viewMetadataProvider,
                activeView, undo, viewMappingProvider, viewInfo, validationResult, siteVisitSequence)
        {
        }

        #endregion

        #region Properties and Backing Fields

        /// <summary>
        /// Returns a constant true, so the comments feature is offered for this screen whatever
        /// data is loaded.
        /// </summary>
        public override bool CanShowComments
        {
            get { return true; }
        }

        public override List<CommentSource> CommentSources
        {
            get
            {
                // The Normal and Regen measurements are both passed, while the current
                // SiteVisitSequence is passed separately as the last argument.
                var list = new List<CommentSource>
                {
                    new CommentSource(
                        _COMMENTS_LABEL, _COMMENTS_LABEL,
                        _Global.PlotMeasurement(PlotMeasurementType.TAS, SiteVisitSequence.Current),
                        _Global.PlotMeasurement(PlotMeasurementType.TAS, SiteVisitSequence.Previous),
                        string.Empty,
                        default(int),
                        SiteVisitSequence)
                };
                // A new single-item list is built on every read, so a caller that changes the
                // returned list does not affect later reads.
                return list;
            }
        }

        public override string CommentsTitleText
        {
            get
            {
                return "Tree and Shrub Comments";
            }
        }

        private VegetativePlotItemVmCollection GridVms
        {
            get
            {
                // Fetched from _Global on each access, so rows always reflect the current
                // SiteVisitSequence rather than a cached list.
                return _Global.VegetativePlotItemVms(PlotMeasurementType.TAS, SiteVisitSequence);
            }
        }

        /// <summary>
        /// Collects the summary's IDs first, then each grid row's IDs in grid order; duplicate IDs
        /// are kept.
        /// </summary>
        public override IEnumerable<Guid> InstanceIds
        {
            get
            {
                //Plot-level IDs
                var list = new List<Guid>();

                if (SummaryVm != null) list.AddRange(SummaryVm.InstanceIds);
                // Both checks are needed because either view model may be absent; an absent one
                // simply contributes no IDs.
                if (GridVms != null)
                {
                    // GridVms is read again here, so the null check and the loop each make a
                    // separate call to _Global.
                    foreach (var vm in GridVms)
                    {
                        list.AddRange(vm.InstanceIds);
                    }
                }

                return list;
            }
        }

        protected override bool IsDirty
        {
            get
            {
                // HerbMoss is checked as well as TreeShrub, so pending Herb and Moss edits also
                // keep this screen dirty; both screens share one save and validate cycle.
                bool isDirty = _Global.MustSavePlotMeasurement(PlotMeasurementType.TAS, null) || _Global.MustSavePlotMeasurement(PlotMeasurementType.HAM, null);
                return isDirty;
            }
        }

        /// <summary>
        /// Looked up on each read for the form's SiteVisitSequence; OnLoad assigns the result to
        /// the grid only once.
        /// </summary>
        private PlotMeasurement PlotMeasurement
        {
            get
            {
                var plotMeasurement = _Global.PlotMeasurement(PlotMeasurementType.TAS, SiteVisitSequence);
                return plotMeasurement;
            }
        }

        /// <summary>
        /// Fetched again from _Global on each read; SetBindings uses one read as its binding
        /// source, and InstanceIds reads it up to twice.
        /// </summary>
        private VegetativeLayerSummaryVm SummaryVm
        {
            get
            {
                var loVm = _Global.VegetativeLayerSummaryVm(PlotMeasurementType.TAS, SiteVisitSequence);
                return loVm;
            }
        }

        public override string View
        {
            get { return _COMMENTS_LABEL; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Draws vertical separators between the A, B1, B2 and seedling columns; x positions 255,
        /// 355 and 455 sit between the text box columns at 182, 269, 368 and the seedling label at
        /// 456.
        /// </summary>
        private void CtrlTreeAndShrub_Paint(object sender, PaintEventArgs e)
        {
            //Draw column borders
            var linePen = new Pen(Color.Black, 2);
            // Each line runs from y 25 to y 200, spanning the header labels and the percent boxes
            // and stopping where the grid begins at y 200.
            e.Graphics.DrawLine(linePen, 255, 25, 255, 200);
            e.Graphics.DrawLine(linePen, 355, 25, 355, 200);
            e.Graphics.DrawLine(linePen, 455, 25, 455, 200);
            // The pen is created on every paint, so it is disposed here to release the GDI handle
            // each time.
            linePen.Dispose();
        }

        /// <summary>
        /// Each call reads GridVms again, so the three calls in SetTotalMeasurePercent make three
        /// separate fetches from _Global.
        /// </summary>
        private string GetTotalMeasuredPercent(string forestCoverLayer)
        {
            // Sums Percentage over every coverage in every grid row whose ForestCoverLayer matches
            // exactly, so layer codes are case- and spelling-sensitive. An empty grid or a layer
            // with no coverages gives a sum of zero, which is then formatted as coded text.
            // Example: A coverages of 12.5 and 30 give 42.5.
            string percentText = Enumerable.Sum(GridVms
                .SelectMany(vm => vm.Coverages)
                .Where(coverage => coverage.ForestCoverLayer == forestCoverLayer), coverage => coverage.Percentage).FloatToCodedString();
            return percentText;
        }
        

        protected override void Initialize()
        {
            // This builds the controls for the constructor that takes injected services, which
            // does not call InitializeComponent itself; base.Initialize runs afterwards so the
            // controls already exist.
            InitializeComponent();
            base.Initialize();
        }

        /// <summary>
        /// Recomputes all three layer totals on any cell change, not only on changes to coverage or
        /// layer cells.
        /// </summary>
        private void OnCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            SetTotalMeasurePercent();
        }

        protected override bool OnEsc()
        {
            // The base result is ignored; returning true always marks Esc as handled after the
            // home or validation screen is shown.
            base.OnEsc();
            ViewManager.ShowHomeOrValidationResults();
            return true;
        }

        protected override bool OnF5()
        {
            // The next view is requested before Close, so the form is replaced and no empty screen
            // is left between them.
            ViewManager.SwitchToView<FormHerbAndMoss>();
            Close();
            return true;
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            base.OnLoad(sender, e);

            //Draw borders
            Paint += CtrlTreeAndShrub_Paint;

            // The grid is given the plot measurement before BindSource is called in SetBindings.
            _dgvVegetativePlotItemVm.PlotMeasurement = PlotMeasurement;
            
            _dgvVegetativePlotItemVm.AutoSize = false;

            SetBindings();
            SetTotalMeasurePercent();

            // Handlers are attached only after bindings are set and totals computed, so the
            // initial fill of the grid does not trigger recalculation.
            _dgvVegetativePlotItemVm.CellValueChanged += OnCellValueChanged;
            _dgvVegetativePlotItemVm.RowsRemoved += OnRowRemoved;
        }

        private void OnRowRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // Deleting a row removes its coverages from the sum, so totals are recomputed here as
            // well as on cell edits.
            SetTotalMeasurePercent();
        }

        protected override bool OnSave()
        {
            // TreeShrub is saved first and the && short-circuits, so if it fails HerbMoss is not
            // attempted and the result is false.
            bool success = _Global.SavePlotMeasurement(PlotMeasurementType.TAS, null) &&
                           _Global.SavePlotMeasurement(PlotMeasurementType.HAM, null);
            return success;
        }

        protected override bool OnValidate()
        {
            // Same order as OnSave: HerbMoss is validated only when TreeShrub passes, so a
            // TreeShrub failure hides any HerbMoss errors.
            bool success = _Global.ValidatePlotMeasurement(PlotMeasurementType.TAS, null) &&
                           _Global.ValidatePlotMeasurement(PlotMeasurementType.HAM, null);
            return success;
        }

        /// <summary>
        /// All six layer boxes share one BindingSource that wraps a single read of the summary view
        /// model; the grid is bound separately.
        /// </summary>
        private void SetBindings()
        {
            var bs = new BindingSource
            {
                DataSource = SummaryVm
            };

            _tbLayerAEstimatePercent.Bind(bs);
            _tbLayerACalculatedPercent.Bind(bs);

            _tbLayerB1EstimatePercent.Bind(bs);
            _tbLayerB1CalculatedPercent.Bind(bs);

            _tbLayerB2EstimatePercent.Bind(bs);
            _tbLayerB2CalculatedPercent.Bind(bs);

            // The grid binds to whatever collection _Global returns at this moment, while later
            // totals are summed over fresh reads of GridVms.
            _dgvVegetativePlotItemVm.BindSource(GridVms);
        }

        /// <summary>
        /// The cast to HamTasViewMetadata throws InvalidCastException if the view was set up with
        /// any other metadata type, so this screen needs that type.
        /// </summary>
        protected override void SetMetadata()
        {
            base.SetMetadata();

            //Layer Percentages
            var metadata = (HamTasViewMetadata)_Metadata;

            //Tree and Shrubs
            _dgvVegetativePlotItemVm.SetMetadata(metadata.TasGridMetadata);

            // Each layer's estimate and calculated boxes get their own metadata entries: A maps to
            // the tree entries, B1 to tall shrubs and B2 to low shrubs.
            _lblLayerEstimatePercent.SetMetadata(metadata.LblEstimatedTotalPercent);
            _tbLayerAEstimatePercent.SetMetadata(metadata.TreeEstimatedPercentage);

            _lblLayerCalculatedPercent.SetMetadata(metadata.LblMeasuredTotalPercent);
            _tbLayerACalculatedPercent.SetMetadata(metadata.TreeMeasuredPercentage);

            _tbLayerB1EstimatePercent.SetMetadata(metadata.TallShrubsEstimatedPercentage);
            _tbLayerB1CalculatedPercent.SetMetadata(metadata.TallShrubsMeasuredPercentage);

            _tbLayerB2EstimatePercent.SetMetadata(metadata.LowShrubsEstimatedPercentage);
            _tbLayerB2CalculatedPercent.SetMetadata(metadata.LowShrubsMeasuredPercentage);

            //Labels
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
        }

        private void SetTotalMeasurePercent()
        {
            // The calculated boxes are bound to SummaryVm in SetBindings, but this overwrites
            // their text with sums from the grid, so it must run after SetBindings or the bound
            // value would replace the computed one.
            _tbLayerACalculatedPercent.Text = GetTotalMeasuredPercent("A");
            // Only A, B1 and B2 are totalled; coverages in any other layer stay in the grid but do
            // not feed these boxes.
            _tbLayerB1CalculatedPercent.Text = GetTotalMeasuredPercent("B1");
            _tbLayerB2CalculatedPercent.Text = GetTotalMeasuredPercent("B2");
        }

        #endregion
    }
}
