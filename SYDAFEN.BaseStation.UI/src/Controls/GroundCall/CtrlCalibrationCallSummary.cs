/*
 * Shows a calibration call's ground call summary as three grids: ocular layers, calculated layers
 * and totals. The grids are bound to collections held by _Global and _DomainProcessor. OnLoad
 * links the two layer grids to each other and gives the ocular grid the calibration call. It then
 * loads and binds all three grids, builds each ocular row's species composition and focuses the
 * first row. F6 switches between the totals grid and the two layer grids. Entering an ocular row
 * sets OcularLayer, which the comment properties read. SetMetadata hands each grid its part of the
 * view metadata.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.BaseStation.UI.Controls.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.GroundCall;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.GroundCall;
using SYDAFEN.Common.UI.Forms.Comments;
using SYDAFEN.Common.Domain.Core;

namespace SYDAFEN.BaseStation.UI.Controls.GroundCall
{
    public partial class CtrlCalibrationCallSummary : EditMetadataControl
    {
        #region Constructors

        /// <summary>
        /// Only this constructor calls InitializeComponent directly; for the dependency-taking
        /// constructors, the Initialize override calls it before base.Initialize.
        /// </summary>
        public CtrlCalibrationCallSummary()
        {
            InitializeComponent();
        }

        public CtrlCalibrationCallSummary(IDomainProcessor domainProcessor, IDataGlobal dataGlobal,
                                IGlobal global, IWaitCursor waitCursor, IToolTipChange toolTip, IValidator validator,
                                ILookupCache lookupCache, IViewMetadataProvider viewMetadataProvider, IActiveView activeView,
                                IUndo undo, IViewMappingProvider viewMappingProvider)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache, viewMetadataProvider,
                 activeView, undo, viewMappingProvider)
        {
        }

        public CtrlCalibrationCallSummary(IDomainProcessor domainProcessor, IDataGlobal dataGlobal,
                                IGlobal global, IWaitCursor waitCursor, IToolTipChange toolTip, IValidator validator,
                                ILookupCache lookupCache, IViewMetadataProvider viewMetadataProvider, IActiveView activeView,
                                IUndo undo, IViewMappingProvider viewMappingProvider, Guid? instanceId, string instanceType)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache, viewMetadataProvider,
                activeView, undo, viewMappingProvider, instanceId, instanceType)
        {
        }

        #endregion

        #region Properties

        private IdSelfTrackingCollection<CalculatedLayerVm> CalculatedLayers
        {
            get { return _Global.CalculatedLayerVms; }
        }

        private CalibrationCall CalibrationCall
        {
            get { return _Global.CalibrationCall; }
        }

        /// <summary>
        /// False whenever F6 has hidden the layer grids, or before a row with a bound item has been
        /// entered and has set OcularLayer.
        /// </summary>
        public override bool CanShowComments
        {
            get
            {
                return _dgvOcularLayers.Visible && _dgvOcularLayers.CurrentRow != null && _dgvOcularLayers.CurrentRow.DataBoundItem != null && OcularLayer != null;
            }
        }

        /// <summary>
        /// Builds a single source for the current ocular layer, paired with the TM plot measurement
        /// of the current site visit.
        /// </summary>
        public override List<CommentSource> CommentSources
        {
            get
            {
                return new List<CommentSource>
                {
                    new CommentSource("Ocular Layer", "Ocular Layer", OcularLayer, _Global.PlotMeasurement(PlotMeasurementType.TM, SiteVisitSequence.Current) ),
                };
            }
        }

        public override string CommentsTitleText
        {
            get
            {
                return "Ocular Layer";
            }
        }

        /// <summary>
        /// Joins the call's own ids, the ocular layer collection's ids and the tree species ids of
        /// every ocular layer into one flat sequence.
        /// </summary>
        public override IEnumerable<Guid> InstanceIds
        {
            get 
            { 
                return CalibrationCall.InstanceIds.Concat(CalibrationCall.OcularLayers.InstanceIds)
                                                    .Concat(CalibrationCall.OcularLayers.SelectMany(l => l.TreeSpecies.InstanceIds)); 
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException if _Metadata is not
        /// CalibrationCallSummaryViewMetadata.
        /// </summary>
        protected CalibrationCallSummaryViewMetadata Metadata
        {
            // ReSharper disable PossibleInvalidCastException
            get { return (CalibrationCallSummaryViewMetadata)_Metadata; }
            // ReSharper restore PossibleInvalidCastException
        }

        public OcularLayer OcularLayer { get; set; }

        private OcularLayerVmCollection _ocularLayers;
        /// <summary>
        /// Caches _Global.OcularLayerVms on first read, so later reads keep returning that first
        /// collection even if _Global replaces it.
        /// </summary>
        private OcularLayerVmCollection OcularLayers
        {
            get { return (_ocularLayers == null) ? _ocularLayers = _Global.OcularLayerVms : _ocularLayers;}
        }

        private IdSelfTrackingCollection<TotalsVm> Totals
        {
            get { return _DomainProcessor.GroundCallSummaryTotals; }
        }

        public override string View
        {
            get
            {
                return "Ground Call Summary";
            }
        }

        #endregion

        #region Methods

        private void BindSource()
        {
            _dgvOcularLayers.BindSource(OcularLayers);
            _dgvCalculatedLayers.BindSource(CalculatedLayers);
            _dgvTotals.BindSource(Totals);
        }

        protected override void Initialize()
        {
            InitializeComponent();
            base.Initialize();
        }

        /// <summary>
        /// Visibility is copied before it is flipped. Starting with totals hidden, the first press
        /// hides both layer grids and shows totals; the next press restores the layer grids and
        /// hides totals.
        /// </summary>
        protected override bool OnF6()
        {
            _dgvOcularLayers.Visible = _dgvCalculatedLayers.Visible = _dgvTotals.Visible;
            _dgvTotals.Visible = !_dgvTotals.Visible;
            return true;
        }

        protected override void OnLoad(Object sender, EventArgs e)
        {
            PreOnLoad();
            base.OnLoad(sender, e);
            
            // The grids are cross-linked, and the ocular grid receives the call, before each
            // grid's OnLoad runs.
            _dgvOcularLayers.CalculatedGrid = _dgvCalculatedLayers;
            _dgvCalculatedLayers.OcularGrid = _dgvOcularLayers;
            _dgvOcularLayers.CalibrationCall = CalibrationCall;
            _dgvOcularLayers.OnLoad();
            _dgvCalculatedLayers.OnLoad();
            _dgvTotals.OnLoad();
            // Totals start hidden, so the layer grids show first and OnF6 can toggle from this
            // state.
            _dgvTotals.Visible = false;

            BindSource();
            PostOnLoad();

            // The handler is attached only after binding, so row entries raised while binding do
            // not reach it.
            _dgvOcularLayers.RowEnter += OnOcularLayerGridRowEnter;

            // The loop variable is unused; row counts from 0 so composition is built for each row
            // index up to Rows.Count - 1.
            var row = 0;
            foreach (var o in _dgvOcularLayers.Rows)
            {
                _dgvOcularLayers.BuildOcularSpeciesComposition(row++);
            }
            // BeginInvoke defers focusing until the message loop runs after load. It then selects
            // column 1 of row 0.
            this.BeginInvoke(new Action(() => {
                _dgvOcularLayers.Focus();
                _dgvOcularLayers.CurrentCell = _dgvOcularLayers[1, 0];
            }));
        }

        private void OnOcularLayerGridRowEnter(Object sender, DataGridViewCellEventArgs e)
        {
            // Reads the view model bound to the entered row; e.RowIndex comes from the grid's
            // RowEnter event.
            var ol = (OcularLayerVm)_dgvOcularLayers.Rows[e.RowIndex].DataBoundItem;
            // ReSharper disable once RedundantCast
            OcularLayer = (IdSelfTracking) ol != null ? ol.OcularLayer : null; // explicitly cast to IdSelfTracking to do an equality rather than equivalence comparison
        }

        /// <summary>
        /// Base metadata is set first, because Metadata casts _Metadata before each grid gets its
        /// own section.
        /// </summary>
        protected override void SetMetadata()
        {
            base.SetMetadata();
            _dgvOcularLayers.SetMetadata(Metadata.OcularLayersGrid);
            _dgvCalculatedLayers.SetMetadata(Metadata.CalculatedLayersGrid);
            _dgvTotals.SetMetadata(Metadata.TotalsGrid);
        }
        #endregion
    }
}
