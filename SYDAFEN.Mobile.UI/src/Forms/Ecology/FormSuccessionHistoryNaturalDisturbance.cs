/*
 * Shows and edits the natural disturbances of the succession-history (SH) plot measurement for the
 * form's site visit sequence, in a grid with a comments box beside it. The plot measurement is
 * fetched once from the global store and cached, and the disturbance collection and succession
 * history are both read through it. On load the form hooks grid events, gives the grid the
 * succession history id, binds the collection and registers comment sources for the current and
 * previous visits. Selecting an item binds the comments box to it, and deleting the last item
 * clears and disables the box. Saving and validation go to the global store for the SH measurement
 * type.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Forms.Comments;
using SYDAFEN.Common.UI.Grid.Events;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Mobile.UI.Forms.Core;
using SYDAFEN.Mobile.UI.Metadata.Ecology;

namespace SYDAFEN.Mobile.UI.Forms.Ecology
{
    public class FormSuccessionHistoryNaturalDisturbance : ToggleForm
    {
        #region Fields (4) 

        private const string _COMMENTS_LABEL = "Succession Natural Disturbances";
        private System.ComponentModel.IContainer components;
        private SYDAFEN.Common.UI.Labels.ToolTipLabel _lblToolTip;
        private SYDAFEN.Common.Grid.Ecology.SuccessionNaturalDisturbanceGrid _dgvNaturalDisturbance;
        private SYDAFEN.Common.UI.Textboxes.MetadataTextBox _tbComments;
        private SYDAFEN.Common.UI.Labels.MetadataLabel _lblComments;

        /// <summary>
        /// Cache for the SH plot measurement, filled on the first read of the PlotMeasurement
        /// property and never reset, so later reads reuse the same instance.
        /// </summary>
        private PlotMeasurement _plotMeasurement;

        #endregion Fields 

        #region Constructors (2) 

        /// <summary>
        /// Injected constructor that leaves control creation to the Initialize override, which
        /// calls InitializeComponent.
        /// </summary>
        public FormSuccessionHistoryNaturalDisturbance(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal 
            global, IWaitCursor waitCursor, IToolTipChange toolTip, IValidator validator, ILookupCache lookupCache,
            IViewMetadataProvider viewMetadataProvider, IActiveView activeView, IUndo undo, IViewMappingProvider 
            viewMappingProvider, ViewInfo viewInfo, ValidationResult validationResult, SiteVisitSequence? 
            siteVisitSequence) : base(domainProcessor, dataGlobal, global, waitCursor,  toolTip, validator, lookupCache, viewMetadataProvider,
            activeView, undo, viewMappingProvider, viewInfo, validationResult, siteVisitSequence)
        {
        }

        /// <summary>
        /// Parameterless constructor that builds the controls directly.
        /// </summary>
        public FormSuccessionHistoryNaturalDisturbance()
        {
            InitializeComponent();
        }

        #endregion Constructors 

        #region Properties (3) 

        public override bool CanShowComments
        {
            get { return true; }
        }

        public override string CommentsTitleText
        {
            get { return "Succession Natural Disturbances Comments"; }
        }

        /// <summary>
        /// Collects the Id of each natural disturbance, and returns an empty list when the
        /// collection is null.
        /// </summary>
        public override IEnumerable<Guid> InstanceIds
        {
            get
            {
                var ids = new List<Guid>();

                if (NaturalDisturbances != null)
                {
                    NaturalDisturbances.ForEach(item => ids.Add(item.Id));
                }

                return ids;
            }
        }

        protected override bool IsDirty
        {
            get { return (NaturalDisturbances.MustSave || PlotMeasurement.MustSave); }
        }

        #endregion Properties 

        #region Additional Properties/Attributes

        private IIdSelfTrackingCollection<NaturalDisturbance> NaturalDisturbances
        {
            get { return SuccessionHistory.NaturalDisturbances; }
        }

        /// <summary>
        /// Loaded lazily for the form's SiteVisitSequence; NaturalDisturbances and
        /// SuccessionHistory both depend on this lookup.
        /// </summary>
        private PlotMeasurement PlotMeasurement
        {
            get
            {
                if (_plotMeasurement == null)
                    _plotMeasurement = _Global.PlotMeasurement(PlotMeasurementType.SH, SiteVisitSequence);

                return _plotMeasurement;
            }
        }

        private SuccessionHistory SuccessionHistory
        {
            get { return PlotMeasurement.SuccessionHistory; }
        }

        #endregion

        #region Dispose Method

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Methods (7) 

        private void BindSource()
        {
            // The grid takes the concrete IdSelfTrackingCollection, so the interface is cast; any
            // other implementation would throw InvalidCastException here.
            _dgvNaturalDisturbance.BindSource((IdSelfTrackingCollection<NaturalDisturbance>) NaturalDisturbances);
        }

        protected override void Initialize()
        {
            // Controls are created first, so they exist by the time base.Initialize runs.
            InitializeComponent();
            base.Initialize();
        }

        /// <summary>
        /// Each item handed over by the grid gets a fresh BindingSource on the comments box, and
        /// the box is enabled because an item now exists.
        /// </summary>
        private void OnBindExternalControls(object sender, BindExternalControlsArgs<NaturalDisturbance> e)
        {
            _tbComments.Bind(new BindingSource {DataSource = e.Item});
            _tbComments.Enabled = true;
        }

        protected override bool OnEsc()
        {
            base.OnEsc();
            ViewManager.ShowHomeOrValidationResults();
            return true;
        }

        private void OnItemDeleted(object sender, RowEventArgs e)
        {
            // The comments box is unbound, cleared and disabled only when the collection is empty
            // after a delete; otherwise it keeps its current binding.
            if (!_dgvNaturalDisturbance.Collection.Any())
            {
                _tbComments.UnBind();
                _tbComments.Text = null;
                _tbComments.Enabled = false;
            }
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            // Between PreOnLoad and PostOnLoad, the grid handlers are attached and the succession
            // history id is set before the collection is bound.
            PreOnLoad();
            base.OnLoad(sender, e);
            _dgvNaturalDisturbance.BindExternalControls += OnBindExternalControls;
            _dgvNaturalDisturbance.ItemDeleted += OnItemDeleted;
            _dgvNaturalDisturbance.SuccessionHistoryId = SuccessionHistory.Id;
            BindSource();
            SetupComments();
            // After binding, the comments box is enabled exactly when the grid is.
            _tbComments.Enabled = _dgvNaturalDisturbance.Enabled;
            PostOnLoad();
        }

        protected override bool OnSave()
        {
            // Saving and validation both go through the global store for the SH type, with null as
            // the second argument.
            bool saved = _Global.SavePlotMeasurement(PlotMeasurementType.SH, null);
            return saved;
        }

        protected override bool OnValidate()
        {
            bool valid = _Global.ValidatePlotMeasurement(PlotMeasurementType.SH, null);
            return valid;
        }

        protected override void SetMetadata()
        {
            base.SetMetadata();
            // The cast requires the metadata to be
            // FormSuccessionAdditionalNaturalDisturbanceMetadata; the comments label and text box
            // share its single Comments entry.
            var metadata = (FormSuccessionAdditionalNaturalDisturbanceMetadata) _Metadata;
            _dgvNaturalDisturbance.SetMetadata(metadata.GridMetadata);
            _lblComments.SetMetadata(metadata.Comments);
            _tbComments.SetMetadata(metadata.Comments);
        }

        private void SetupComments()
        {
            // The previous visit's measurement can be null; the disturbance source then gets null
            // for its previous succession history, while the plot source receives the null
            // measurement unchanged.
            PlotMeasurement plot = _Global.PlotMeasurement(PlotMeasurementType.SH, SiteVisitSequence.Previous);
            PlotMeasurement plotPlots = _Global.PlotMeasurement(PlotMeasurementType.SH,
                                                                SiteVisitSequence.Current);

            CommentSources.Add(new CommentSource("Plot", "Plot", plotPlots, plot, string.Empty, -1, SiteVisitSequence));

            CommentSources.Add(new CommentSource(_COMMENTS_LABEL, _COMMENTS_LABEL, plotPlots.SuccessionHistory, plot == null ? null : plot.SuccessionHistory, string.Empty, 0, SiteVisitSequence));
        }

        #endregion Methods 

        #region InitializeComponent (1)

        /// <summary>
        /// Designer layout: a tool-tip strip across the top, the grid on the left, and the comments
        /// label and multiline box on the right, in a 640 by 480 client scaled from 192 DPI.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof (FormSuccessionHistoryNaturalDisturbance));
            this._lblToolTip = new SYDAFEN.Common.UI.Labels.ToolTipLabel();
            this._dgvNaturalDisturbance = new SYDAFEN.Common.Grid.Ecology.SuccessionNaturalDisturbanceGrid();
            this._tbComments = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblComments = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            ((System.ComponentModel.ISupportInitialize) (this._dgvNaturalDisturbance)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblToolTip
            // 
            this._lblToolTip.Anchor =
                ((System.Windows.Forms.AnchorStyles)
                 (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._lblToolTip.BackColor = System.Drawing.Color.Black;
            this._lblToolTip.ForeColor = System.Drawing.Color.White;
            this._lblToolTip.Location = new System.Drawing.Point(2, 0);
            this._lblToolTip.Name = "_lblToolTip";
            this._lblToolTip.Size = new System.Drawing.Size(637, 30);
            this._lblToolTip.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _dgvNaturalDisturbance
            // 
            this._dgvNaturalDisturbance.AllowF4 = false;
            this._dgvNaturalDisturbance.AllowFocus = true;
            this._dgvNaturalDisturbance.AllowUserToAddRows = false;
            this._dgvNaturalDisturbance.AllowUserToDeleteRows = false;
            this._dgvNaturalDisturbance.AutoGenerateColumns = false;
            this._dgvNaturalDisturbance.AutoSize = false;
            this._dgvNaturalDisturbance.AutoSizeColumnsMode =
                SYDAFEN.Mobile.Grid.Enums.DataGridViewAutoSizeColumnsMode.AllCells;
            this._dgvNaturalDisturbance.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (128)))),
                                                                                  ((int) (((byte) (128)))),
                                                                                  ((int) (((byte) (128)))));
            this._dgvNaturalDisturbance.BorderPen = null;
            this._dgvNaturalDisturbance.CannotAddRows = false;
            this._dgvNaturalDisturbance.CellPaintingHandled = false;
            this._dgvNaturalDisturbance.ColumnHeadersDefaultCellStyle = null;
            this._dgvNaturalDisturbance.ColumnHeadersHeight = 0;
            this._dgvNaturalDisturbance.ContextMenuShowing = false;
            this._dgvNaturalDisturbance.CurrentCell = null;
            this._dgvNaturalDisturbance.CurrentSection = null;
            this._dgvNaturalDisturbance.DividerPen = null;
            this._dgvNaturalDisturbance.FirstViewRow = null;
            this._dgvNaturalDisturbance.GotFocusThroughMouseClick = false;
            this._dgvNaturalDisturbance.Initialized = false;
            this._dgvNaturalDisturbance.InsertingRow = false;
            this._dgvNaturalDisturbance.Location = new System.Drawing.Point(12, 36);
            this._dgvNaturalDisturbance.MaxNumRowsInView = 0;
            this._dgvNaturalDisturbance.MaxScrollingPanelColumnIndex = 0;
            this._dgvNaturalDisturbance.Name = "_dgvNaturalDisturbance";
            this._dgvNaturalDisturbance.ReadOnly = false;
            this._dgvNaturalDisturbance.RowHeadersVisible = false;
            this._dgvNaturalDisturbance.RowHeight = 35;
            this._dgvNaturalDisturbance.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this._dgvNaturalDisturbance.ShowToolTips = false;
            this._dgvNaturalDisturbance.Size = new System.Drawing.Size(405, 428);
            this._dgvNaturalDisturbance.StringFormat = null;
            this._dgvNaturalDisturbance.SuccessionHistoryId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this._dgvNaturalDisturbance.TabIndex = 0;
            this._dgvNaturalDisturbance.TurboMode = false;
            this._dgvNaturalDisturbance.Undoing = false;
            // 
            // _tbComments
            // 
            this._tbComments.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbComments.Location = new System.Drawing.Point(450, 62);
            this._tbComments.Multiline = true;
            this._tbComments.Name = "_tbComments";
            this._tbComments.Size = new System.Drawing.Size(179, 375);
            this._tbComments.TabIndex = 2;
            // 
            // _lblComments
            // 
            this._lblComments.Font = new System.Drawing.Font("Tahoma", 6F, System.Drawing.FontStyle.Bold);
            this._lblComments.Location = new System.Drawing.Point(450, 36);
            this._lblComments.Name = "_lblComments";
            this._lblComments.Size = new System.Drawing.Size(122, 20);
            this._lblComments.Text = "Comments:";
            // 
            // FormSuccessionHistoryNaturalDisturbance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this._lblComments);
            this.Controls.Add(this._tbComments);
            this.Controls.Add(this._lblToolTip);
            this.Controls.Add(this._dgvNaturalDisturbance);
            this.Location = new System.Drawing.Point(0, 52);
            this.Name = "FormSuccessionHistoryNaturalDisturbance";
            this.Text = "Natural Disturbance";
            ((System.ComponentModel.ISupportInitialize) (this._dgvNaturalDisturbance)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
