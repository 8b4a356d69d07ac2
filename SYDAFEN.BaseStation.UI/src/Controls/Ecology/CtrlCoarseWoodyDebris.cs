/*
 * Edits one woody-debris transect of a site visit: its azimuth, total length, CWD and SWD observed
 * lengths and comments in bound textboxes, the coarse pieces lying on that transect in one grid,
 * and a single small-woody-debris row in a second grid. The transect and the CWD and SWD plot
 * measurements are fetched from _Global on first use and cached. On load the grids load first,
 * then the base load runs, then BindSource wires everything, creating a placeholder SWD
 * measurement if none exists. F6 swaps between transect types "R" and "S", and F10 switches to the
 * other visit sequence for the same type.
 */
using System;
using System.Collections.Generic;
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
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Ecology;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Forms.Comments;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Ecology;

namespace SYDAFEN.BaseStation.UI.Controls.Ecology
{
    public partial class CtrlCoarseWoodyDebris : ToggleControl
    {
        /// <summary>
        /// Set only through the TransectType property, so the title label stays in step with it.
        /// </summary>
        private string _transectType;
        private Transect _transect;
        /// <summary>
        /// Caches for the lazy properties below; once filled they are not refetched for the life of
        /// this control.
        /// </summary>
        private PlotMeasurement _cwdPlotMeasurement;
        private PlotMeasurement _swdPlotMeasurement;

        public CtrlCoarseWoodyDebris()
        {
            InitializeComponent();
        }

        public CtrlCoarseWoodyDebris(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor, IToolTipChange toolTip, IValidator validator, ILookupCache lookupCache, IViewMetadataProvider viewMetadataProvider, IActiveView activeView, IUndo undo, IViewMappingProvider viewMappingProvider, SiteVisitSequence siteVisitSequence, string transectType) :
           base(domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache, viewMetadataProvider, activeView, undo, viewMappingProvider, siteVisitSequence)
        {
            TransectType = transectType;
        }

        /// <summary>
        /// instanceId must be non-null, because the transect type is derived from its Value.
        /// </summary>
        public CtrlCoarseWoodyDebris(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor, IToolTipChange toolTip, IValidator validator, ILookupCache lookupCache, IViewMetadataProvider viewMetadataProvider, IActiveView activeView, IUndo undo, IViewMappingProvider viewMappingProvider, Guid? instanceId, string instanceType) :
           base(domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache, viewMetadataProvider, activeView, undo, viewMappingProvider, instanceId, instanceType)
        {
            TransectType = _Global.CoarseAndSmallWoodyDebrisTransectType(instanceId.Value);
        }

        public override bool CanShowComments => true;

        /// <summary>
        /// A single source that pairs the current visit's CWD plot measurement with the previous
        /// visit's one.
        /// </summary>
        public override List<CommentSource> CommentSources => new List<CommentSource>()
        {
            new CommentSource("Plot Measurement", "Plot Measurement", CwdPlotMeasurement, _Global.PlotMeasurement(PlotMeasurementType.CWD, SiteVisitSequence.Previous), string.Empty, 0, SiteVisitSequence)
        };

        public override string CommentsTitleText => "Coarse Woody Debris Comments";

        private PlotMeasurement CwdPlotMeasurement
        {
            get
            {
                return _cwdPlotMeasurement ?? (_cwdPlotMeasurement = _Global.PlotMeasurement(PlotMeasurementType.CWD, SiteVisitSequence));
            }
        }

        /// <summary>
        /// Builds the ids in the order transects, CWD pieces, SWD measurement, SWD tallies. The SWD
        /// ids are added only inside the non-null CWD pieces branch, and each SWD step also needs
        /// the level above it to be non-null.
        /// </summary>
        public override IEnumerable<Guid> InstanceIds
        {
            get
            {
                var ids = Transects.InstanceIds;
                if (CwdPlotMeasurement.CoarseWoodyDebrisPieces != null)
                {
                    ids = ids.Concat(CwdPlotMeasurement.CoarseWoodyDebrisPieces.InstanceIds);
                    if (SwdPlotMeasurement != null && SwdPlotMeasurement.SmallWoodyDebrisMeasurement != null)
                    {
                        ids = ids.Concat(new[] { SwdPlotMeasurement.SmallWoodyDebrisMeasurement.Id });
                        if (SwdPlotMeasurement.SmallWoodyDebrisMeasurement.SmallWoodyDebrisTallies != null)
                        {
                            ids = ids.Concat(SwdPlotMeasurement.SmallWoodyDebrisMeasurement.SmallWoodyDebrisTallies.InstanceIds);
                        }
                    }
                }
                // Materialized so callers get a fixed list, not a deferred Concat chain over the
                // live collections.
                return ids.ToList();
            }
        }

        private PlotMeasurement SwdPlotMeasurement
        {
            get { return _swdPlotMeasurement ?? (_swdPlotMeasurement = _Global.PlotMeasurement(PlotMeasurementType.SWD, SiteVisitSequence)); }
        }

        public Transect Transect
        {
            // Looked up by visit sequence and transect type, so TransectType must be set before
            // the first read, which both constructors do.
            get { return _transect ?? (_transect = _Global.Transect(SiteVisitSequence, TransectType)); }
        }

        private IIdSelfTrackingCollection<Transect> Transects
        {
            get
            {
                // Not cached, unlike the other lookups; each read goes back to _Global.
                return _Global.Transects(SiteVisitSequence);
            }
        }

        private string TransectType
        {
            get { return _transectType; }
            set
            {
                _transectType = value;
                // "R" shows as transect 1 with F6 leading to 2, and any other value shows as 2
                // with F6 leading to 1. For "S" the title reads "Coarse Woody Debris Transect 2
                // (F6 - 1)".
                _lblTitle.Text = string.Format("Coarse Woody Debris Transect {0} (F6 - {1})", value == "R" ? "1" : "2", value == "R" ? "2" : "1");
            }
        }

        public override string View
        {
            get { return "Coarse Woody Debris"; }
        }

        private void BindSource()
        {
            _dgvCoarseWoodyDebris.Transect = Transect;
            _dgvCoarseWoodyDebris.PlotMeasurement = CwdPlotMeasurement;
            // One BindingSource over the transect is shared by all five textboxes.
            BindingSource bindingSource = new BindingSource { DataSource = Transect };
            _tbAzimuth.Bind(bindingSource);
            _tbComments.Bind(bindingSource);
            _tbCwdObservedLength.Bind(bindingSource);
            _tbSwdObservedLength.Bind(bindingSource);
            _tbTotalLength.Bind(bindingSource);
            // The grid gets only the pieces whose TransectId matches this transect, not every
            // piece on the plot measurement.
            _dgvCoarseWoodyDebris.BindSource(CwdPlotMeasurement.CoarseWoodyDebrisPieces.Where(cwd => cwd.TransectId == Transect.Id).ToIdSelfTrackingCollection(false));

            // With no SWD measurement yet, an empty one linked to the plot measurement's Id is
            // attached so the tally grid has a row to bind.
            if (SwdPlotMeasurement.SmallWoodyDebrisMeasurement == null)
            {
                // The assignment is made while the plot measurement's tracking is off, and
                // tracking is turned back on before the placeholder flag is set.
                SwdPlotMeasurement.TrackingOff();
                SwdPlotMeasurement.SmallWoodyDebrisMeasurement = new SmallWoodyDebrisMeasurement { PlotMeasurementId = SwdPlotMeasurement.Id };
                SwdPlotMeasurement.TrackingOn();
                SwdPlotMeasurement.SmallWoodyDebrisMeasurement.IsPlaceHolder = true;
            }

            // The SWD grid binds a one-item view-model collection that wraps the measurement
            // together with this transect's Id.
            var swdVms = new IdSelfTrackingCollection<SmallWoodyDebrisVm>();
            // Tracking stays off until the grid has been bound, then is restored.
            SwdPlotMeasurement.TrackingOff();
            swdVms.Add(new SmallWoodyDebrisVm
            {
                Measurement = SwdPlotMeasurement.SmallWoodyDebrisMeasurement,
                TransectId = Transect.Id
            });
            _dgvSmallWoodyDebris.Transect = Transect;
            _dgvSmallWoodyDebris.BindSource(swdVms);
            SwdPlotMeasurement.TrackingOn();
        }

        protected override void Initialize()
        {
            InitializeComponent();
            base.Initialize();
        }

        protected override bool OnF10()
        {
            if (!HasPreviousVisit)
            {
                _ToolTip.Set("There is no data For a prior visit.", ErrorType.Warning, true);
            }
            else
            {
                // Reopens this view for the toggled visit sequence with the same transect type.
                ViewManager.SwitchToView<CtrlCoarseWoodyDebris>(Injector.IsParameter(ToggledSequence, "siteVisitSequence"), Injector.IsParameter(TransectType, "transectType"));
            }
            // Returns true whether or not a switch happened, so the key counts as handled in both
            // cases.
            return true;
        }

        protected override bool OnF6()
        {
            // Keeps the visit sequence and flips the type: "R" becomes "S", and any other value
            // becomes "R".
            ViewManager.SwitchToView<CtrlCoarseWoodyDebris>(Injector.IsParameter(SiteVisitSequence, "siteVisitSequence"), Injector.IsParameter(TransectType == "R" ? "S" : "R", "transectType"));
            return true;
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            PreOnLoad();
            // The grids load before the base load and before BindSource gives them data.
            _dgvCoarseWoodyDebris.OnLoad();
            _dgvSmallWoodyDebris.OnLoad();
            base.OnLoad(sender, e);
            BindSource();
            PostOnLoad();
        }

        protected override void SetMetadata()
        {
            base.SetMetadata();

            // Throws InvalidCastException if the view's metadata is of any other type.
            var metadata = (CoarseWoodyDebrisViewMetadata)_Metadata;
            // Each label shares its metadata entry with the textbox it captions.
            _lblAzimuth.SetMetadata(metadata.Azimuth);
            _tbAzimuth.SetMetadata(metadata.Azimuth);
            _lblTotalLength.SetMetadata(metadata.Length);
            _tbTotalLength.SetMetadata(metadata.Length);
            _lblCwdObservedLength.SetMetadata(metadata.CwdObservedLength);
            _tbCwdObservedLength.SetMetadata(metadata.CwdObservedLength);
            _lblSwdObservedLength.SetMetadata(metadata.SwdObservedLength);
            _tbSwdObservedLength.SetMetadata(metadata.SwdObservedLength);
            // Only the comments textbox gets metadata here, not its label.
            _tbComments.SetMetadata(metadata.Comments);

            _dgvCoarseWoodyDebris.SetMetadata(metadata.CoarseWoodyDebrisGrid);
            _lblSmallWoodyDebrisGrid.SetMetadata(metadata.SmallWoodyDebrisGrid);
            // The small-woody-debris grid and its caption share the same metadata entry.
            _dgvSmallWoodyDebris.SetMetadata(metadata.SmallWoodyDebrisGrid);
        }
    }
}
