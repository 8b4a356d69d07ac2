/*
 * Edits one woody-debris transect for a site visit: the transect's header fields, the coarse woody
 * debris pieces that lie on that transect, and a single small woody debris measurement row. The
 * transect and the CWD and SWD plot measurements are fetched from _Global on first use and cached
 * in fields, and OnLoad binds them to the controls through BindSource. F6 reopens the form on the
 * other transect type and F10 on ToggledSequence. Save and validate run over the transects, then
 * CWD, then SWD, and stop at the first step that fails. Dirty state combines the MustSave flags of
 * the transects and of both plot measurements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Mobile.UI.Forms.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.ViewModel.Model.Ecology;

namespace SYDAFEN.Mobile.UI.Forms.Ecology
{
    public partial class FormCoarseWoodyDebris : ToggleForm
    {
        /// <summary>
        /// Filled on first read of CwdPlotMeasurement and never reset, so the form stays tied to
        /// the measurement loaded for its SiteVisitSequence.
        /// </summary>
        private PlotMeasurement _cwdPlotMeasurement;
        private PlotMeasurement _swdPlotMeasurement;
        private Transect _transect;
        /// <summary>
        /// Written only through the TransectType setter, which also rewrites the title label.
        /// </summary>
        private string _transectType;
        
        #region constructors
        public FormCoarseWoodyDebris()
            : base()
        {
            InitializeComponent();
        }
        public FormCoarseWoodyDebris(
            Common.Processor.Core.IDomainProcessor domainProcessor,
            Common.Domain.Core.IDataGlobal dataGlobal,
            Common.Processor.Data.IGlobal global,
            Common.UI.EventAggregator.WaitCursor.IWaitCursor waitCursor,
            Common.UI.EventAggregator.ToolTip.IToolTipChange toolTip,
            Common.Processor.Validation.Core.IValidator validator,
            Common.Domain.LookUp.ILookupCache lookupCache,
            Common.Processor.View.Metadata.Core.IViewMetadataProvider viewMetadataProvider,
            Common.Processor.EventAggregator.ActiveView.IActiveView activeView,
            Common.UI.EventAggregator.UndoRedo.IUndo undo,
            Common.Processor.View.Core.IViewMappingProvider viewMappingProvider,
            Common.UI.View.ViewInfo viewInfo,
            Common.Domain.Data.ValidationResult validationResult,
            SiteVisitSequence? siteVisitSequence,
            string transectType)
            : base
            (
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
            viewInfo,
            validationResult,
            siteVisitSequence
            )
        {
            // A null transectType falls back to the type _Global reports for this instance;
            // _InstanceId.Value throws InvalidOperationException if the instance id has no value.
            this.TransectType = transectType ?? this._Global.CoarseAndSmallWoodyDebrisTransectType(this._InstanceId.Value);
        }
        #endregion 


        #region properties
        public override bool CanShowComments 
        {
          get { return true; }
        }
        /// <summary>
        /// The first measurement follows this form's SiteVisitSequence, while the second is always
        /// read for SiteVisitSequence.Current.
        /// </summary>
        public override List<Common.UI.Forms.Comments.CommentSource> CommentSources
        {
            get
            {
                return new List<Common.UI.Forms.Comments.CommentSource>()
                {
                    new Common.UI.Forms.Comments.CommentSource(
                        "Plot Measurement",
                        "Plot Measurement",
                        this.CwdPlotMeasurement,
                        this._Global.PlotMeasurement(PlotMeasurementType.CWD, SiteVisitSequence.Current),
                        string.Empty,
                        0,
                        this.SiteVisitSequence)
                };
            }
        }
        public override string CommentsTitleText { get { return "Coarse Woody Debris Comments" ; } }
        private Common.Domain.Data.PlotMeasurement CwdPlotMeasurement
        {
            get
            {
                return _cwdPlotMeasurement ?? (_cwdPlotMeasurement = this._Global.PlotMeasurement(Common.Domain.Enum.PlotMeasurementType.CWD, this.SiteVisitSequence));
            }
        }
        /// <summary>
        /// Collects the ids of all transects and the CWD pieces, and adds the SWD measurement and
        /// its tallies only when the CWD pieces collection is non-null. ToList evaluates the
        /// deferred Concat chain, so callers get a fixed list.
        /// </summary>
        public override IEnumerable<Guid> InstanceIds
        {
            get
            {
                IEnumerable<Guid> ids = Transects.InstanceIds;

                if (this.CwdPlotMeasurement.CoarseWoodyDebrisPieces != null) 
                { 
                    ids = ids.Concat(this.CwdPlotMeasurement.CoarseWoodyDebrisPieces.InstanceIds);

                    if (SwdPlotMeasurement != null && SwdPlotMeasurement.SmallWoodyDebrisMeasurement != null)
                    {
                        ids = ids.Concat(new[] {this.SwdPlotMeasurement.SmallWoodyDebrisMeasurement.Id});

                        if (this.SwdPlotMeasurement.SmallWoodyDebrisMeasurement.SmallWoodyDebrisTallies != null)
                        {
                            ids = ids.Concat(this.SwdPlotMeasurement.SmallWoodyDebrisMeasurement.SmallWoodyDebrisTallies.InstanceIds);
                        }
                    }
                }

                return ids.ToList();
            }
        }
        /// <summary>
        /// Transects are read with default(SiteVisitSequence), not the form's sequence.
        /// </summary>
        protected override bool IsDirty
        {
            get
            { 
                var isDirty = 
                    this._Global.Transects(default(SiteVisitSequence)).MustSave || 
                    this.CwdPlotMeasurement.MustSave ||
                    this.SwdPlotMeasurement.MustSave; 

                return isDirty; 
            }
        }
        private PlotMeasurement SwdPlotMeasurement
        {
            get { return _swdPlotMeasurement ?? (_swdPlotMeasurement = this._Global.PlotMeasurement(PlotMeasurementType.SWD, this.SiteVisitSequence)); }
        }
        public Transect Transect
        {
            get { return _transect ?? (_transect = this._Global.Transect(this.SiteVisitSequence, this.TransectType)); }
        }
        private string TransectType
        {
            get { return this._transectType; }
            set
            {
                this._transectType = value;
                // For example, "R" gives "Coarse Woody Debris Transect 1 (F6 - 2)". Any other
                // value gives "Transect 2 (F6 - 1)", the F6 hint naming the transect that F6
                // switches to.
                this._lblTitle.Text = string.Format("Coarse Woody Debris Transect {0} (F6 - {1})", value == "R" ? "1" : "2", value == "R" ? "2" : "1");
            }
        }
        private Common.Utility.Tracking.IIdSelfTrackingCollection<Transect> Transects
        {
            get
            {
                return _Global.Transects(default(SiteVisitSequence));
            }
        }
        #endregion


        #region methods
        /// <summary>
        /// Gives the CWD grid its Transect and PlotMeasurement before binding rows. All five text
        /// boxes share one BindingSource over the Transect, so they edit the same object. Only
        /// pieces whose TransectId matches this transect are copied into the collection that the
        /// grid binds.
        /// </summary>
        private void BindSource()
        {
            this._dgvCoarseWoodyDebris.Transect = this.Transect;
            this._dgvCoarseWoodyDebris.PlotMeasurement = this.CwdPlotMeasurement;

            var bindingSource = new BindingSource { DataSource = this.Transect };

            _tbAzimuth.Bind(bindingSource);
            _tbComments.Bind(bindingSource);
            _tbCwdObservedLength.Bind(bindingSource);
            _tbSwdObservedLength.Bind(bindingSource);
            _tbTotalLength.Bind(bindingSource);

            _dgvCoarseWoodyDebris.BindSource(
                this.CwdPlotMeasurement.CoarseWoodyDebrisPieces.Where(cwd => cwd.TransectId == this.Transect.Id).ToIdSelfTrackingCollection(false));

            // With no SWD measurement yet, a placeholder linked to the SWD plot measurement is
            // created. The assignment is made between TrackingOff and TrackingOn, and
            // IsPlaceHolder is set afterwards, once tracking is on again.
            if (SwdPlotMeasurement.SmallWoodyDebrisMeasurement == null)
            {
                SwdPlotMeasurement.TrackingOff();
                SwdPlotMeasurement.SmallWoodyDebrisMeasurement = new SmallWoodyDebrisMeasurement {PlotMeasurementId = SwdPlotMeasurement.Id};
                SwdPlotMeasurement.TrackingOn();
                SwdPlotMeasurement.SmallWoodyDebrisMeasurement.IsPlaceHolder = true;
            }

            // Wraps the one SWD measurement in a single-row collection stamped with this
            // transect's Id. The row is added and the grid bound while the collection's tracking
            // is off, and tracking is turned on only after binding.
            var swd = new Common.Utility.Tracking.IdSelfTrackingCollection<SmallWoodyDebrisVm>();
            swd.TrackingOff();
            swd.Add(new SmallWoodyDebrisVm {Measurement = this.SwdPlotMeasurement.SmallWoodyDebrisMeasurement, TransectId = this.Transect.Id});
            this._dgvSmallWoodyDebris.Transect = this.Transect;
            this._dgvSmallWoodyDebris.BindSource(swd);
            swd.TrackingOn();
        }
        /// <summary>
        /// Controls are created here before base.Initialize runs.
        /// </summary>
        protected override void Initialize()
        {
            InitializeComponent();

            base.Initialize();
        }
        /// <summary>
        /// Returns true whatever the base handler returns, after leaving for the home view or the
        /// validation results.
        /// </summary>
        protected override bool OnEsc()
        {
            base.OnEsc();

            this.ViewManager.ShowHomeOrValidationResults();

            return true;
        }
        /// <summary>
        /// On an establishment visit, or when there is no previous visit, only a tooltip is shown
        /// and the form stays open. Otherwise the same form opens for ToggledSequence with the same
        /// transect type, and this one closes.
        /// </summary>
        protected override bool OnF10()
        {
            if(this._Global.IsCurrentSiteVisitEstablishment || !HasPreviousVisit)
            {
                this._ToolTip.Set("There is no data For a prior visit.", ErrorType.None, true);
            }
            else
            {
                this.ViewManager.SwitchToView<FormCoarseWoodyDebris>(
                    Common.Utility.DependencyInjection.Injector.IsParameter(this.ToggledSequence, "siteVisitSequence")
                  , Common.Utility.DependencyInjection.Injector.IsParameter(this.TransectType, "transectType")); 

                base.Close();
            }

            return true;
            
        }
        /// <summary>
        /// Reopens the form for the same sequence on the other transect: "R" becomes "S", and any
        /// other value becomes "R".
        /// </summary>
        protected override bool OnF6()
        {
            base.Close();

            this.ViewManager.SwitchToView<FormCoarseWoodyDebris>(
            Common.Utility.DependencyInjection.Injector.IsParameter(this.SiteVisitSequence, "siteVisitSequence")
          , Common.Utility.DependencyInjection.Injector.IsParameter((this.TransectType == "R" ? "S" : "R"), "transectType")); 

            base.Close();

            return true;   
        }
        /// <summary>
        /// Binding runs after base.OnLoad and before PostOnLoad, so the lazy properties are first
        /// read during load.
        /// </summary>
        protected override void OnLoad(object sender, EventArgs e)
        {
            this.PreOnLoad();

            base.OnLoad(sender, e);

            BindSource();

            this.PostOnLoad();
        }
        /// <summary>
        /// &amp;&amp; short-circuits, so if saving the transects fails neither plot measurement is
        /// saved, and a CWD failure skips SWD.
        /// </summary>
        protected override bool OnSave()
        {
            var result = 
                this._Global.SaveTransects() 
                && this._Global.SavePlotMeasurement(PlotMeasurementType.CWD, null) 
                && this._Global.SavePlotMeasurement(PlotMeasurementType.SWD, null);

            return result; 
        }
        /// <summary>
        /// Same short-circuit order as OnSave: the first failing validation stops the rest.
        /// </summary>
        protected override bool OnValidate()
        {
            var result =
                this._Global.ValidateTransects()
                && this._Global.ValidatePlotMeasurement(PlotMeasurementType.CWD, null)
                && this._Global.ValidatePlotMeasurement(PlotMeasurementType.SWD, null);

            return result;
        }

        /// <summary>
        /// _Metadata must be a CoarseWoodyDebrisViewMetadata, otherwise the cast throws
        /// InvalidCastException. Each label and its text box receive the same metadata entry.
        /// </summary>
        protected override void SetMetadata()
        {
            base.SetMetadata();

            var viewMetadata = (Common.Processor.View.Metadata.View.Ecology.CoarseWoodyDebrisViewMetadata)this._Metadata;

            _lblAzimuth.SetMetadata(viewMetadata.Azimuth);
            _tbAzimuth.SetMetadata(viewMetadata.Azimuth);
            _lblTotalLength.SetMetadata(viewMetadata.Length);
            _tbTotalLength.SetMetadata(viewMetadata.Length);
            _lblCwdObservedLength.SetMetadata(viewMetadata.CwdObservedLength);
            _tbCwdObservedLength.SetMetadata(viewMetadata.CwdObservedLength);
            _lblSwdObservedLength.SetMetadata(viewMetadata.SwdObservedLength);
            _tbSwdObservedLength.SetMetadata(viewMetadata.SwdObservedLength);

            _dgvCoarseWoodyDebris.SetMetadata(viewMetadata.CoarseWoodyDebrisGrid);
            _dgvSmallWoodyDebris.SetMetadata(viewMetadata.SmallWoodyDebrisGrid);

            _tbComments.SetMetadata(viewMetadata.Comments);
        }
        #endregion

        private void _dgvSmallWoodyDebris_Click(object sender, EventArgs e)
        {
        }
    }
}
