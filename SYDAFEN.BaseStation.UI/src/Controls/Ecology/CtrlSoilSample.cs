/*
 * Edits the soil samples of one plot measurement: a status combo, a sample grid and a horizon grid
 * that shows the horizons of the selected sample. OnLoad fills the combo's code list, loads both
 * grids, binds the combo and the sample grid to the measurement, and only then hooks the change
 * handlers. From then on the horizon grid follows the sample grid through BindExternalControls,
 * RowEnter and CellValueChanged, while a status change enables or disables both grids. Comments
 * come from the current and previous visits' plot measurements, and InstanceIds lists every sample
 * and horizon id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.BaseStation.Grid;
using SYDAFEN.BaseStation.UI.Controls.Core;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.UI;
using SYDAFEN.Common.UI.ComboBoxes;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.Grid.Events;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Labels;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.UI.Forms.Comments;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Ecology;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Grid.Ecology;

namespace SYDAFEN.BaseStation.UI.Controls.Ecology
{
    public partial class CtrlSoilSample : ToggleControl
    {
        private const string _COMMENT_F4_BUTTON_LABEL = "Plot Meas.";
        private const string _COMMENT_PARENT_LABEL = "Plot Measurement";
        #region Constructor
        /// <summary>
        /// Parameterless constructor that only builds the designer controls.
        /// </summary>
        public CtrlSoilSample()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both service constructors pass everything to the base and build no controls; Initialize
        /// does that. This one takes a site visit sequence, the next an instance id and type.
        /// </summary>
        public CtrlSoilSample(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, SYDAFEN.Common.Processor.Data.IGlobal global, IWaitCursor waitCursor, IToolTipChange toolTip, IValidator validator, ILookupCache lookupCache, IViewMetadataProvider viewMetadataProvider, IActiveView activeView, IUndo undo, IViewMappingProvider viewMappingProvider,
            SiteVisitSequence siteVisitSequence)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache, viewMetadataProvider, activeView, undo, viewMappingProvider, siteVisitSequence)
        {
        }

        public CtrlSoilSample(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, SYDAFEN.Common.Processor.Data.IGlobal global, IWaitCursor waitCursor, IToolTipChange toolTip, IValidator validator, ILookupCache lookupCache, IViewMetadataProvider viewMetadataProvider, IActiveView activeView, IUndo undo, IViewMappingProvider viewMappingProvider, Guid? instanceId, string instanceType)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache, viewMetadataProvider, activeView, undo, viewMappingProvider, instanceId, instanceType)
        {

        }
        #endregion Constructor

        #region Properties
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
                List<CommentSource> commentSources = new List<CommentSource>();
                // One comment source, built from the current and the previous visit's plot
                // measurement of this type.
                commentSources.Add(
                    new CommentSource(_COMMENT_PARENT_LABEL,
                                      _COMMENT_F4_BUTTON_LABEL,
                                      _Global.PlotMeasurement(PlotMeasurementType.SS, SiteVisitSequence.Current, null),
                                      _Global.PlotMeasurement(PlotMeasurementType.SS, SiteVisitSequence.Previous, null),
                                      String.Empty,
                                      0,
                                      SiteVisitSequence));
                return commentSources;
            }
        }

        public override string CommentsTitleText
        {
            get
            {
                return "Soils Plot Comments";
            }
        }

        public override IEnumerable<Guid> InstanceIds
        {
            get
            {
                // Sample ids come first, then all horizon ids across samples; two samples with 3
                // and 1 horizons give 6 ids. The query is deferred, so it reads the collections
                // when enumerated.
                return
                    PlotMeasurement.SoilSamples.Select(
                        sfa => sfa.Id).Concat(
                    PlotMeasurement.SoilSamples.SelectMany(
                        sfa => sfa.Horizons).Select(
                            sd => sd.Id));
            }
        }

        /// <summary>
        /// Looked up through _Global on every access, so each use sees the measurement for the
        /// control's current SiteVisitSequence.
        /// </summary>
        private PlotMeasurement PlotMeasurement
        {
            get
            {
                return _Global.PlotMeasurement(PlotMeasurementType.SS, SiteVisitSequence);
            }
        }

        public override string View
        {
            get { return "Soil Sample"; }
        }
        #endregion Properties

        #region Methods
        private void BindSource()
        {
            // The sample grid gets the measurement id before its collection is bound.
            _dgvSoilSamples.PlotMeasurementId = PlotMeasurement.Id;

            BindingSource bs = new BindingSource()
            {
                DataSource = PlotMeasurement
            };

            // The combo binds to a BindingSource over the measurement, so its selection reads and
            // writes the measurement's status.
            _cbDataPresence.Bind(bs);

            // The cast throws InvalidCastException if SoilSamples is not an
            // IdSelfTrackingCollection.
            _dgvSoilSamples.BindSource((SYDAFEN.Common.Utility.Tracking.IdSelfTrackingCollection<SYDAFEN.Common.Domain.Data.SoilSample>)PlotMeasurement.SoilSamples);
        }

        /// <summary>
        /// The service constructors never call InitializeComponent, so the designer controls are
        /// created here, before base.Initialize runs.
        /// </summary>
        protected override void Initialize()
        {
            InitializeComponent();
            base.Initialize();
        }

        /// <summary>
        /// Rebinds the horizon grid whenever the sample grid reports a selected sample, and takes
        /// the sample grid's enabled state.
        /// </summary>
        private void OnBindExternalControls(object sender, BindExternalControlsArgs<SoilSample> e)
        {
            // Need to bind grid to a new collection even if nothing is selected
            if (e.Item != null && e.Item.Method != "F")
            {
                _dgvHorizons.SoilSampleId = e.Item.Id;
                _dgvHorizons.BindSource((SYDAFEN.Common.Utility.Tracking.IdSelfTrackingCollection<SYDAFEN.Common.Domain.Data.SoilHorizon>)e.Item.Horizons);
                _dgvHorizons.Enabled = _dgvSoilSamples.Enabled;
            }
            else
            {
                // With no selected sample, or one whose method is "F", an empty collection
                // replaces the old binding so a previous sample's horizons are not left on screen.
                _dgvHorizons.BindSource(new IdSelfTrackingCollection<SoilHorizon>());
                _dgvHorizons.Enabled = false;
            }
        }

        private void OnCollectionStatusChanged(object sender, EventArgs e)
        {
            // Both grids are enabled only when the status text is non-blank and is not "Not
            // Collected"; an empty selection disables both.
            _dgvHorizons.Enabled =
                _dgvSoilSamples.Enabled = !(_cbDataPresence.Text.IsNullOrWhiteSpace() || _cbDataPresence.Text == "Not Collected");//SFA is not-collected or nothing is selected the grid is disabled
        }

        /// <summary>
        /// The order matters here. The combo needs its code list before BindSource binds it to the
        /// measurement, and the other handlers are attached only after binding, so the initial bind
        /// does not fire them. The enabled state is set last, from the stored status and, for the
        /// horizons, the first sample's method, as OnBindExternalControls applies it.
        /// </summary>
        protected override void OnLoad(object sender, EventArgs e)
        {
            PreOnLoad();

            base.OnLoad(sender, e);

            SetDataPresenceCombo();

            _dgvHorizons.OnLoad();
            _dgvSoilSamples.OnLoad();

            // The sample grid's row enter during binding binds the horizons of the first sample.
            _dgvSoilSamples.BindExternalControls += OnBindExternalControls;

            BindSource();

            _cbDataPresence.SelectedValueChanged += OnCollectionStatusChanged;
            _dgvSoilSamples.RowEnter += OnSoilSampleRowEnter;
            _dgvSoilSamples.CellValueChanged += OnSoilSampleCellValueChanged;
            // Only an exact "COL" status counts; any other value, including null, leaves both
            // grids disabled.
            var collected = PlotMeasurement.MeasurementStatus == "COL" ;

            _dgvSoilSamples.Enabled = collected;
            // Any() guards First(), so a measurement with no samples leaves the horizons disabled
            // rather than throwing.
            _dgvHorizons.Enabled = collected && PlotMeasurement.SoilSamples.Any() &&
                                   PlotMeasurement.SoilSamples.First().Method != "F";

            PostOnLoad();
        }

        private void OnSoilSampleCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Horizons are disabled only when no sample row has been bound yet, the status is
            // not collected, or the sample's method is "F". An edit of the current row then
            // binds that sample's horizons and enables the grid, unless its method is "F". The row
            // must still be bound and current, so edits on other rows leave the horizon grid alone.
            if (!_dgvHorizons.Enabled)
            {   // only setup initial collections
                // DataBoundItem is checked first, so a row with nothing bound never reaches the
                // Collection lookup by row index.
                if (_dgvSoilSamples.Rows[e.RowIndex].DataBoundItem != null && _dgvSoilSamples.CurrentRow != null && 
                    e.RowIndex == _dgvSoilSamples.CurrentRow.Index &&
                    _dgvSoilSamples.Collection[e.RowIndex].Method != "F")
                {
                    // Same order as OnBindExternalControls: the sample id is set before the
                    // horizons are bound.
                    _dgvHorizons.SoilSampleId = _dgvSoilSamples.Collection[e.RowIndex].Id;
                    _dgvHorizons.BindSource((SYDAFEN.Common.Utility.Tracking.IdSelfTrackingCollection<SYDAFEN.Common.Domain.Data.SoilHorizon>)_dgvSoilSamples.Collection[e.RowIndex].Horizons);
                    _dgvHorizons.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Entering a last row that has no bound item gives the horizon grid an empty collection
        /// and disables it, so horizons cannot be entered until that row holds a sample.
        /// </summary>
        private void OnSoilSampleRowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (_dgvSoilSamples.Rows[e.RowIndex].DataBoundItem == null && e.RowIndex == _dgvSoilSamples.RowCount - 1)
            {
                _dgvHorizons.BindSource(new IdSelfTrackingCollection<SoilHorizon>());
                _dgvHorizons.Enabled = false;
            }
        }

        private void SetDataPresenceCombo()
        {
            // Codes whose value is "NIL" are left out of the status list, and ToList takes a copy
            // at load time.
            _cbDataPresence.DataSource = _LookupCache.Codes("MeasurementStatus").Where(code => code.Value != "NIL").ToList();
        }

        protected override void SetMetadata()
        {
            base.SetMetadata();
            // The cast throws if _Metadata is not SoilSampleViewMetadata; each label gets the same
            // metadata as the control it heads.
            var pmMetadata = (SoilSampleViewMetadata)_Metadata;

            _cbDataPresence.SetMetadata(pmMetadata.MeasurementStatus);
            _lblDataPresence.SetMetadata(pmMetadata.MeasurementStatus);

            _lblHorizons.SetMetadata(pmMetadata.SoilHorizonGrid);
            _lblSoilSamples.SetMetadata(pmMetadata.SoilSampleGrid);

            _dgvHorizons.SetMetadata(pmMetadata.SoilHorizonGrid);
            _dgvSoilSamples.SetMetadata(pmMetadata.SoilSampleGrid);
        }
        #endregion Methods
    }
}
