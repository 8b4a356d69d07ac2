using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.BaseStation.UI.Controls.Core;
using SYDAFEN.Common.Domain.Constant;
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
using SYDAFEN.Common.Processor.View.Metadata.View.Site;
using SYDAFEN.Common.UI.Buttons;
using SYDAFEN.Common.UI.Controller.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Forms.Comments;
using SYDAFEN.Common.UI.Forms.Command;
using SYDAFEN.Common.UI.Labels;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.Utility;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;

namespace SYDAFEN.BaseStation.UI.Controls.Site
{
    public partial class CtrlPlotClusterGroundCall : CommandedControl
    {
        #region Private Constants

        /// <summary>
        /// This label is used as both the comment key and the title for the single comment source.
        /// </summary>
        private const string _COMMENTS_LABEL = "Plot Measurement";

        #endregion

        #region Private Fields

        private readonly BasalAreaFactorValueGroundCallLookup _basalAreaFactorValueLookup;
        private PlotClusterVm _plotCluster;
        private PlotClusterVm _radiusPlotCluster;
        private int? _plotNumber;
        private bool _ignoreComboBoxChange;

        #endregion

        #region Public Constructors

        public CtrlPlotClusterGroundCall()
        {
            InitializeComponent();
        }

        public CtrlPlotClusterGroundCall(
            IDomainProcessor domainProcessor,
            IDataGlobal dataGlobal,
            IGlobal global,
            IWaitCursor waitCursor,
            IToolTipChange toolTipChange,
            IValidator validator,
            ILookupCache lookupCache,
            IViewMetadataProvider viewMetadataProvider,
            IActiveView activeView,
            IUndo undo,
            IViewMappingProvider viewMappingProvider,
            ICommandControllerProvider commandControllerProvider,
            BasalAreaFactorValueGroundCallLookup basalAreaFactorValueLookup) :
            base(domainProcessor, dataGlobal, global, waitCursor, toolTipChange, validator, lookupCache, viewMetadataProvider, activeView, undo, viewMappingProvider, commandControllerProvider)
        {
            _basalAreaFactorValueLookup = basalAreaFactorValueLookup;
        }

        public CtrlPlotClusterGroundCall(
            IDomainProcessor domainProcessor,
            IDataGlobal dataGlobal,
            IGlobal global,
            IWaitCursor waitCursor,
            IToolTipChange toolTipChange,
            IValidator validator,
            ILookupCache lookupCache,
            IViewMetadataProvider viewMetadataProvider,
            IActiveView activeView,
            IUndo undo,
            IViewMappingProvider viewMappingProvider,
            ICommandControllerProvider commandControllerProvider,
            BasalAreaFactorValueGroundCallLookup basalAreaFactorValueLookup,
            Guid? instanceId,
            string instanceType) :
            base(domainProcessor, dataGlobal, global, waitCursor, toolTipChange, validator, lookupCache, viewMetadataProvider, activeView, undo, commandControllerProvider, viewMappingProvider, instanceId, instanceType)
        {
            _basalAreaFactorValueLookup = basalAreaFactorValueLookup;
        }

        #endregion

        #region Public Properties

        public override bool CanShowComments => true;

        public override string CommentsTitleText => "Plot Cluster Comments";

        public override IEnumerable<Guid> InstanceIds => PlotClusters.Select(pc => pc.Id).ToList();

        /// <summary>
        /// A null PlotNumber is treated as 1. On an empty, non-null collection, Min throws for a
        /// non-nullable type but returns null here, so the result is 1.
        /// </summary>
        private int MinPlotNumber => PlotClusters == null ? 1 : PlotClusters.Min(p => p.PlotNumber) ?? 1;

        /// <summary>
        /// Mirror the Plot details from the Plot Management form
        /// </summary>
        private PlotClusterVm PlotCluster
        {
            get
            {
                // The plot is loaded lazily for the current _plotNumber. Set _plotCluster to null
                // or assign it from a row to switch plots.
                if (_plotCluster == null)
                    _plotCluster = _Global.GetOrCreateTreePlotCluster(PlotCategory.GC, _plotNumber);

                return _plotCluster;
            }
        }

        /// <summary>
        /// Mirror the Plot details from the Plot Management form
        /// </summary>
        private IIdSelfTrackingCollection<PlotClusterVm> PlotClusters => _Global.GcPlotClusters;

        public override string View => "Plot Cluster Ground Call";

        #endregion

        #region Protected Methods

        protected override void Initialize()
        {
            InitializeComponent();

            base.Initialize();
        }

        #endregion

        #region Private Methods

        #region Event Handlers

        private void OnBandTextChanged(object sender, EventArgs e)
        {
            if (!_ignoreComboBoxChange)
            {
                // Band and BAF combos drive each other. The flag is raised around the write to the
                // other combo so that its TextChanged handler returns at once, instead of
                // recomputing BAF from a rounded display string and looping back.
                PlotCluster.BasalAreaFactor = _basalAreaFactorValueLookup.BafFromBand(_cbBand.Text);

                // Update Plot Radius Values
                _ignoreComboBoxChange = true;
                _cbBasalAreaFactor.Text = _basalAreaFactorValueLookup.BafDisplay(_cbBand.Text);
                _ignoreComboBoxChange = false;

                // A BAF only applies to variable radius plots. Any stored radius or area is
                // cleared so the current plot never carries both, and the null values are then
                // copied to the other plots.
                PlotCluster.PlotRadius = PlotCluster.PlotArea = null;
                SetPrfLabelValues();

                OnPlotDetailChanged(sender, e);
            }
        }

        private void OnBasalAreaFactorTextChanged(object sender, EventArgs e)
        {
            if (!_ignoreComboBoxChange)
            {
                // Same as the band handler, in the other direction. BAF is parsed from the display
                // text, and the band combo is updated while the flag suppresses its handler.
                PlotCluster.BasalAreaFactor = _basalAreaFactorValueLookup.BafFromDisplay(_cbBasalAreaFactor.Text);

                // Update Plot Radius Values
                _ignoreComboBoxChange = true;
                _cbBand.Text = _basalAreaFactorValueLookup.Band(_cbBasalAreaFactor.Text);
                _ignoreComboBoxChange = false;

                PlotCluster.PlotRadius = PlotCluster.PlotArea = null;
                SetPrfLabelValues();

                OnPlotDetailChanged(sender, e);
            }
        }

        private void OnBtnGpsClick(object sender, EventArgs e)
        {
            Msg.Info("There is no GPS device.  Enter GPS coordinates directly in the Plot row.");
        }

        /// <summary>
        /// Grid row changes retarget PlotCluster, the object the combo handlers and type toggle
        /// edit. e.RowIndex must be a bound row. A null DataBoundItem, such as a new-row
        /// placeholder, keeps the previous plot number.
        /// </summary>
        private void OnDgvGcPlotClusterRowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Enable the Load GPS button if the user selects a plot in the Plot grid view
            _btnGps.Enabled = true;

            // When a new row is entered set/reset the gps loaded values
            _plotCluster = (PlotClusterVm)_dgvGcPlotCluster.Rows[e.RowIndex].DataBoundItem;

            if (_plotCluster != null)
                _plotNumber = _plotCluster.PlotNumber;
        }

        protected override bool OnF5()
        {
            OnBtnGpsClick(null, null);
            return true;
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            PreOnLoad();

            base.OnLoad(sender, e);

            // The lowest plot number is set before binding and combo setup, because the
            // PlotCluster getter creates or loads the plot for _plotNumber on first access. With
            // no plots, the lowest number is 1.
            _plotNumber = MinPlotNumber;

            // Order matters. The combos are filled and given their initial text before SetupEvents
            // attaches handlers, so the initial text does not trigger BAF writes or the plot copy.
            _dgvGcPlotCluster.OnLoad();
            SetupComboBoxes();
            SetupBinding();
            SetPlotTypeControlStates();
            // The labels are blanked first so that, when BAF has no value, no designer placeholder
            // text remains.
            _lblPrfc.Text = _lblPrff.Text = String.Empty;
            SetPrfLabelValues();
            SetupComments();
            SetupEvents();

            PostOnLoad();
        }

        private void PlotDimensionChanged(object sender, EventArgs e)
        {
            // Set the other row values (not the current one) to the same values as the first plot: UBRS 91/Defect 1409

            // Because this is called from events (not from sender), we don't know if it's called before or after
            // the form is shown.  As such, have the event processed after the Shown events have finished executing.
            BeginInvoke(new Action(() => OnPlotDetailChanged(null, null)));
        }

        /// <summary>
        /// Plot settings are shared across the cluster. The plot just edited is the source: the
        /// currently selected plot for the band, BAF and plot type handlers, and for the deferred
        /// call (no sender) the plot the radius combo is bound to. Every other plot is overwritten
        /// with its dimensions and type. With zero or one plot there is nothing to copy.
        /// </summary>
        private void OnPlotDetailChanged(object sender, EventArgs e)
        {
            if (PlotClusters.Count > 1)
            {
                var firstPlot = sender == null ? _radiusPlotCluster : PlotCluster;

                // Only the fields listed here are propagated. GPS, measurements and per-plot
                // fields stay as they are on each row.
                PlotClusters.Where(pc => !ReferenceEquals(pc, firstPlot)).ForEach(pc =>
                {
                    pc.BasalAreaFactor = firstPlot.BasalAreaFactor;
                    pc.PlotArea = firstPlot.PlotArea;
                    pc.PlotRadius = firstPlot.PlotRadius;
                    pc.PlotRadiusFactor = firstPlot.PlotRadiusFactor;
                    pc.IsVariableRadius = firstPlot.IsVariableRadius;
                    pc.PartialPlotReason = firstPlot.PartialPlotReason;
                    pc.PlotSegment = firstPlot.PlotSegment;
                    pc.PlotWidth = firstPlot.PlotWidth;
                    pc.PlotLength = firstPlot.PlotLength;
                    pc.PlotShape = firstPlot.PlotShape;
                });
            }
        }

        private void OnPlotTypeClick(object sender, EventArgs e)
        {
            // Toggle the value of isVariableRadius
            PlotCluster.IsVariableRadius = !PlotCluster.IsVariableRadius;

            // if switching to Variable Radius from Fixed Radius
            if (PlotCluster.IsVariableRadius)
            {
                // A variable radius plot is defined by BAF, so fixed-plot dimensions are cleared.
                // The BAF is kept, which means a toggle back and forth restores the previous BAF
                // when it was still set.
                PlotCluster.PlotRadius = PlotCluster.PlotArea = PlotCluster.PlotLength = PlotCluster.PlotWidth = null;

                // if the value of plot.BAF hasn't been set, then blank out the combo
                if (!PlotCluster.BasalAreaFactor.HasValue)
                {
                    // The Text writes are not guarded by the flag. When BAF has no value, the BAF
                    // and band handlers still run, but only on the blank text.
                    _cbBand.Text = _cbBasalAreaFactor.Text = null;
                    SetPrfLabelValues();
                }
            }
            else // if switching to Fixed Radius from Variable Radius
            {
                // Fixed radius plots use no BAF or radius factor. Clearing them also stops
                // SetPrfLabelValues from deriving a factor from a stale BAF.
                PlotCluster.BasalAreaFactor = PlotCluster.PlotRadiusFactor = null;

                // blank the combos
                _cbBasalAreaFactor.Text = _cbBand.Text = null;

                // if there's a radius use it, otherwise default to 5.64
                if (!PlotCluster.PlotRadius.HasValue)
                {
                    // A fixed plot always leaves here with a radius: an existing one is kept,
                    // otherwise 5.64 is used.
                    PlotCluster.PlotRadius = 5.64f;
                }
            }

            SetPlotTypeControlStates();

            // The copy runs directly here. The button text change also queues a deferred copy
            // through PlotDimensionChanged.
            OnPlotDetailChanged(sender, e);
        }

        protected override void OnVisibleChanged(object sender, EventArgs e)
        {
            // Leaving the screen is the save point. Nothing is persisted while the control stays
            // visible.
            if (!Visible)
            {
                // Make sure any changes made to the Ground Call Measurements while in NavigationPlotCluster are
                // not considered placeholders ...

                _Global.PlotClusters.Values.SelectMany(pc => pc).ForEach(pc => pc.IsPlaceHolder = false);

                // The changed rows are captured before saving, in case the save resets
                // UpdatedFields.
                var changed = PlotClusters.Where(vm => vm.UpdatedFields.ContainsKey("GroundCallMeasure")).ToList();

                // need to validate before save. otherwise trash could be saved

                var saveOk = _Global.ValidatePlotClusters() && _Global.SavePlotClusters();

                // Save ground call measure into detail level TreeDetailVm
                changed.ForEach(cgc =>
                {
                    // The ground call measure is pushed to the matching plot measurement, and its
                    // trees are marked for re-validation, since values depending on it may change.
                    // A plot with no measurement is skipped.
                    var plotMeasurement = _DomainProcessor.PlotMeasurement(
                        PlotMeasurementType.TM,
                        cgc.Id,
                        cgc.PlotNumber);

                    if (plotMeasurement != null)
                    {
                        plotMeasurement.GroundCallMeasure = cgc.GroundCallMeasure;
                        plotMeasurement.TreeDetailVms.SetTreeMustValidate(true);
                        _Validator.Validate(plotMeasurement.TreeDetailVms);
                        _Global.SaveValidationResults();
                    }
                });
            }

            base.OnVisibleChanged(sender, e);
        }

        #endregion Event Handlers

        protected override void SetMetadata()
        {
            base.SetMetadata();

            var vm = (PlotClusterVmViewMetadata)_Metadata;

            _btnPlotType.SetMetadata(vm.BtnPlotType);
            _cbBand.SetMetadata(vm.CbBand);
            _cbBasalAreaFactor.SetMetadata(vm.CbBasalAreaFactor);
            _lblBands.SetMetadata(vm.LblBands);
            _lblPlotType.SetMetadata(vm.LblPlotType);
            _lblPrfc.SetMetadata(vm.LblPrfc);
            _lblPrfc2.SetMetadata(vm.LblPrfc2);
            _lblPrff.SetMetadata(vm.LblPrff);
            _lblPrff2.SetMetadata(vm.LblPrff2);
            _lblBaf.SetMetadata(vm.LblBaf);
            _cbRadius.SetMetadata(vm.TbRadius);
            _lblRadius.SetMetadata(vm.TbRadius);
            _btnGps.SetMetadata(vm.BtnGps);
            _dgvGcPlotCluster.SetMetadata(vm.GcPlotClusterGrid);
        }

        private void SetPlotTypeControlStates()
        {
            // Variable Radius -> hide Plot Radius controls, show BAF and Radius Cbo's
            var isVariableRadius = PlotCluster.IsVariableRadius;

            _cbBand.Visible = _cbBasalAreaFactor.Visible = _lblBands.Visible = _lblBaf.Visible = _lblPrff2.Visible = _lblPrfc2.Visible =
                _lblPrfc.Visible = _lblPrff.Visible = isVariableRadius;

            _lblRadius.Visible = _cbRadius.Visible = !isVariableRadius;

            _btnPlotType.Text = isVariableRadius ? "Variable Radius" : "Fixed Radius";
        }

        private void SetPrfLabelValues()
        {
            // Radius factors exist only with a BAF. Without one, both labels are cleared and
            // PlotRadiusFactor is left unchanged.
            if (PlotCluster.BasalAreaFactor.HasValue)
            {
                _lblPrfc.Text = _basalAreaFactorValueLookup.PlotRadiusFactorToCenter((float)PlotCluster.BasalAreaFactor);
                // The to-center factor is stored on the plot by parsing the label text, so the
                // stored value has only the precision of the displayed string. An empty string
                // from the lookup leaves the previous factor in place.
                if (!_lblPrfc.Text.IsNullOrWhiteSpace())
                    PlotCluster.PlotRadiusFactor = float.Parse(_lblPrfc.Text);

                _lblPrff.Text = _basalAreaFactorValueLookup.PlotRadiusFactorToFace((float)PlotCluster.BasalAreaFactor);
            }
            else
                _lblPrff.Text = _lblPrfc.Text = null;
        }

        private void SetupBinding()
        {
            // Only the radius combo binds to PlotCluster as it is at load. Later row changes in
            // the grid do not rebind it.
            var source = new BindingSource { DataSource = _radiusPlotCluster = PlotCluster };

            _cbRadius.Bind(source);

            _dgvGcPlotCluster.BindSource((IdSelfTrackingCollection<PlotClusterVm>)PlotClusters);
        }

        private void SetupComboBoxes()
        {
            _cbRadius.DataSource = TreeConstants.GroundCallPlotRadii;
            _cbBasalAreaFactor.DataSource = _basalAreaFactorValueLookup.BafDisplays;
            _cbBand.DataSource = _basalAreaFactorValueLookup.Bands;

            // The band is set first, then the BAF. Handlers are not attached yet, so neither write
            // updates the other or the plot.
            _cbBand.Text = _basalAreaFactorValueLookup.BandFromBaf(PlotCluster.BasalAreaFactor);
            _cbBasalAreaFactor.Text = _basalAreaFactorValueLookup.DisplayFromBaf(PlotCluster.BasalAreaFactor);
        }

        private void SetupComments()
        {
            var commentSource
                = new CommentSource(_COMMENTS_LABEL, _COMMENTS_LABEL, PlotCluster, string.Empty, 0);

            // Clearing first keeps exactly one comment source if setup runs again.
            CommentSources.Clear();
            CommentSources.Add(commentSource);
        }

        private void SetupEvents()
        {
            _btnPlotType.Click += OnPlotTypeClick;
            _cbBasalAreaFactor.TextChanged += OnBasalAreaFactorTextChanged;
            _cbBand.TextChanged += OnBandTextChanged;
            _btnPlotType.TextChanged += PlotDimensionChanged;
            _cbRadius.SelectedValueChanged += PlotDimensionChanged;
            _dgvGcPlotCluster.RowEnter += OnDgvGcPlotClusterRowEnter;
            _btnGps.Click += OnBtnGpsClick;
        }

        protected override CommandAction ShowCommandForm(out bool handled, CommandFormStatus status = null)
        {
            var commandAction = base.ShowCommandForm(out handled, status);

            // if the Save operation completed without errors and the user wants to navigate somewhere, do so.
            if (!handled && commandAction == CommandAction.Navigate)
            {
                ViewManager.SwitchToView<CtrlSiteNavigation>();
                handled = true;
            }

            return commandAction;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Non-Interface Methods
    }
}
