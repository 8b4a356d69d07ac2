/*
 * Shows and edits the surface substrate data for one transect of a site visit. Four text boxes
 * (azimuth, measured length, observed length, comments) are bound to a Transect, and a grid shows
 * the SURFS plot-measurement rows that belong to that transect. On load, the form runs PreOnLoad,
 * then base.OnLoad, then binds its sources, then runs PostOnLoad, while SetMetadata sends view
 * metadata to each label, text box and the grid. F6 and F10 open a new instance through
 * ViewManager, for the other transect or the other visit, and then close this one. Esc goes home
 * or to validation results, and save and validate go through _Global.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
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
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Mobile.UI.Forms.Core;
using SYDAFEN.Common.Grid.Ecology;
using System.Data;
using SYDAFEN.Common.UI.Labels;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Mobile.Grid.Core;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Mobile.UI.Forms.Ecology
{
    public class FormSurfaceSubstrates : ToggleForm
    {
        #region Fields

        /// <summary>
        /// Null until the PlotMeasurement property first reads it, then reused for the life of the
        /// form.
        /// </summary>
        private PlotMeasurement _plotMeasurement;
        /// <summary>
        /// Null until the Transect property first reads it, then reused for the life of the form.
        /// </summary>
        private Transect _transect;

        /// <summary>
        /// Backing field for TransectType; OnF6 and OnF10 read it to choose which transect the next
        /// form shows.
        /// </summary>
        private string _transectType;

        /// <summary>
        /// Released in Dispose only when it is not null; InitializeComponent does not assign it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Gets its transect, its plot measurement and then its filtered rows in BindSource, in
        /// that order.
        /// </summary>
        private SurfaceSubstrateGrid _dgvSurfaceSubstrate;
        private MetadataTextBox _tbTotalLength;
        private MetadataLabel _lblTotalLength;
        private MetadataTextBox _tbObservedLength;
        private MetadataLabel _lblObservedLength;
        private MetadataTextBox _tbAzimuth;
        private MetadataLabel _lblAzimuth;
        private ToolTipLabel _lblToolTip;
        /// <summary>
        /// Its designer text is replaced whenever TransectType is set.
        /// </summary>
        private System.Windows.Forms.Label _lblTitle;
        private MetadataLabel _lblComments;
        private MetadataTextBox _tbComments;

        #endregion

        #region Constructors

        /// <summary>
        /// Builds only the controls and sets no transect type, so the title keeps the text it gets
        /// in InitializeComponent.
        /// </summary>
        public FormSurfaceSubstrates()
        {
            InitializeComponent();
        }

        /// <summary>
        /// transectType chooses which transect of the current visit the form edits; for example "S"
        /// gives the title "Surface Substrate Transect 2 (F6-1)". The visit sequence is passed on
        /// to the base class.
        /// </summary>
        public FormSurfaceSubstrates(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor, IToolTipChange toolTip, IValidator validator, ILookupCache lookupCache, IViewMetadataProvider viewMetadataProvider, IActiveView activeView, IUndo undo, IViewMappingProvider viewMappingProvider, ViewInfo viewInfo, ValidationResult validationResult, SiteVisitSequence? siteVisitSequence, string transectType)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache, viewMetadataProvider, activeView, undo, viewMappingProvider, viewInfo, validationResult, siteVisitSequence)
        {
            // The setter writes the title label, so _lblTitle must already exist; the base
            // constructor is expected to have built the controls by this point.
            TransectType = transectType;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Always true, so this view always offers comments.
        /// </summary>
        public override bool CanShowComments { get { return true; } }

        public override List<CommentSource> CommentSources
        {
            get
            {
                var result = new List<CommentSource>();
                // Builds a new single-entry list on each read, using the metadata label for both
                // of the first two arguments and the SURFS plot measurements of the current and
                // previous visits, with an empty string and zero for the next two.
                result.Add(new CommentSource(_Metadata.Label, _Metadata.Label, _Global.PlotMeasurement(PlotMeasurementType.SURFS, SiteVisitSequence.Current), _Global.PlotMeasurement(PlotMeasurementType.SURFS, SiteVisitSequence.Previous), string.Empty, 0, SiteVisitSequence));
                return result;
            }
        }

        public override string CommentsTitleText { get { return "Surface Substrate Comments"; } }

        public override IEnumerable<Guid> InstanceIds
        {
            // Ids of every current-visit transect plus every substrate row, not just the shown
            // transect, so tracking covers both transects.
            get { return Transects.Select(transect => transect.Id).Concat(PlotMeasurement.SurfaceSubstrates.Select(ss => ss.Id)).ToList(); }
        }

        /// <summary>
        /// Dirty when either the transect collection or the plot measurement has unsaved changes,
        /// covering both the text fields and the grid rows.
        /// </summary>
        protected override bool IsDirty { get { return Transects.MustSave || PlotMeasurement.MustSave; } }

        #endregion

        #region Delegated Properties

        /// <summary>
        /// A direct cast, so an _Metadata of any other type throws InvalidCastException here.
        /// </summary>
        SurfaceSubstrateViewMetadata ViewMetadata { get { return (SurfaceSubstrateViewMetadata)_Metadata; } }

        #endregion

        #region Proeprties

        /// <summary>
        /// Cached on first use for the current visit only; a form opened for the previous visit
        /// still reads and writes current-visit data here.
        /// </summary>
        private PlotMeasurement PlotMeasurement { get { return _plotMeasurement ?? (_plotMeasurement = _Global.PlotMeasurement(PlotMeasurementType.SURFS, SiteVisitSequence.Current)); } }

        /// <summary>
        /// Cached on first use, so the transect stays fixed for the life of the form; switching
        /// transects opens a new form instead of resetting this field.
        /// </summary>
        public Transect Transect { get { return _transect ?? (_transect = _Global.Transect(SiteVisitSequence.Current, TransectType)); } }

        private string TransectType
        {
            get { return _transectType; }
            set
            {
                _transectType = value;
                // Transect "R" is titled 1 and names F6-2 as the key target; any other value is
                // titled 2 and names F6-1, matching the toggle in OnF6.
                _lblTitle.Text = string.Format("Surface Substrate Transect {0} (F6-{1})", value == "R" ? 1 : 2, value == "R" ? 2 : 1);
            }
        }

        /// <summary>
        /// Not cached: each read asks _Global again for the current visit's transects.
        /// </summary>
        private IIdSelfTrackingCollection<Transect> Transects { get { return _Global.Transects(SiteVisitSequence.Current); } }

        /// <summary>
        /// Matches the form's designer Text value.
        /// </summary>
        public override string View { get { return "Surface Substrate"; } }

        #endregion

        #region Methods

        /// <summary>
        /// Connects the controls to the cached transect and plot measurement; OnLoad calls it once,
        /// after the base load.
        /// </summary>
        private void BindSource()
        {
            _dgvSurfaceSubstrate.Transect = Transect;
            _dgvSurfaceSubstrate.PlotMeasurement = PlotMeasurement;

            // One binding source over the transect feeds all four text boxes, so they edit the
            // same object that IsDirty checks through Transects.
            var bindingSource = new BindingSource() { DataSource = Transect };

            // All four text boxes share the one binding source created above.
            _tbAzimuth.Bind(bindingSource);

            _tbComments.Bind(bindingSource);

            _tbObservedLength.Bind(bindingSource);

            _tbTotalLength.Bind(bindingSource);

            // The grid gets only the rows for the current transect, filtered by TransectId, so
            // both transects share one plot-measurement collection without mixing rows.
            _dgvSurfaceSubstrate.BindSource(PlotMeasurement.SurfaceSubstrates.Where(surfaceSubstrate => surfaceSubstrate.TransectId == Transect.Id).ToIdSelfTrackingCollection());
        }

        protected override void Initialize()
        {
            // Controls are built here before base.Initialize, which needs them to exist.
            InitializeComponent();

            base.Initialize();
        }

        /// <summary>
        /// Runs the base Esc handling first and then navigates away; always returns true.
        /// </summary>
        protected override bool OnEsc()
        {
            base.OnEsc();

            ViewManager.ShowHomeOrValidationResults();

            return true;
        }

        /// <summary>
        /// Returns true on both paths, whether the tooltip is shown or the view switches.
        /// </summary>
        protected override bool OnF10()
        {
            // F10 only switches when a prior visit exists; otherwise the tooltip explains why
            // nothing happened.
            if (!HasPreviousVisit)
                _ToolTip.Set("There is no data For a prior visit.");
            else
            {
                // F10 reopens the form on the toggled visit sequence but keeps the current
                // transect type, so the user compares the same transect across visits.
                ViewManager.SwitchToView<FormSurfaceSubstrates>(Injector.IsParameter(ToggledSequence, "siteVisitSequence"), Injector.IsParameter(TransectType, "transectType"));
                // Closing after the switch leaves only the new instance open; the switch is issued
                // first so the view manager has a target before this form goes away.
                Close();
            }

            return true;
        }

        protected override bool OnF6()
        {
            // F6 reopens this same form for the other transect in the same visit. "R" maps to "S"
            // and anything else maps to "R", so an unexpected type always lands on "R".
            ViewManager.SwitchToView<FormSurfaceSubstrates>(Injector.IsParameter(SiteVisitSequence, "siteVisitSequence"), Injector.IsParameter(TransectType == "R" ? "S" : "R", "transectType"));
            Close();

            return true;
        }

        /// <summary>
        /// PreOnLoad and PostOnLoad enclose the whole load sequence, including the binding.
        /// </summary>
        protected override void OnLoad(object sender, EventArgs e)
        {
            PreOnLoad();

            base.OnLoad(sender, e);

            // Binding runs after base.OnLoad, which comes after Initialize and SetMetadata have
            // prepared the controls, and before PostOnLoad.
            BindSource();

            PostOnLoad();
        }

        /// <summary>
        /// The form saves nothing itself; it returns whatever _Global.SaveSurfaceSubstrates
        /// reports.
        /// </summary>
        protected override bool OnSave()
        {
            var result = _Global.SaveSurfaceSubstrates();

            return result;
        }

        /// <summary>
        /// Validation is left entirely to _Global.ValidateSurfaceSubstrates, and its result is
        /// passed back unchanged.
        /// </summary>
        protected override bool OnValidate()
        {
            var result = _Global.ValidateSurfaceSubstrates();

            return result;
        }

        /// <summary>
        /// Runs the base setup first, then gives each label and its text box the same metadata
        /// entry.
        /// </summary>
        protected override void SetMetadata()
        {
            base.SetMetadata();

            var viewMetadata = ViewMetadata;

            _lblAzimuth.SetMetadata(viewMetadata.Azimuth);
            _tbAzimuth.SetMetadata(viewMetadata.Azimuth);

            // The measured (total) length controls use the Length entry, not a separate
            // total-length entry.
            _lblTotalLength.SetMetadata(viewMetadata.Length);
            _tbTotalLength.SetMetadata(viewMetadata.Length);

            _lblObservedLength.SetMetadata(viewMetadata.ObservedLength);
            _tbObservedLength.SetMetadata(viewMetadata.ObservedLength);

            // Only the comments text box gets metadata; _lblComments keeps its designer text.
            _tbComments.SetMetadata(viewMetadata.Comments);

            // The grid gets its own nested metadata entry for its columns.
            _dgvSurfaceSubstrate.SetMetadata(viewMetadata.SurfaceSubstrateGrid);
        }

        /// <summary>
        /// Releases the component container when disposing, then lets the base class release the
        /// rest.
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
        /// Creates every control and sets its layout; the grid is wrapped in BeginInit/EndInit and
        /// layout is suspended so that its properties are applied together. The client area is 640
        /// by 480 with DPI auto-scaling at 192.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(global::SYDAFEN.Mobile.UI.Forms.Ecology.FormSurfaceSubstrates));
            this._dgvSurfaceSubstrate = new SYDAFEN.Common.Grid.Ecology.SurfaceSubstrateGrid();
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
            ((System.ComponentModel.ISupportInitialize)(this._dgvSurfaceSubstrate)).BeginInit();
            this.SuspendLayout();
            // 
            // _dgvSurfaceSubstrate
            // 
            this._dgvSurfaceSubstrate.Location = new System.Drawing.Point(12, 104);
            this._dgvSurfaceSubstrate.MaxScrollingPanelColumnIndex = 0;
            this._dgvSurfaceSubstrate.Name = "_dgvSurfaceSubstrate";
            this._dgvSurfaceSubstrate.Size = new System.Drawing.Size(300, 370);
            this._dgvSurfaceSubstrate.TabIndex = 19;
            this._dgvSurfaceSubstrate.Undoing = false;
            // 
            // _tbTotalLength
            // 
            this._tbTotalLength.AllowFocus = true;
            this._tbTotalLength.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._tbTotalLength.Location = new System.Drawing.Point(253, 63);
            this._tbTotalLength.Name = "_tbTotalLength";
            this._tbTotalLength.Size = new System.Drawing.Size(56, 35);
            this._tbTotalLength.TabIndex = 17;
            this._tbTotalLength.Text = "10.5";
            // 
            // _lblTotalLength
            // 
            this._lblTotalLength.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblTotalLength.Location = new System.Drawing.Point(156, 68);
            this._lblTotalLength.Name = "_lblTotalLength";
            this._lblTotalLength.Size = new System.Drawing.Size(90, 30);
            this._lblTotalLength.Text = "Measured (m)";
            // 
            // _tbObservedLength
            // 
            this._tbObservedLength.AllowFocus = true;
            this._tbObservedLength.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._tbObservedLength.Location = new System.Drawing.Point(471, 63);
            this._tbObservedLength.Name = "_tbObservedLength";
            this._tbObservedLength.Size = new System.Drawing.Size(55, 35);
            this._tbObservedLength.TabIndex = 18;
            this._tbObservedLength.Text = "10.5";
            // 
            // _lblObservedLength
            // 
            this._lblObservedLength.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblObservedLength.Location = new System.Drawing.Point(363, 68);
            this._lblObservedLength.Name = "_lblObservedLength";
            this._lblObservedLength.Size = new System.Drawing.Size(90, 30);
            this._lblObservedLength.Text = "Length";
            // 
            // _tbAzimuth
            // 
            this._tbAzimuth.AllowFocus = true;
            this._tbAzimuth.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._tbAzimuth.Location = new System.Drawing.Point(93, 62);
            this._tbAzimuth.Name = "_tbAzimuth";
            this._tbAzimuth.Size = new System.Drawing.Size(48, 35);
            this._tbAzimuth.TabIndex = 16;
            this._tbAzimuth.Text = "123";
            // 
            // _lblAzimuth
            // 
            this._lblAzimuth.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblAzimuth.Location = new System.Drawing.Point(12, 68);
            this._lblAzimuth.Name = "_lblAzimuth";
            this._lblAzimuth.Size = new System.Drawing.Size(75, 30);
            this._lblAzimuth.Text = "Azimuth";
            // 
            // _lblToolTip
            // 
            this._lblToolTip.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this._lblToolTip.BackColor = System.Drawing.Color.Black;
            this._lblToolTip.ForeColor = System.Drawing.Color.White;
            this._lblToolTip.Location = new System.Drawing.Point(0, -1);
            this._lblToolTip.Name = "_lblToolTip";
            this._lblToolTip.Size = new System.Drawing.Size(660, 29);
            this._lblToolTip.Text = "This is the toolTip";
            this._lblToolTip.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblTitle
            // 
            this._lblTitle.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblTitle.Location = new System.Drawing.Point(144, 35);
            this._lblTitle.Name = "_lblTitle";
            this._lblTitle.Size = new System.Drawing.Size(350, 27);
            this._lblTitle.Text = "Surface Substrate Transect 1";
            // 
            // _lblComments
            // 
            this._lblComments.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblComments.Location = new System.Drawing.Point(320, 104);
            this._lblComments.Name = "_lblComments";
            this._lblComments.Size = new System.Drawing.Size(150, 30);
            this._lblComments.Text = "Comments";
            // 
            // _tbComments
            // 
            this._tbComments.AllowFocus = true;
            this._tbComments.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._tbComments.Location = new System.Drawing.Point(320, 140);
            this._tbComments.Multiline = true;
            this._tbComments.Name = "_tbComments";
            this._tbComments.Size = new System.Drawing.Size(300, 330);
            this._tbComments.TabIndex = 26;
            this._tbComments.Text = "Transect Comments";
            // 
            // FormSurfaceSubstrates
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this._tbComments);
            this.Controls.Add(this._lblComments);
            this.Controls.Add(this._lblTitle);
            this.Controls.Add(this._lblToolTip);
            this.Controls.Add(this._dgvSurfaceSubstrate);
            this.Controls.Add(this._tbTotalLength);
            this.Controls.Add(this._lblTotalLength);
            this.Controls.Add(this._tbObservedLength);
            this.Controls.Add(this._lblObservedLength);
            this.Controls.Add(this._tbAzimuth);
            this.Controls.Add(this._lblAzimuth);
            this.Location = new System.Drawing.Point(0, 52);
            this.Name = "FormSurfaceSubstrates";
            this.Text = "Surface Substrate";
            ((System.ComponentModel.ISupportInitialize)(this._dgvSurfaceSubstrate)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

    }

}
