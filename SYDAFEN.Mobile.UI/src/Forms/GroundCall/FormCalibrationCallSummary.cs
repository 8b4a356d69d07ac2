/*
 * Shows a calibration call as two linked grids, calculated layers above ocular layers, both bound
 * to collections held by _Global, and lets F6 swap them for a totals grid. The totals grid is
 * built with the form but not added to Controls, so it first appears on the first F6. OnLoad links
 * the two grids, binds them, then hooks RowEnter so that entering an ocular row sets OcularLayer.
 * OcularLayer in turn drives CanShowComments and CommentSources. Saving and validating are passed
 * straight to _Global.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Core;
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
using SYDAFEN.Common.UI.Forms;
using SYDAFEN.Common.UI.Forms.Comments;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.GroundCall;
using SYDAFEN.Mobile.Grid;
using SYDAFEN.Mobile.Grid.Events.Arguments;
using SYDAFEN.Mobile.Grid.Core;
using SYDAFEN.Common.UI.Labels;
using DataGridViewCellEventArgs = SYDAFEN.Mobile.Grid.Events.Arguments.DataGridViewCellEventArgs;

namespace SYDAFEN.Mobile.UI.Forms.GroundCall
{
    public partial class FormCalibrationCallSummary : Core.EditMetadataForm
    {
        /// <summary>
        /// Filled on the first read of OcularLayers and reused by every later read instead of
        /// fetching from _Global again.
        /// </summary>
        private OcularLayerVmCollection _ocularLayers;
        /// <summary>
        /// The layer grid that had focus when F6 switched to totals, so switching back can restore
        /// it.
        /// </summary>
        private Control _mainFocusedGrid;
        /// <summary>
        /// Stays null until the first return from the totals view, so the first switch into totals
        /// focuses nothing.
        /// </summary>
        private Control _totalsFocusedGrid;

        /// <summary>
        /// Builds the controls directly; the injecting constructor leaves that to the Initialize
        /// override.
        /// </summary>
        public FormCalibrationCallSummary()
        {
            InitializeComponent();
        }

        public FormCalibrationCallSummary(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global,
                                              IWaitCursor waitCursor, IToolTipChange toolTip,
                                              IValidator validator,
                                              ILookupCache lookupCache, IViewMetadataProvider viewMetadataProvider,
                                              IActiveView activeView, IUndo undo,
                                              IViewMappingProvider viewMappingProvider, ViewInfo viewInfo,
                                              ValidationResult validationResult)
            : base(domainProcessor, dataGlobal, global,
                   waitCursor, toolTip, validator, lookupCache, viewMetadataProvider, activeView, undo,
                   viewMappingProvider, viewInfo, validationResult)
        {
        }

        private IdSelfTrackingCollection<CalculatedLayerVm> CalculatedLayers
        {
            get { return _Global.CalculatedLayerVms; }
        }

        private CalibrationCall CalibrationCall
        {
            get { return _Global.CalibrationCall; }
        }

        public override bool CanShowComments
        {
            get
            {
                // OcularLayer is only set by OnOcularLayerGridRowEnter, so comments stay
                // unavailable until an ocular row has been entered with a bound item.
                return _dgvOcularLayers.Visible && _dgvOcularLayers.CurrentRow != null &&
                       _dgvOcularLayers.CurrentRow.DataBoundItem != null && OcularLayer != null;
            }
        }

        public override List<CommentSource> CommentSources
        {
            get
            {
                // A new list is built on each read. The plot measurement uses a direct cast, so a
                // returned object that does not implement ICommented throws here.
                return new List<CommentSource>
                           {
                               new CommentSource("Ocular Layer", "Ocular Layer", OcularLayer,
                                                 (ICommented)_Global.PlotMeasurement(PlotMeasurementType.TM, SiteVisitSequence.Current))
                           };
            }
        }

        public override string CommentsTitleText
        {
            get { return "Ocular Layer"; }
        }

        public override IEnumerable<Guid> InstanceIds
        {
            get
            {
                // Order is the call's own ids, then the layers' ids, then each layer's species ids
                // flattened. For example, 1 + 2 + (3 + 4) gives 10 ids. ToList returns a snapshot
                // rather than a lazy query.
                return CalibrationCall.InstanceIds.Concat(
                    CalibrationCall.OcularLayers.InstanceIds).Concat(
                        CalibrationCall.OcularLayers.SelectMany(l => l.TreeSpecies.InstanceIds)).
                    ToList();
            }
        }

        protected override bool IsDirty
        {
            get
            {
                // Only the calibration call's own flag is consulted.
                bool isDirty = CalibrationCall.IsDirty;
                return isDirty;
            }
        }

        protected CalibrationCallSummaryViewMetadata Metadata
        {
            // Throws InvalidCastException if the base metadata is of any other type.
            get { return (CalibrationCallSummaryViewMetadata)_Metadata; }
        }

        public OcularLayer OcularLayer { get; set; }

        private OcularLayerVmCollection OcularLayers
        {
            get { return _ocularLayers ?? (_ocularLayers = _Global.OcularLayerVms); }
        }

        private IdSelfTrackingCollection<TotalsVm> Totals
        {
            get { return _DomainProcessor.GroundCallSummaryTotals; }
        }

        public override string View
        {
            get { return "Ground Call Summary"; }
        }

        /// <summary>
        /// The totals grid is not bound here; OnF6 binds it on first display.
        /// </summary>
        private void BindSource()
        {
            _dgvOcularLayers.BindSource(OcularLayers);
            _dgvCalculatedLayers.BindSource(CalculatedLayers);
        }

        protected override void Initialize()
        {
            // Controls are created before base.Initialize runs.
            InitializeComponent();

            base.Initialize();
        }

        protected override bool OnEsc()
        {
            // The result of the base handler is ignored; Esc always navigates away and reports the
            // key as handled.
            base.OnEsc();

            ViewManager.ShowHomeOrValidationResults();

            return true;
        }

        protected override bool OnF6()
        {
            _WaitCursor.Wait();

            // The current view is detected by whether a control with the totals grid's name is on
            // the form. No match means the layer view is showing and must switch to totals.
            if(Controls.Cast<Control>().All(ctrl => ctrl.Name != _dgvTotals.Name))
            {
                // Anything other than the calculated grid having focus records the ocular grid.
                _mainFocusedGrid = _dgvCalculatedLayers.Focused ? _dgvCalculatedLayers : (Control)_dgvOcularLayers;
                Controls.Add(_dgvTotals);
                // Metadata is null only on the first switch, so the totals grid is configured and
                // bound exactly once.
                if(_dgvTotals.Metadata == null)
                {
                    _dgvTotals.SetMetadata(Metadata.TotalsGrid);
                    _dgvTotals.BindSource(Totals);
                }
                Controls.Remove(_dgvCalculatedLayers);
                Controls.Remove(_dgvOcularLayers);
                // Clears the totals grid's current cell so no cell starts selected.
                _dgvTotals.CurrentCell = null;
                if (_totalsFocusedGrid != null)
                {
                    _totalsFocusedGrid.Focus();
                }
            }
            else
            {
                // Leaving the totals view always records the totals grid itself as the one to
                // refocus next time.
                _totalsFocusedGrid = _dgvTotals;
                Controls.Add(_dgvCalculatedLayers);
                Controls.Add(_dgvOcularLayers);
                Controls.Remove(_dgvTotals);
                if (_mainFocusedGrid != null)
                {
                    _mainFocusedGrid.Focus();
                }
                else
                {
                    // With no remembered grid, the ocular grid gets focus.
                    _dgvOcularLayers.Focus();
                }
            }

            _WaitCursor.Default();

            return true;
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            PreOnLoad();

            base.OnLoad(sender, e);

            // Each layer grid gets a reference to the other.
            _dgvOcularLayers.CalculatedGrid = _dgvCalculatedLayers;
            _dgvCalculatedLayers.OcularGrid = _dgvOcularLayers;

            _dgvOcularLayers.CalibrationCall = CalibrationCall;

            BindSource();

            PostOnLoad();

            // Hooked only after binding and PostOnLoad, so OcularLayer follows row entries from
            // this point on.
            _dgvOcularLayers.RowEnter += OnOcularLayerGridRowEnter;

            // The loop variable is unused; rowIndex supplies 0, 1, 2 … to build each ocular row's
            // species composition.
            int rowIndex = 0;
            foreach (var row in _dgvOcularLayers.Rows)
            {
                _dgvOcularLayers.BuildOcularSpeciesComposition(rowIndex++);
            }

            // Selecting [0, 0] would fail on an empty grid, hence the row check.
            if (_dgvCalculatedLayers.Rows.Any())
            {
                _dgvCalculatedLayers.FirstDisplayedScrollingRowIndex = 0;
                _dgvCalculatedLayers.CurrentCell = _dgvCalculatedLayers[0, 0];
            }

            _dgvCalculatedLayers.MustColorRows = true;

            // Deferred until the load finishes, so focus and the current cell are not overridden
            // by the rest of form setup. Cell [1, 0] is the second column of the first row and
            // assumes two columns; it is only set when at least one row exists.
            BeginInvoke(new Action(
                            () =>
                                {
                                    _dgvOcularLayers.Focus();
                                    if (_dgvOcularLayers.Rows.Count > 0)
                                    {
                                        _dgvOcularLayers.CurrentCell = _dgvOcularLayers[1, 0];
                                    }
                                }));
        }

        private void OnOcularLayerGridRowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // A row without a bound item clears OcularLayer, which turns CanShowComments off.
            var vm = (OcularLayerVm)_dgvOcularLayers.Rows[e.RowIndex].DataBoundItem;
            OcularLayer = vm != null ? vm.OcularLayer : null;
        }

        protected override bool OnSave()
        {
            // The result from _Global is returned unchanged.
            bool isSuccessful = _Global.SaveCalibrationCall();

            return isSuccessful;
        }

        protected override bool OnValidate()
        {
            // The result from _Global is returned unchanged.
            bool isValid = _Global.ValidateCalibrationCall();

            return isValid;
        }

        protected override void SetMetadata()
        {
            // Base metadata is applied first so the typed Metadata cast reads it. The totals
            // grid's metadata is set later in OnF6.
            base.SetMetadata();

            _dgvOcularLayers.SetMetadata(Metadata.OcularLayersGrid);
            _dgvCalculatedLayers.SetMetadata(Metadata.CalculatedLayersGrid);
        }
    }
}
