/*
 * A WinForms toggle control for editing one range transect and its microplots during a site visit.
 * A constructor sets the transect type, and that setting updates the title and F6 caption. The
 * Transect property loads the transect for the visit sequence and type on first read and caches
 * it. OnLoad runs the base setup between PreOnLoad and PostOnLoad, then BindSource binds the text
 * boxes to the transect and the range measurement and gives the microplot collection to the grid.
 * F6 and F10 ask ViewManager to show this view with the transect type swapped or the visit
 * sequence toggled.
 */
using SYDAFEN.BaseStation.UI.Controls.Core;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Grid.Core;
using SYDAFEN.Common.Grid.Ecology;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Ecology;
using SYDAFEN.Common.UI.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.ViewModel.Model.Ecology;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.Core;

namespace SYDAFEN.BaseStation.UI.Controls.Ecology
{
    public class CtrlRangeMeasurementNfi : ToggleControl
    {
        #region Fields

        /// <summary>
        /// "R" means Transect 1; any other value, null included, is shown as Transect 2.
        /// </summary>
        private string _transectType;
        /// <summary>
        /// Set on the first read of Transect and cleared nowhere, not even by the TransectType
        /// setter.
        /// </summary>
        private Transect _transect;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Only builds the child controls, so TransectType stays null.
        /// </summary>
        public CtrlRangeMeasurementNfi()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The names siteVisitSequence and transectType match the names OnF6 and OnF10 pass to
        /// Injector.IsParameter.
        /// </summary>
        public CtrlRangeMeasurementNfi(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor, IToolTipChange toolTip, IValidator validator, ILookupCache lookupCache, IViewMetadataProvider viewMetadataProvider, IActiveView activeView, IUndo undo, IViewMappingProvider viewMappingProvider, SiteVisitSequence siteVisitSequence, string transectType)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache, viewMetadataProvider, activeView, undo, viewMappingProvider, siteVisitSequence)
        {
            TransectType = transectType;
        }

        public CtrlRangeMeasurementNfi(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor, IToolTipChange toolTip, IValidator validator, ILookupCache lookupCache, IViewMetadataProvider viewMetadataProvider, IActiveView activeView, IUndo undo, IViewMappingProvider viewMappingProvider, Guid? instanceId, string instanceType)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache, viewMetadataProvider, activeView, undo, viewMappingProvider, instanceId, instanceType)
        {
            // Assigned through the property so the labels update too; the labels must already
            // exist at this point, or the setter fails.
            TransectType = _Global.RangeTransectType(_InstanceId.Value);
        }

        #endregion Constructors

        #region Properties
        public override bool CanShowComments
        {
            get { return true; }
        }

        /// <summary>
        /// Both sources pair the current visit object with the previous one: the plot-level source
        /// has index -1 and the range-level source has index 0 and the metadata label.
        /// </summary>
        public override List<Common.UI.Forms.Comments.CommentSource> CommentSources
        {
            get
            {
                var commentSources = new List<Common.UI.Forms.Comments.CommentSource>();
                commentSources.Add(new Common.UI.Forms.Comments.CommentSource("Plot", "Plot", _Global.PlotMeasurement(PlotMeasurementType.RS, SiteVisitSequence.Current)
                    , _Global.PlotMeasurement(PlotMeasurementType.RS, SiteVisitSequence.Previous), string.Empty, -1, SiteVisitSequence));
                commentSources.Add(new Common.UI.Forms.Comments.CommentSource(Metadata.Label, Metadata.Label, _Global.RangeMeasurement(SiteVisitSequence.Current), _Global.RangeMeasurement(SiteVisitSequence.Previous), string.Empty, 0, SiteVisitSequence));

                return commentSources;
            }
        }

        public override string CommentsTitleText
        {
            get
            {
                return "Range Comments";
            }
        }

        /// <summary>
        /// Includes every transect of the visit, not only the one displayed, plus the range
        /// measurement, its microplots and every layer of each microplot. Concat is lazy and does
        /// not remove duplicates.
        /// </summary>
        public override IEnumerable<Guid> InstanceIds
        {
            get
            {
                return Transects.Select(transect => transect.Id)
                                .Concat(PlotMeasurement.RangeMeasurement.InstanceIds)
                                .Concat(PlotMeasurement.RangeMeasurement.RangeMicroPlots.InstanceIds)
                                .Concat(PlotMeasurement.RangeMeasurement.RangeMicroPlots.SelectMany(mp => mp.Layers.InstanceIds));
            }
        }

        protected RangeMeasurementViewMetadata Metadata
        {
            // The cast throws if _Metadata holds another metadata type.
            get { return (RangeMeasurementViewMetadata)_Metadata; }
        }

        private RangeMicroPlotVmCollection MicroPlots
        {
            // Fetched again on each read and keyed by Transect.Id, so reading it forces the
            // transect to load.
            get { return _Global.RangeMicroPlotVms(Transect.Id, SiteVisitSequence); }
        }

        private PlotMeasurement PlotMeasurement
        {
            get { return _Global.PlotMeasurement(PlotMeasurementType.RS, SiteVisitSequence); }
        }

        private RangeMeasurement RangeMeasurement
        {
            get { return _Global.RangeMeasurement(SiteVisitSequence); }
        }

        public Transect Transect
        {
            // The first call fetches by SiteVisitSequence and TransectType; later calls return the
            // cached object even if either value has changed.
            get { return _transect ?? (_transect = _Global.Transect(SiteVisitSequence, TransectType)); }
        }

        private Common.Utility.Tracking.IIdSelfTrackingCollection<Transect> Transects
        {
            get { return _Global.Transects(SiteVisitSequence); }
        }

        private string TransectType
        {
            get { return _transectType; }
            set
            {
                _transectType = value;
                // For example, "R" gives "Range Transect 1" and "F6 - Toggle to Transect 2", while
                // "S" gives "Range Transect 2" and "F6 - Toggle to Transect 1".
                _lblTitle.Text = $"Range Transect {(value == "R" ? "1" : "2")}";
                _lblF6Toggle.Text = $"F6 - Toggle to Transect {(value == "R" ? "2" : "1")}";
            }
        }

        public override string View
        {
            get
            {
                return "Range Neasurement Nfi";
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// The grid receives Transect and RangeMeasurement before it is bound to the microplot
        /// rows. Each call creates new BindingSource objects: four text boxes follow the transect,
        /// and the default plot area follows the range measurement.
        /// </summary>
        private void BindSource()
        {
            _dgvRangeMicroplotsGrid.Transect = Transect;
            _dgvRangeMicroplotsGrid.RangeMeasurement = RangeMeasurement;

            var transectBindingSource = new BindingSource() { DataSource = Transect };
            _tbAzimuth.Bind(transectBindingSource);
            _tbComments.Bind(transectBindingSource);
            _tbObservedLength.Bind(transectBindingSource);
            _tbTotalLength.Bind(transectBindingSource);

            var rangeBindingSource = new BindingSource() { DataSource = RangeMeasurement };
            _tbDefaultPlotArea.Bind(rangeBindingSource);

            _dgvRangeMicroplotsGrid.BindSource(MicroPlots);
        }

        protected override void Initialize()
        {
            InitializeComponent();

            base.Initialize();
        }

        /// <summary>
        /// Keeps the transect type and switches to the toggled visit sequence. It returns true on
        /// both paths, so the key counts as handled even when only the error tooltip appears.
        /// </summary>
        protected override bool OnF10()
        {
            if (!HasPreviousVisit)
            {
                _ToolTip.Set("There is no data For a prior visit.", ErrorType.Error, true);
            }
            else
            {
                ViewManager.SwitchToView<CtrlRangeMeasurementNfi>(Injector.IsParameter(ToggledSequence, "siteVisitSequence"),
                                                             Injector.IsParameter(TransectType, "transectType"));
            }

            return true;
        }

        /// <summary>
        /// Keeps the visit sequence and swaps the type: "R" becomes "S", and any other value
        /// becomes "R".
        /// </summary>
        protected override bool OnF6()
        {
            ViewManager.SwitchToView<CtrlRangeMeasurementNfi>(Injector.IsParameter(SiteVisitSequence, "siteVisitSequence"),
                                                             Injector.IsParameter(TransectType == "R" ? "S" : "R", "transectType"));

            return true;
        }

        /// <summary>
        /// Calls the methods that need to be called before the controls OnLoad method is called. The OnLoad method is where all of the
        /// controls are bound and the required event handlers are added.
        /// </summary>
        protected override void OnLoad(object sender, EventArgs e)
        {
            // Order matters here: the grid loads before the base load, and BindSource runs only
            // after the base load and before PostOnLoad.
            PreOnLoad();

            _dgvRangeMicroplotsGrid.OnLoad();

            base.OnLoad(sender, e);

            BindSource();

            PostOnLoad();
        }

        /// <summary>
        /// Casts _Metadata the same way the Metadata property does, after base.SetMetadata has run.
        /// </summary>
        protected override void SetMetadata()
        {
            base.SetMetadata();

            var rangeMeasurementMetadata = (RangeMeasurementViewMetadata)_Metadata;
            // Each label and its text box get the same metadata entry.
            _lblAzimuth.SetMetadata(rangeMeasurementMetadata.Azimuth);
            _tbAzimuth.SetMetadata(rangeMeasurementMetadata.Azimuth);
            _lblTotalLength.SetMetadata(rangeMeasurementMetadata.Length);
            _tbTotalLength.SetMetadata(rangeMeasurementMetadata.Length);
            _lblObservedLength.SetMetadata(rangeMeasurementMetadata.ObservedLength);
            _tbObservedLength.SetMetadata(rangeMeasurementMetadata.ObservedLength);
            _lblDefaultPlotArea.SetMetadata(rangeMeasurementMetadata.DefaultMeasuredArea);
            _tbDefaultPlotArea.SetMetadata(rangeMeasurementMetadata.DefaultMeasuredArea);
            _lblComments.SetMetadata(rangeMeasurementMetadata.Comments);
            _tbComments.SetMetadata(rangeMeasurementMetadata.Comments);

            // The microplot label and the grid share the RangeMicroplotsGrid entry.
            _lblMicroPlotGrid.SetMetadata(rangeMeasurementMetadata.RangeMicroplotsGrid);
            _lblF6Toggle.SetMetadata(rangeMeasurementMetadata.lblF6Toggle);
            _dgvRangeMicroplotsGrid.SetMetadata(rangeMeasurementMetadata.RangeMicroplotsGrid);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private readonly System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is released here; the base class then handles its own
            // disposal.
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
            this._lblTitle = new System.Windows.Forms.Label();
            this._tbComments = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblComments = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblAzimuth = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbAzimuth = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._tbTotalLength = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblTotalLength = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbObservedLength = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblObservedLength = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbDefaultPlotArea = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblDefaultPlotArea = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblMicroPlotGrid = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._dgvRangeMicroplotsGrid = new SYDAFEN.Common.Grid.Ecology.RangeMicroplotsGrid();
            this._lblF6Toggle = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            ((System.ComponentModel.ISupportInitialize)(this._dgvRangeMicroplotsGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblTitle
            // 
            this._lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblTitle.Location = new System.Drawing.Point(37, 5);
            this._lblTitle.Name = "_lblTitle";
            this._lblTitle.Size = new System.Drawing.Size(549, 16);
            this._lblTitle.TabIndex = 22;
            this._lblTitle.Text = "Range Microplots Transect 1";
            this._lblTitle.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // _tbComments
            // 
            this._tbComments.AllowFocus = true;
            this._tbComments.Location = new System.Drawing.Point(100, 202);
            this._tbComments.Multiline = true;
            this._tbComments.Name = "_tbComments";
            this._tbComments.Size = new System.Drawing.Size(460, 47);
            this._tbComments.TabIndex = 10;
            this._tbComments.Text = "359";
            // 
            // _lblComments
            // 
            this._lblComments.Location = new System.Drawing.Point(96, 186);
            this._lblComments.Name = "_lblComments";
            this._lblComments.Size = new System.Drawing.Size(115, 13);
            this._lblComments.TabIndex = 43;
            this._lblComments.Text = "Transect Comments:";
            this._lblComments.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _lblAzimuth
            // 
            this._lblAzimuth.Location = new System.Drawing.Point(29, 33);
            this._lblAzimuth.Name = "_lblAzimuth";
            this._lblAzimuth.Size = new System.Drawing.Size(47, 13);
            this._lblAzimuth.TabIndex = 37;
            this._lblAzimuth.Text = "Azimuth:";
            this._lblAzimuth.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _tbAzimuth
            // 
            this._tbAzimuth.AllowFocus = true;
            this._tbAzimuth.Location = new System.Drawing.Point(82, 31);
            this._tbAzimuth.Name = "_tbAzimuth";
            this._tbAzimuth.Size = new System.Drawing.Size(27, 20);
            this._tbAzimuth.TabIndex = 0;
            this._tbAzimuth.Text = "359";
            // 
            // _tbTotalLength
            // 
            this._tbTotalLength.AllowFocus = true;
            this._tbTotalLength.Location = new System.Drawing.Point(214, 31);
            this._tbTotalLength.Name = "_tbTotalLength";
            this._tbTotalLength.Size = new System.Drawing.Size(30, 20);
            this._tbTotalLength.TabIndex = 1;
            this._tbTotalLength.Text = "99.9";
            // 
            // _lblTotalLength
            // 
            this._lblTotalLength.Location = new System.Drawing.Point(138, 35);
            this._lblTotalLength.Name = "_lblTotalLength";
            this._lblTotalLength.Size = new System.Drawing.Size(70, 13);
            this._lblTotalLength.TabIndex = 35;
            this._lblTotalLength.Text = "Total Length:";
            this._lblTotalLength.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _tbObservedLength
            // 
            this._tbObservedLength.AllowFocus = true;
            this._tbObservedLength.Location = new System.Drawing.Point(375, 31);
            this._tbObservedLength.Name = "_tbObservedLength";
            this._tbObservedLength.Size = new System.Drawing.Size(28, 20);
            this._tbObservedLength.TabIndex = 2;
            this._tbObservedLength.Text = "99.9";
            // 
            // _lblObservedLength
            // 
            this._lblObservedLength.Location = new System.Drawing.Point(266, 34);
            this._lblObservedLength.Name = "_lblObservedLength";
            this._lblObservedLength.Size = new System.Drawing.Size(103, 14);
            this._lblObservedLength.TabIndex = 33;
            this._lblObservedLength.Text = "Observed Length:";
            this._lblObservedLength.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _tbDefaultPlotArea
            // 
            this._tbDefaultPlotArea.AllowFocus = true;
            this._tbDefaultPlotArea.Location = new System.Drawing.Point(533, 32);
            this._tbDefaultPlotArea.Name = "_tbDefaultPlotArea";
            this._tbDefaultPlotArea.Size = new System.Drawing.Size(55, 20);
            this._tbDefaultPlotArea.TabIndex = 3;
            this._tbDefaultPlotArea.Text = "0.000001";
            // 
            // _lblDefaultPlotArea
            // 
            this._lblDefaultPlotArea.Location = new System.Drawing.Point(426, 32);
            this._lblDefaultPlotArea.Name = "_lblDefaultPlotArea";
            this._lblDefaultPlotArea.Size = new System.Drawing.Size(101, 18);
            this._lblDefaultPlotArea.TabIndex = 30;
            this._lblDefaultPlotArea.Text = "Default Plot Area:";
            this._lblDefaultPlotArea.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _lblMicroPlotGrid
            // 
            this._lblMicroPlotGrid.AutoSize = true;
            this._lblMicroPlotGrid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblMicroPlotGrid.Location = new System.Drawing.Point(291, 62);
            this._lblMicroPlotGrid.Name = "_lblMicroPlotGrid";
            this._lblMicroPlotGrid.Size = new System.Drawing.Size(69, 13);
            this._lblMicroPlotGrid.TabIndex = 29;
            this._lblMicroPlotGrid.Text = "Microplots:";
            // 
            // _dgvRangeMicroplotsGrid
            // 
            this._dgvRangeMicroplotsGrid.AllowUserToResizeColumns = false;
            this._dgvRangeMicroplotsGrid.AllowUserToResizeRows = false;
            this._dgvRangeMicroplotsGrid.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            this._dgvRangeMicroplotsGrid.CodeContextMenuShowing = false;
            this._dgvRangeMicroplotsGrid.CurrentSection = null;
            this._dgvRangeMicroplotsGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this._dgvRangeMicroplotsGrid.Location = new System.Drawing.Point(100, 81);
            this._dgvRangeMicroplotsGrid.Name = "_dgvRangeMicroplotsGrid";
            this._dgvRangeMicroplotsGrid.RangeMeasurement = null;
            this._dgvRangeMicroplotsGrid.Size = new System.Drawing.Size(460, 88);
            this._dgvRangeMicroplotsGrid.TabIndex = 9;
            this._dgvRangeMicroplotsGrid.Transect = null;
            // 
            // _lblF6Toggle
            // 
            this._lblF6Toggle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblF6Toggle.Location = new System.Drawing.Point(104, 252);
            this._lblF6Toggle.Name = "_lblF6Toggle";
            this._lblF6Toggle.Size = new System.Drawing.Size(455, 13);
            this._lblF6Toggle.TabIndex = 44;
            this._lblF6Toggle.Text = "F6 - Toggle to Transact 2";
            this._lblF6Toggle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // CtrlRangeMeasurementNfi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._lblF6Toggle);
            this.Controls.Add(this._tbComments);
            this.Controls.Add(this._lblComments);
            this.Controls.Add(this._lblAzimuth);
            this.Controls.Add(this._tbAzimuth);
            this.Controls.Add(this._tbTotalLength);
            this.Controls.Add(this._lblTotalLength);
            this.Controls.Add(this._tbObservedLength);
            this.Controls.Add(this._lblObservedLength);
            this.Controls.Add(this._tbDefaultPlotArea);
            this.Controls.Add(this._lblDefaultPlotArea);
            this.Controls.Add(this._lblMicroPlotGrid);
            this.Controls.Add(this._dgvRangeMicroplotsGrid);
            this.Controls.Add(this._lblTitle);
            this.Name = "CtrlRangeMeasurementNfi";
            this.Size = new System.Drawing.Size(640, 480);
            ((System.ComponentModel.ISupportInitialize)(this._dgvRangeMicroplotsGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Designer-created child controls, built in InitializeComponent and read by BindSource,
        /// SetMetadata and the TransectType setter.
        /// </summary>
        private Common.Grid.Ecology.RangeMicroplotsGrid _dgvRangeMicroplotsGrid;
        private System.Windows.Forms.Label _lblTitle;
        private Common.UI.Labels.MetadataLabel _lblMicroPlotGrid;
        private Common.UI.Labels.MetadataLabel _lblAzimuth;
        private Common.UI.Textboxes.MetadataTextBox _tbAzimuth;
        private Common.UI.Textboxes.MetadataTextBox _tbTotalLength;
        private Common.UI.Labels.MetadataLabel _lblTotalLength;
        private Common.UI.Textboxes.MetadataTextBox _tbObservedLength;
        private Common.UI.Labels.MetadataLabel _lblObservedLength;
        private Common.UI.Textboxes.MetadataTextBox _tbDefaultPlotArea;
        private Common.UI.Labels.MetadataLabel _lblDefaultPlotArea;
        private Common.UI.Textboxes.MetadataTextBox _tbComments;
        private Common.UI.Labels.MetadataLabel _lblComments;
        private Common.UI.Labels.MetadataLabel _lblF6Toggle;

        #endregion
        #endregion
    }
}
