/*
 * Shows and edits the soil-sample plot measurement of type SS for the form's site-visit sequence,
 * using a status combo, a samples grid and a horizons grid. OnLoad sets things up in order: it
 * fills the combo, hooks the status handler, binds everything, hooks the samples-grid events, sets
 * which grids are enabled, and only after PostOnLoad subscribes to BindExternalControls. The
 * horizons grid follows the selected sample. It is emptied and disabled when there is no sample,
 * and disabled when the sample's Method is "F". Saving, validation and the dirty check go to
 * _Global with type SS and a null sequence.
 */
using System;
using System.Collections.Generic;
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
using SYDAFEN.Common.UI.ComboBoxes;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Forms.Comments;
using SYDAFEN.Common.UI.Grid.Events;
using SYDAFEN.Common.UI.Labels;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Lookup;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Mobile.Grid.Events.Arguments;
using SYDAFEN.Mobile.UI.Forms.Core;
using DataGridViewCellEventArgs = SYDAFEN.Mobile.Grid.Events.Arguments.DataGridViewCellEventArgs;

namespace SYDAFEN.Mobile.UI.Forms.Ecology
{
    public partial class FormSoilSample : ToggleForm
    {
        #region Fields (2)

        /// <summary>
        /// Passed to the single CommentSource built in CommentSources, in the order parent label
        /// and then this one.
        /// </summary>
        private const string _COMMENT_F4_BUTTON_LABEL = "Plot Meas.";
        private const string _COMMENT_PARENT_LABEL = "Plot Measurement";

        #endregion Fields

        #region Constructors (2)

        /// <summary>
        /// This constructor builds the controls at once. The service constructor does not call
        /// InitializeComponent itself; the Initialize override does.
        /// </summary>
        public FormSoilSample()
        {
            InitializeComponent();
        }

        public FormSoilSample(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global,
                              IWaitCursor waitCursor, IToolTipChange toolTip, IValidator validator,
                              ILookupCache lookupCache, IViewMetadataProvider viewMetadataProvider,
                              IActiveView activeView, IUndo undo, IViewMappingProvider viewMappingProvider,
                              ViewInfo viewInfo, ValidationResult validationResult,
                              SiteVisitSequence? siteVisitSequence)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache,
                   viewMetadataProvider, activeView, undo, viewMappingProvider, viewInfo, validationResult,
                   siteVisitSequence)
        {
        }

        #endregion Constructors

        #region Properties (6)

        public override bool CanShowComments
        {
            get { return true; }
        }

        public override List<CommentSource> CommentSources
        {
            get
            {
                var commentSources = new List<CommentSource>();

                // A new list is built on each get and holds one source. The current item is always
                // the SS measurement for SiteVisitSequence.Current, not the form's own sequence,
                // and the previous item is the Previous one.
                commentSources.Add(
                    new CommentSource(_COMMENT_PARENT_LABEL, _COMMENT_F4_BUTTON_LABEL,
                                      (ICommented) _Global.PlotMeasurement(PlotMeasurementType.SS,
                                                                           SiteVisitSequence.Current), _Global.PlotMeasurement(
                                                                                                           PlotMeasurementType.SS,
                                                                                                           SiteVisitSequence
                                                                                                               .Previous),
                                      string.Empty, 0, SiteVisitSequence));

                return commentSources;
            }
        }

        public override string CommentsTitleText
        {
            get { return "Soils Plot Comments"; }
        }

        /// <summary>
        /// Gets the instance ids of the form's soil samples and their horizons.
        /// </summary>
        /// <value>The instance ids.</value>
        public override IEnumerable<Guid> InstanceIds
        {
            get
            {
                // Sample ids come first, then the horizon ids of every sample, and ToList fixes
                // the result. For example, two samples with 3 and 1 horizons give 6 ids, with the
                // 2 sample ids at the front.
                return PlotMeasurement.SoilSamples.Select(sfa => sfa.Id)
                                      .Concat(PlotMeasurement.SoilSamples.SelectMany(sfa => sfa.Horizons)
                                                             .Select(sd => sd.Id)).ToList();
            }
        }

        protected override bool IsDirty
        {
            // Passes null for the sequence, as OnSave and OnValidate do, instead of the form's
            // SiteVisitSequence.
            get { return _Global.MustSavePlotMeasurement(PlotMeasurementType.SS, null); }
        }

        private PlotMeasurement PlotMeasurement
        {
            // Looked up again on every access and never cached, so each use sees whatever _Global
            // currently holds.
            get { return _Global.PlotMeasurement(PlotMeasurementType.SS, SiteVisitSequence); }
        }

        /// <summary>
        /// Gets the view.
        /// </summary>
        /// <value>The view.</value>
        public override string View
        {
            get { return "Soil Sample"; }
        }

        #endregion Properties

        #region Methods (12)

        private void BindSource()
        {
            // The samples grid gets the owning measurement id before its collection is bound.
            _dgvSoilSamples.PlotMeasurementId = PlotMeasurement.Id;
            // The combo binds through a BindingSource over the whole measurement, not over the
            // samples.
            var bindingSource = new BindingSource {DataSource = PlotMeasurement};

            _cbDataPresence.Bind(bindingSource);
            _dgvSoilSamples.BindSource((SYDAFEN.Common.Utility.Tracking.IdSelfTrackingCollection<SYDAFEN.Common.Domain.Data.SoilSample>)PlotMeasurement.SoilSamples);

            // Called directly because the BindExternalControls event is hooked only at the end of
            // OnLoad. This call seeds the horizons grid with the first sample at row 0, or with
            // null when there are no samples.
            OnBindExternalControls(this,
                                   new BindExternalControlsArgs<SoilSample>
                                       {
                                           Item =
                                               PlotMeasurement.SoilSamples.Any()
                                                   ? PlotMeasurement.SoilSamples.First()
                                                   : null,
                                           RowIndex = 0
                                       }
                );
        }

        /// <summary>
        /// Initializes the control.
        /// </summary>
        protected override void Initialize()
        {
            InitializeComponent();
            base.Initialize();
        }

        private void OnBindExternalControls(object sender, BindExternalControlsArgs<SoilSample> e)
        {
            bool hasItem = e.Item != null;

            if (hasItem)
            {
                _dgvHorizons.SoilSampleId = e.Item.Id;
                _dgvHorizons.BindSource((SYDAFEN.Common.Utility.Tracking.IdSelfTrackingCollection<SYDAFEN.Common.Domain.Data.SoilHorizon>)e.Item.Horizons);
                // Horizons are editable only while the samples grid is enabled and the sample's
                // Method is not "F".
                _dgvHorizons.Enabled = _dgvSoilSamples.Enabled && e.Item.Method != "F";
            }
            else
            {
                // With no sample, an empty collection replaces the previous sample's horizons so
                // that none of them stay visible.
                _dgvHorizons.BindSource(new IdSelfTrackingCollection<SoilHorizon>());
                _dgvHorizons.Enabled = false;
            }
        }

        private void OnCollectionStatusChanged(object sender, EventArgs e)
        {
            // Both grids follow the combo's display text. A blank text or "Not Collected" disables
            // both, and any other text enables both, even when the selected sample's Method is
            // "F".
            _dgvHorizons.Enabled = _dgvSoilSamples.Enabled = !_cbDataPresence.Text.IsNullOrWhiteSpace() &&
                                                             _cbDataPresence.Text != "Not Collected";
        }

        protected override bool OnEsc()
        {
            // The base result is ignored: the form always navigates away and reports the key as
            // handled.
            base.OnEsc();

            ViewManager.ShowHomeOrValidationResults();

            return true;
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            PreOnLoad();
            base.OnLoad(sender, e);

            // The combo is filled before its handler is attached, so the initial fill does not run
            // OnCollectionStatusChanged.
            SetDataPresenceCombo();
            _cbDataPresence.SelectedValueChanged += OnCollectionStatusChanged;

            BindSource();

            _dgvSoilSamples.RowEnter += OnSoilSampleRowEnter;
            _dgvSoilSamples.CellValueChanged += OnSoilSampleCellValueChanged;

            // The initial state comes from the stored status code "COL", not from the combo text.
            // These lines override whatever enabled state BindSource left on the horizons grid.
            bool collected = PlotMeasurement.MeasurementStatus == "COL";
            _dgvSoilSamples.Enabled = collected;
            // The horizons grid also needs at least one sample, and the first sample's Method must
            // not be "F".
            _dgvHorizons.Enabled = collected && PlotMeasurement.SoilSamples.Any() &&
                                   PlotMeasurement.SoilSamples.First().Method != "F";

            PostOnLoad();

            // Subscribed last, so later selection changes rebind the horizons grid, while the
            // first binding came from BindSource's direct call.
            _dgvSoilSamples.BindExternalControls += OnBindExternalControls;
        }

        protected override bool OnSave()
        {
            bool saved = _Global.SavePlotMeasurement(PlotMeasurementType.SS, null);
            return saved;
        }

        private void OnSoilSampleCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // A sample can start out with the horizons grid disabled, for example a row that was
            // new when entered. After its first cell edit, the current row's horizons are bound
            // and the grid is enabled, unless its method is "F". Edits on rows other than the
            // current one are ignored.
            if (_dgvHorizons.Enabled == false && _dgvSoilSamples.Rows[e.RowIndex].DataBoundItem != null &&
                _dgvSoilSamples.CurrentRow != null && e.RowIndex == _dgvSoilSamples.CurrentRow.Index &&
                _dgvSoilSamples.Collection[e.RowIndex].Method != "F")
            {
                // The id is set before binding, in the same order as OnBindExternalControls.
                _dgvHorizons.SoilSampleId = _dgvSoilSamples.Collection[e.RowIndex].Id;
                _dgvHorizons.BindSource((SYDAFEN.Common.Utility.Tracking.IdSelfTrackingCollection<SYDAFEN.Common.Domain.Data.SoilHorizon>)_dgvSoilSamples.Collection[e.RowIndex].Horizons);
                // This enables horizons without rechecking the collection status that
                // OnBindExternalControls applies.
                _dgvHorizons.Enabled = true;
            }
        }

        private void OnSoilSampleRowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Only the trailing row without a bound item counts. For example, with RowCount 5,
            // entering row 4 with no item clears and disables the horizons grid until
            // OnSoilSampleCellValueChanged sees an edit on it.
            if (_dgvSoilSamples.Rows[e.RowIndex].DataBoundItem == null && e.RowIndex == _dgvSoilSamples.RowCount - 1)
            {
                _dgvHorizons.BindSource(new IdSelfTrackingCollection<SoilHorizon>());
                _dgvHorizons.Enabled = false;
            }
        }

        protected override bool OnValidate()
        {
            bool saved = _Global.ValidatePlotMeasurement(PlotMeasurementType.SS, null);
            return saved;
        }

        private void SetDataPresenceCombo()
        {
            // Every MeasurementStatus code except the one whose value is "NIL" is offered. ToList
            // takes a snapshot when the form loads.
            _cbDataPresence.DataSource = _LookupCache.Codes("MeasurementStatus").Where(code => code.Value != "NIL").ToList();
        }

        /// <summary>
        /// Sets the form's metadata.
        /// </summary>
        protected override void SetMetadata()
        {
            base.SetMetadata();

            // The cast throws InvalidCastException if _Metadata is of another type. Each label
            // shares the metadata of the control it captions.
            var controlMetadata = (SoilSampleViewMetadata) _Metadata;

            _cbDataPresence.SetMetadata(controlMetadata.MeasurementStatus);
            _lblDataPresence.SetMetadata(controlMetadata.MeasurementStatus);

            _lblHorizons.SetMetadata(controlMetadata.SoilHorizonGrid);
            _lblSoilSamples.SetMetadata(controlMetadata.SoilSampleGrid);

            _dgvHorizons.SetMetadata(controlMetadata.SoilHorizonGrid);
            _dgvSoilSamples.SetMetadata(controlMetadata.SoilSampleGrid);
        }

        #endregion Methods
    }
}
