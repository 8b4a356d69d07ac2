/*
 * A data-entry form for one range transect of a plot visit: it binds the transect's azimuth,
 * lengths and comments, the range measurement's default area, and the transect's microplot rows to
 * on-screen editors. The transect and plot measurement are looked up lazily from the shared
 * globals, keyed by the form's site-visit sequence and transect type, so both must be set before
 * OnLoad calls BindSource. F6 and F10 never change this instance; they open a fresh instance with
 * a new transect type or sequence and close this one. Save and validate are delegated to the
 * globals for the whole range measurement.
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
using SYDAFEN.Common.UI.Forms;
using SYDAFEN.Common.UI.Forms.Comments;
using SYDAFEN.Common.UI.Grid.Core;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Utility;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.ViewModel.Model.Ecology;
using SYDAFEN.Mobile.UI.Forms.Core;
using SYDAFEN.Common.Domain.LookUp;
using SiteVisitSequence = SYDAFEN.Common.Domain.Enum.SiteVisitSequence;
using RangeMicroplotsGrid = SYDAFEN.Common.Grid.Ecology.RangeMicroplotsGrid;

namespace SYDAFEN.Mobile.UI.Forms.Ecology
{
    /// <summary>
    /// A transect type and a visit sequence are fixed for the life of each instance, which is why
    /// the cached lookups below are safe to keep.
    /// </summary>
    public class FormRangeMeasurementNfi : ToggleForm
    {
        private System.ComponentModel.IContainer components;

        private SYDAFEN.Common.Grid.Ecology.RangeMicroplotsGrid _dgvRangeMicroplotsGrid;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbTotalLength;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblTotalLength;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbObservedLength;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblObservedLength;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbAzimuth;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblAzimuth;
        private SYDAFEN.Common.UI.Labels.ToolTipLabel _lblToolTip;
        private System.Windows.Forms.Label _lblTitle;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblComments;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbComments;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbDefaultPlotArea;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblDefaultPlotArea;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblMicroPlotGrid;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblF6Toggle;
        /// <summary>
        /// Lazy cache for the PlotMeasurement property; null until first read.
        /// </summary>
        private PlotMeasurement _plotMeasurement;
        /// <summary>
        /// Lazy cache for the Transect property; once filled it is not refreshed even if
        /// TransectType is assigned again.
        /// </summary>
        private Transect _transect;
        /// <summary>
        /// Backing value for TransectType; always write it through the property so the title and F6
        /// labels follow it.
        /// </summary>
        private string _transectType;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout for a 640x480 client area with DPI autoscaling; the grid's Transect and
        /// RangeMeasurement start null here and are filled in by BindSource.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRangeMeasurementNfi));
            this._dgvRangeMicroplotsGrid = new SYDAFEN.Common.Grid.Ecology.RangeMicroplotsGrid();
            this._tbTotalLength = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblTotalLength = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbObservedLength = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblObservedLength = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbAzimuth = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblAzimuth = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblToolTip = new SYDAFEN.Common.UI.Labels.ToolTipLabel();
            this._lblTitle = new System.Windows.Forms.Label();
            this._lblComments = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbComments = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._tbDefaultPlotArea = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblDefaultPlotArea = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblMicroPlotGrid = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblF6Toggle = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            ((System.ComponentModel.ISupportInitialize)(this._dgvRangeMicroplotsGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // _dgvRangeMicroplotsGrid
            // 
            this._dgvRangeMicroplotsGrid.AllowF4 = false;
            this._dgvRangeMicroplotsGrid.AllowFocus = true;
            this._dgvRangeMicroplotsGrid.AllowUserToAddRows = false;
            this._dgvRangeMicroplotsGrid.AllowUserToDeleteRows = false;
            this._dgvRangeMicroplotsGrid.AutoGenerateColumns = false;
            this._dgvRangeMicroplotsGrid.AutoSize = false;
            this._dgvRangeMicroplotsGrid.AutoSizeColumnsMode = SYDAFEN.Mobile.Grid.Enums.DataGridViewAutoSizeColumnsMode.None;
            this._dgvRangeMicroplotsGrid.BackColor = System.Drawing.Color.Black;
            this._dgvRangeMicroplotsGrid.BorderPen = null;
            this._dgvRangeMicroplotsGrid.CannotAddRows = false;
            this._dgvRangeMicroplotsGrid.CellPaintingHandled = false;
            this._dgvRangeMicroplotsGrid.ColumnHeadersDefaultCellStyle = null;
            this._dgvRangeMicroplotsGrid.ColumnHeadersHeight = 0;
            this._dgvRangeMicroplotsGrid.ContextMenuShowing = false;
            this._dgvRangeMicroplotsGrid.CurrentCell = null;
            this._dgvRangeMicroplotsGrid.CurrentSection = default(int?);
            this._dgvRangeMicroplotsGrid.DividerPen = null;
            this._dgvRangeMicroplotsGrid.FirstViewRow = null;
            this._dgvRangeMicroplotsGrid.GotFocusThroughMouseClick = false;
            this._dgvRangeMicroplotsGrid.Initialized = false;
            this._dgvRangeMicroplotsGrid.InsertingRow = false;
            this._dgvRangeMicroplotsGrid.Location = new System.Drawing.Point(50, 204);
            this._dgvRangeMicroplotsGrid.MaxNumRowsInView = 0;
            this._dgvRangeMicroplotsGrid.MaxScrollingPanelColumnIndex = 0;
            this._dgvRangeMicroplotsGrid.Name = "_dgvRangeMicroplotsGrid";
            this._dgvRangeMicroplotsGrid.RangeMeasurement = null;
            this._dgvRangeMicroplotsGrid.ReadOnly = false;
            this._dgvRangeMicroplotsGrid.RowHeadersVisible = false;
            this._dgvRangeMicroplotsGrid.RowHeight = 35;
            this._dgvRangeMicroplotsGrid.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this._dgvRangeMicroplotsGrid.ShowToolTips = false;
            this._dgvRangeMicroplotsGrid.Size = new System.Drawing.Size(632, 120);
            this._dgvRangeMicroplotsGrid.StringFormat = null;
            this._dgvRangeMicroplotsGrid.TabIndex = 4;
            this._dgvRangeMicroplotsGrid.Transect = null;
            this._dgvRangeMicroplotsGrid.TurboMode = false;
            this._dgvRangeMicroplotsGrid.Undoing = false;
            // 
            // _tbTotalLength
            // 
            this._tbTotalLength.AllowFocus = true;
            this._tbTotalLength.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._tbTotalLength.Location = new System.Drawing.Point(321, 62);
            this._tbTotalLength.Multiline = true;
            this._tbTotalLength.Name = "_tbTotalLength";
            this._tbTotalLength.Size = new System.Drawing.Size(56, 35);
            this._tbTotalLength.TabIndex = 1;
            this._tbTotalLength.Text = "10.5";
            // 
            // _lblTotalLength
            // 
            this._lblTotalLength.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblTotalLength.Location = new System.Drawing.Point(220, 67);
            this._lblTotalLength.Name = "_lblTotalLength";
            this._lblTotalLength.Size = new System.Drawing.Size(90, 30);
            this._lblTotalLength.Text = "Measured";
            this._lblTotalLength.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _tbObservedLength
            // 
            this._tbObservedLength.AllowFocus = true;
            this._tbObservedLength.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._tbObservedLength.Location = new System.Drawing.Point(480, 62);
            this._tbObservedLength.Multiline = true;
            this._tbObservedLength.Name = "_tbObservedLength";
            this._tbObservedLength.Size = new System.Drawing.Size(55, 35);
            this._tbObservedLength.TabIndex = 2;
            this._tbObservedLength.Text = "10.5";
            // 
            // _lblObservedLength
            // 
            this._lblObservedLength.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblObservedLength.Location = new System.Drawing.Point(389, 67);
            this._lblObservedLength.Name = "_lblObservedLength";
            this._lblObservedLength.Size = new System.Drawing.Size(84, 30);
            this._lblObservedLength.Text = "Length";
            this._lblObservedLength.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _tbAzimuth
            // 
            this._tbAzimuth.AllowFocus = true;
            this._tbAzimuth.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._tbAzimuth.Location = new System.Drawing.Point(133, 62);
            this._tbAzimuth.Multiline = true;
            this._tbAzimuth.Name = "_tbAzimuth";
            this._tbAzimuth.Size = new System.Drawing.Size(48, 35);
            this._tbAzimuth.TabIndex = 0;
            this._tbAzimuth.Text = "123";
            // 
            // _lblAzimuth
            // 
            this._lblAzimuth.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblAzimuth.Location = new System.Drawing.Point(52, 68);
            this._lblAzimuth.Name = "_lblAzimuth";
            this._lblAzimuth.Size = new System.Drawing.Size(75, 30);
            this._lblAzimuth.Text = "Azimuth";
            this._lblAzimuth.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _lblToolTip
            // 
            this._lblToolTip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lblToolTip.BackColor = System.Drawing.Color.Black;
            this._lblToolTip.ForeColor = System.Drawing.Color.White;
            this._lblToolTip.Location = new System.Drawing.Point(0, -1);
            this._lblToolTip.Name = "_lblToolTip";
            this._lblToolTip.Size = new System.Drawing.Size(663, 29);
            this._lblToolTip.Text = "This is the toolTip";
            this._lblToolTip.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblTitle
            // 
            this._lblTitle.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblTitle.Location = new System.Drawing.Point(144, 35);
            this._lblTitle.Name = "_lblTitle";
            this._lblTitle.Size = new System.Drawing.Size(298, 27);
            this._lblTitle.Text = "Range Measurement Transect 1";
            this._lblTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblComments
            // 
            this._lblComments.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblComments.Location = new System.Drawing.Point(178, 351);
            this._lblComments.Name = "_lblComments";
            this._lblComments.Size = new System.Drawing.Size(284, 30);
            this._lblComments.Text = "Transect Comments:";
            this._lblComments.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _tbComments
            // 
            this._tbComments.AllowFocus = true;
            this._tbComments.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._tbComments.Location = new System.Drawing.Point(5, 384);
            this._tbComments.Multiline = true;
            this._tbComments.Name = "_tbComments";
            this._tbComments.Size = new System.Drawing.Size(632, 72);
            this._tbComments.TabIndex = 5;
            this._tbComments.Text = "Transect Comments";
            // 
            // _tbDefaultPlotArea
            // 
            this._tbDefaultPlotArea.AllowFocus = true;
            this._tbDefaultPlotArea.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._tbDefaultPlotArea.Location = new System.Drawing.Point(297, 122);
            this._tbDefaultPlotArea.Multiline = true;
            this._tbDefaultPlotArea.Name = "_tbDefaultPlotArea";
            this._tbDefaultPlotArea.Size = new System.Drawing.Size(96, 35);
            this._tbDefaultPlotArea.TabIndex = 3;
            this._tbDefaultPlotArea.Text = "9.999999";
            // 
            // _lblDefaultPlotArea
            // 
            this._lblDefaultPlotArea.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblDefaultPlotArea.Location = new System.Drawing.Point(55, 127);
            this._lblDefaultPlotArea.Name = "_lblDefaultPlotArea";
            this._lblDefaultPlotArea.Size = new System.Drawing.Size(217, 30);
            this._lblDefaultPlotArea.Text = "Default Area:";
            this._lblDefaultPlotArea.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _lblMicroPlotGrid
            // 
            this._lblMicroPlotGrid.Location = new System.Drawing.Point(241, 172);
            this._lblMicroPlotGrid.Name = "_lblMicroPlotGrid";
            this._lblMicroPlotGrid.Size = new System.Drawing.Size(128, 29);
            this._lblMicroPlotGrid.Text = "Microplots:";
            this._lblMicroPlotGrid.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _lblF6Toggle
            // 
            this._lblF6Toggle.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblF6Toggle.Location = new System.Drawing.Point(8, 457);
            this._lblF6Toggle.Name = "_lblF6Toggle";
            this._lblF6Toggle.Size = new System.Drawing.Size(626, 23);
            this._lblF6Toggle.Text = "Transect Comments:";
            this._lblF6Toggle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // FormRangeMeasurementNfi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this._lblF6Toggle);
            this.Controls.Add(this._lblMicroPlotGrid);
            this.Controls.Add(this._tbDefaultPlotArea);
            this.Controls.Add(this._lblDefaultPlotArea);
            this.Controls.Add(this._tbComments);
            this.Controls.Add(this._lblComments);
            this.Controls.Add(this._lblTitle);
            this.Controls.Add(this._lblToolTip);
            this.Controls.Add(this._dgvRangeMicroplotsGrid);
            this.Controls.Add(this._tbTotalLength);
            this.Controls.Add(this._lblTotalLength);
            this.Controls.Add(this._tbObservedLength);
            this.Controls.Add(this._lblObservedLength);
            this.Controls.Add(this._tbAzimuth);
            this.Controls.Add(this._lblAzimuth);
            this.Location = new System.Drawing.Point(0, 52);
            this.Name = "FormRangeMeasurementNfi";
            this.Text = "Range Measurement";
            ((System.ComponentModel.ISupportInitialize)(this._dgvRangeMicroplotsGrid)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// This constructor only builds the controls. TransectType stays null, so Transect lookups
        /// would use a null type.
        /// </summary>
        public FormRangeMeasurementNfi()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Controls are not created in this constructor; the Initialize override calls
        /// InitializeComponent.
        /// </summary>
        public FormRangeMeasurementNfi(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor, IToolTipChange toolTip, IValidator validator, ILookupCache lookupCache, IViewMetadataProvider viewMetadataProvider, IActiveView activeView, IUndo undo, IViewMappingProvider viewMappingProvider, ViewInfo viewInfo, ValidationResult validationResult, SiteVisitSequence? siteVisitSequence, String transectType)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache, viewMetadataProvider, activeView, undo, viewMappingProvider, viewInfo, validationResult, siteVisitSequence)
        {
            // Assigning through the property also updates the title and F6 labels, so the controls
            // must already exist at this point.
            TransectType = transectType;
        }

        public override Boolean CanShowComments
        {
            // Comments are always offered on this form.
            get { return true; }
        }

        public override List<CommentSource> CommentSources
        {
            get
            {
                // A new list is built on every read, so the records it holds reflect the globals
                // at that moment.
                List<CommentSource> commentSources = new List<CommentSource>();
                // The plot source uses index -1 and the range source uses index 0. Both always
                // pass the Posterior and Subsequent records, and the form's own sequence is passed
                // separately.
                commentSources.Add(new CommentSource("Plot", "Plot", _Global.PlotMeasurement(PlotMeasurementType.RS, SiteVisitSequence.Current), _Global.PlotMeasurement(PlotMeasurementType.RS, SiteVisitSequence.Previous), String.Empty, -1, SiteVisitSequence));
                // The range source takes both its name and title from the view metadata label.
                commentSources.Add(new CommentSource(Metadata.Label, Metadata.Label, _Global.RangeMeasurement(SiteVisitSequence.Current), _Global.RangeMeasurement(SiteVisitSequence.Previous), String.Empty, 0, SiteVisitSequence));

                return commentSources;
            }
        }

        public override String CommentsTitleText
        {
            get { return "Range Comments"; }
        }

        public override IEnumerable<Guid> InstanceIds
        {
            // With two transects, one range measurement, three microplots and two layers each, the
            // list holds 2 + 1 + 3 + 6 = 12 ids; duplicates are not removed.
            get
            {
                // The ids are collected in a fixed order: every transect for the sequence, the
                // range measurement, its microplots, then every layer of every microplot. The list
                // is materialised so callers see a snapshot.
                return Transects.Select(transect => transect.Id).Concat(new[] { PlotMeasurement.RangeMeasurement.Id }).Concat(PlotMeasurement.RangeMeasurement.RangeMicroPlots.Select(mp => mp.Id)).Concat(PlotMeasurement.RangeMeasurement.RangeMicroPlots.SelectMany(mp => mp.Layers).Select(layer => layer.Id)).ToList();
            }
        }

        protected override Boolean IsDirty
        {
            get
            {
                // Dirtiness always checks the Posterior transects, whatever sequence this form
                // shows. Plot-level changes are picked up through PlotMeasurement.MustSave.
                var dirty = _Global.Transects(SiteVisitSequence.Current).MustSave || PlotMeasurement.MustSave;
                // A true result means either the transect collection or the plot measurement
                // reports unsaved changes.
                return dirty;
            }
        }

        protected RangeMeasurementViewMetadata Metadata
        {
            // Throws InvalidCastException if the base metadata is not range-specific.
            get { return (RangeMeasurementViewMetadata)_Metadata; }
        }

        private RangeMicroPlotVmCollection MicroPlots
        {
            // Not cached, and it reads Transect, so it also depends on TransectType being set.
            get { return _Global.RangeMicroPlotVms(Transect.Id, SiteVisitSequence); }
        }

        private PlotMeasurement PlotMeasurement
        {
            // The plot measurement is looked up once per form instance and then cached. Because a
            // sequence change opens a new form, the cache never outlives its sequence.
            get { return _plotMeasurement ?? (_plotMeasurement = _Global.PlotMeasurement(PlotMeasurementType.RS, SiteVisitSequence)); }
        }

        private RangeMeasurement RangeMeasurement
        {
            // RangeMeasurement is not cached and is fetched again on every access, unlike
            // PlotMeasurement and Transect.
            get { return _Global.RangeMeasurement(SiteVisitSequence); }
        }

        public Transect Transect
        {
            // The transect is cached on first access and so depends on TransectType already being
            // set. The injecting constructor sets it before any load runs.
            get { return _transect ?? (_transect = _Global.Transect(SiteVisitSequence, TransectType)); }
        }

        private String TransectType
        {
            get { return _transectType; }
            set
            {
                _transectType = value;
                // Only "R" is treated as transect 1; any other value, including null or "S",
                // titles the form as transect 2. The F6 label always names the opposite transect
                // of the title.
                _lblTitle.Text = String.Format("Range Transect {0}", value == "R" ? "1" : "2");
                _lblF6Toggle.Text = String.Format("F6 - Toggle to Transect {0}", value == "R" ? "2" : "1");
            }
        }

        private IEnumerable<Transect> Transects
        {
            get { return _Global.Transects(SiteVisitSequence); }
        }

        public override String View
        {
            // Returned unchanged as this view's name.
            get { return "Range Neasurement Nfi"; }
        }

        /// <summary>
        /// The grid is given its Transect and RangeMeasurement before it binds its rows. The four
        /// transect text boxes share one BindingSource so they track the same record.
        /// </summary>
        private void BindSource()
        {
            // The grid receives its context objects before BindSource is called on it further
            // down.
            _dgvRangeMicroplotsGrid.Transect = Transect;
            _dgvRangeMicroplotsGrid.RangeMeasurement = RangeMeasurement;
            // A new BindingSource is created on every call, so calling this method twice rebinds
            // the editors to fresh sources.
            var transectBindingSource = new BindingSource { DataSource = Transect };

            _tbAzimuth.Bind(transectBindingSource);
            _tbComments.Bind(transectBindingSource);
            _tbObservedLength.Bind(transectBindingSource);
            _tbTotalLength.Bind(transectBindingSource);

            // The default area is bound to the range measurement, not to the transect, so it is
            // shared by both transects of the sequence.
            var rangeMeasurementBindingSource = new BindingSource { DataSource = RangeMeasurement };
            _tbDefaultPlotArea.Bind(rangeMeasurementBindingSource);

            // The microplot rows come from the view-model collection for this transect id and
            // sequence, not from the RangeMeasurement object.
            _dgvRangeMicroplotsGrid.BindSource(MicroPlots);
        }

        /// <summary>
        /// InitializeComponent must run before base.Initialize so the controls exist when the base
        /// class works with them.
        /// </summary>
        protected override void Initialize()
        {
            // Creates the controls that the TransectType setter and SetMetadata write to.
            InitializeComponent();

            base.Initialize();
        }

        protected override Boolean OnEsc()
        {
            // The base handling runs first, then the home or validation results view is shown.
            // True marks the key as handled.
            base.OnEsc();

            // The result of the base call is ignored; this form always leaves for the home or
            // validation results view.
            ViewManager.ShowHomeOrValidationResults();
            return true;
        }

        protected override Boolean OnF10()
        {
            // HasPreviousVisit and ToggledSequence come from the base form and decide whether a
            // prior visit can be shown.
            if (!HasPreviousVisit)
            {
                // The warning is shown and the method still returns true, so the key is consumed
                // without any view change.
                _ToolTip.Set("There is no data For a prior visit.", ErrorType.Warning, true);
            }
            else
            {
                // F10 reopens this form for the toggled visit sequence but keeps the same transect
                // type, so the user stays on transect 1 or 2 across visits.
                ViewManager.SwitchToView<FormRangeMeasurementNfi>(
                    Injector.IsParameter(
                    ToggledSequence,
                    "siteVisitSequence"),
                    Injector.IsParameter(
                    TransectType,
                    "transectType"));

                // The current form is closed only after the replacement view has been requested.
                // Without the switch on the no-prior-visit branch, the form stays open and only a
                // retry tooltip is shown.
                Close();
            }

            return true;
        }

        protected override Boolean OnF6()
        {
            // F6 keeps the same visit sequence and opens the other transect. "R" maps to "S" and
            // every other value maps to "R", so an unexpected type always lands on "R".
            ViewManager.SwitchToView<FormRangeMeasurementNfi>(
                Injector.IsParameter(
                SiteVisitSequence,
                "siteVisitSequence"),
                Injector.IsParameter(
                TransectType == "R" ? "S" : "R",
                "transectType"));

            // Closes this instance after the replacement has been requested, so only one instance
            // per view stays open.
            Close();
            return true;
        }

        /// <summary>
        /// Binding happens after the base load and before PostOnLoad, so the base class has set
        /// SiteVisitSequence and metadata before any lazy lookup runs.
        /// </summary>
        protected override void OnLoad(Object sender, EventArgs e)
        {
            // PreOnLoad runs before the base load, and PostOnLoad runs only after every control is
            // bound.
            PreOnLoad();
            base.OnLoad(sender, e);

            // The lazy Transect and PlotMeasurement lookups first run here, once the base load has
            // supplied the sequence.
            BindSource();
            PostOnLoad();
        }

        /// <summary>
        /// Save and validate work on the whole range measurement through the globals, not only on
        /// the transect shown.
        /// </summary>
        protected override Boolean OnSave()
        {
            // The result of the globals is passed through unchanged, so a false result reports a
            // failed save to the base form.
            var result = _Global.SaveRangeMeasurement();

            return result;
        }

        protected override Boolean OnValidate()
        {
            // Validation also goes through the globals and covers the range measurement as a
            // whole.
            var result = _Global.ValidateRangeMeasurement();

            return result;
        }

        protected override void SetMetadata()
        {
            // The base metadata must be set first, since the cast below reads _Metadata.
            base.SetMetadata();
            // The metadata is cast to the range-specific type; any other metadata type throws
            // here. Each label and its editor share one metadata entry.
            var metadata = (RangeMeasurementViewMetadata)_Metadata;

            // Each label and its editor share one metadata entry, so a change to that entry
            // affects the label text and the editor rules together.
            _lblAzimuth.SetMetadata(metadata.Azimuth);
            _tbAzimuth.SetMetadata(metadata.Azimuth);

            _lblTotalLength.SetMetadata(metadata.Length);
            _tbTotalLength.SetMetadata(metadata.Length);

            _lblObservedLength.SetMetadata(metadata.ObservedLength);
            _tbObservedLength.SetMetadata(metadata.ObservedLength);

            _lblDefaultPlotArea.SetMetadata(metadata.DefaultMeasuredArea);
            _tbDefaultPlotArea.SetMetadata(metadata.DefaultMeasuredArea);

            _lblComments.SetMetadata(metadata.Comments);
            _tbComments.SetMetadata(metadata.Comments);

            _lblMicroPlotGrid.SetMetadata(metadata.RangeMicroplotsGrid);
            // The grid takes the same metadata entry as its caption label, which sets up the
            // grid's columns and rules.
            _dgvRangeMicroplotsGrid.SetMetadata(metadata.RangeMicroplotsGrid);
        }
    }
}
