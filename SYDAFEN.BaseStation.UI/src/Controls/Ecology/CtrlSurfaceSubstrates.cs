/*
 * A WinForms toggle control for one surface-substrate transect: its azimuth, total length,
 * observed length and comments, plus a grid of substrate rows for that transect. The constructors
 * set the transect type, which also retitles the control. The transect and the SURFS plot
 * measurement are looked up from _Global on first use and cached. On load, the grid loads, then
 * the base load runs, then BindSource binds the text boxes to the transect and the grid to that
 * transect's substrates. F6 swaps between transect type "R" and the other type, and F10 jumps to
 * the toggled site visit when a previous visit exists.
 */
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
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SYDAFEN.BaseStation.UI.Controls.Ecology
{
    public partial class CtrlSurfaceSubstrates : Core.ToggleControl
    {
        /// <summary>
        /// Written only through the TransectType setter, so the title label stays in step with it.
        /// </summary>
        private string _transectType;
        /// <summary>
        /// Lazy caches, null until first read; nothing shown clears them, so they keep their first
        /// lookup.
        /// </summary>
        private Transect _transect;
        private PlotMeasurement _plotMeasurement;

        /// <summary>
        /// Builds the child controls only; TransectType stays null.
        /// </summary>
        public CtrlSurfaceSubstrates()
        {
            InitializeComponent();
        }

        public CtrlSurfaceSubstrates(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor, IToolTipChange toolTip, IValidator validator, ILookupCache lookupCache, IViewMetadataProvider viewMetadataProvider, IActiveView activeView, IUndo undo, IViewMappingProvider viewMappingProvider, SiteVisitSequence siteVisitSequence, string transectType)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache, viewMetadataProvider, activeView, undo, viewMappingProvider, siteVisitSequence)
        {
            // The setter writes _lblTitle, so the label must already exist when this runs.
            TransectType = transectType;
        }

        public CtrlSurfaceSubstrates(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor, IToolTipChange toolTip, IValidator validator, ILookupCache lookupCache, IViewMetadataProvider viewMetadataProvider, IActiveView activeView, IUndo undo, IViewMappingProvider viewMappingProvider, Guid? instanceId, string instanceType)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache, viewMetadataProvider, activeView, undo, viewMappingProvider, instanceId, instanceType)
        {
            // instanceId.Value throws InvalidOperationException when instanceId is null.
            TransectType = _Global.SurfaceSubstrateTransectType(instanceId.Value);
        }

        public override bool CanShowComments
        {
            get
            {
                return true;
            }
        }

        public override List<CommentSource> CommentSources
        {
            get
            {
                var commentSources = new List<CommentSource>();

                // Pairs the current and previous visits' SURFS plot measurements, with both label
                // arguments taken from the view metadata.
                commentSources.Add(new CommentSource(_Metadata.Label, _Metadata.Label, _Global.PlotMeasurement(PlotMeasurementType.SURFS, SiteVisitSequence.Current), _Global.PlotMeasurement(PlotMeasurementType.SURFS, SiteVisitSequence.Previous), string.Empty, 0, SiteVisitSequence));

                return commentSources;
            }
        }

        public override string CommentsTitleText
        {
            get
            {
                return "Surface Substrate Comments";
            }
        }

        public override IEnumerable<Guid> InstanceIds
        {
            get
            {
                // Returns the ids of every transect for this visit, not just this control's
                // transect, followed by every substrate id in the plot measurement.
                return Transects.Select(transect => transect.Id).Concat(PlotMeasurement.SurfaceSubstrates.Select(ss => ss.Id));
            }
        }

        private PlotMeasurement PlotMeasurement
        {
            get
            {
                // Looks up with SiteVisitSequence itself, whereas CommentSources asks for .Current
                // and .Previous explicitly.
                return _plotMeasurement ?? (_plotMeasurement = _Global.PlotMeasurement(PlotMeasurementType.SURFS, SiteVisitSequence));
            }
        }

        public Transect Transect
        {
            get
            {
                // Keyed on TransectType at first read, so a later TransectType change does not
                // refresh the cached transect.
                return _transect ?? (_transect = _Global.Transect(SiteVisitSequence, TransectType));
            }
        }

        private Common.Utility.Tracking.IIdSelfTrackingCollection<Transect> Transects
        {
            get
            {
                // Not cached: each read asks _Global again.
                return _Global.Transects(SiteVisitSequence);
            }
        }

        private string TransectType
        {
            get
            {
                return _transectType;
            }
            set
            {
                _transectType = value;

                // For "R" this gives "Surface Substrate Transect 1 (F6-2)"; for any other value,
                // e.g. "S", "Surface Substrate Transect 2 (F6-1)".
                _lblTitle.Text = string.Format("Surface Substrate Transect {0} (F6-{1})", value == "R" ? "1" : "2", value == "R" ? "2" : "1");
            }
        }

        public override string View
        {
            get
            {
                return "Surface Substrate";
            }
        }

        private void BindSource()
        {
            // The grid gets its transect and plot measurement before its rows are bound below.
            _dgvSurfaceSubstrate.Transect = Transect;
            _dgvSurfaceSubstrate.PlotMeasurement = PlotMeasurement;

            // One BindingSource is shared by the four text boxes, so they all show the same
            // transect.
            var transectBindingSource = new BindingSource
            {
                DataSource = Transect
            };

            _tbAzimuth.Bind(transectBindingSource);
            _tbComments.Bind(transectBindingSource);
            _tbObservedLength.Bind(transectBindingSource);
            _tbTotalLength.Bind(transectBindingSource);

            // Only substrates whose TransectId equals this transect's Id reach the grid.
            _dgvSurfaceSubstrate.BindSource(PlotMeasurement.SurfaceSubstrates.Where(surfaceSubstrate => surfaceSubstrate.TransectId == Transect.Id).ToIdSelfTrackingCollection());
        }

        protected override void Initialize()
        {
            // Designer setup runs here before base initialization.
            InitializeComponent();

            base.Initialize();
        }

        protected override bool OnF10()
        {
            // Returns true in both branches, so the key counts as handled even when only a warning
            // is shown.
            if (!HasPreviousVisit)
            {
                _ToolTip.Set("There is no data For a prior visit.", ErrorType.Warning);
            }
            else
            {
                // Keeps the same transect type and opens it for the toggled site visit.
                ViewManager.SwitchToView<CtrlSurfaceSubstrates>(Injector.IsParameter(ToggledSequence, "siteVisitSequence"), Injector.IsParameter(TransectType, "transectType"));
            }

            return true;
        }

        protected override bool OnF6()
        {
            // Stays on the same visit; "R" maps to "S" and any other type maps to "R".
            ViewManager.SwitchToView<CtrlSurfaceSubstrates>(Injector.IsParameter(SiteVisitSequence, "siteVisitSequence"), Injector.IsParameter(TransectType == "R" ? "S" : "R", "transectType"));

            return true;
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            // The grid must load and the base load must finish before BindSource binds data.
            PreOnLoad();

            _dgvSurfaceSubstrate.OnLoad();

            base.OnLoad(sender, e);

            BindSource();

            PostOnLoad();
        }

        protected override void SetMetadata()
        {
            base.SetMetadata();

            // Throws InvalidCastException if _Metadata is not SurfaceSubstrateViewMetadata.
            var surfaceSubstrateViewMetadata = ((SurfaceSubstrateViewMetadata)_Metadata);

            _lblAzimuth.SetMetadata(surfaceSubstrateViewMetadata.Azimuth);
            _tbAzimuth.SetMetadata(surfaceSubstrateViewMetadata.Azimuth);
            _lblTotalLength.SetMetadata(surfaceSubstrateViewMetadata.Length);
            _tbTotalLength.SetMetadata(surfaceSubstrateViewMetadata.Length);
            _lblObservedLength.SetMetadata(surfaceSubstrateViewMetadata.ObservedLength);
            _tbObservedLength.SetMetadata(surfaceSubstrateViewMetadata.ObservedLength);
            _tbComments.SetMetadata(surfaceSubstrateViewMetadata.Comments);

            _dgvSurfaceSubstrate.SetMetadata(surfaceSubstrateViewMetadata.SurfaceSubstrateGrid);
        }

        protected override void Dispose(bool disposing)
        {
            // components is only non-null when the designer created container-owned components.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
