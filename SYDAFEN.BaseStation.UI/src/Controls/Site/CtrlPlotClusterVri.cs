/*
 * Edits the tree plot cluster of one site visit: a centre plot (category TD, shown as IPC) and
 * four compass auxiliary plots (AuxN, AuxE, AuxS, AuxW), one at a time. PlotCluster resolves the
 * shown plot from _Global through _fCtrlPlotPlotCluster and caches it. A plot button, hotkey or
 * command clears that cache, switches the category and rebinds every input to the new plot. Edits
 * to cluster-wide settings (BAF, radius, spacing, dead/fallen) are copied from the shown plot to
 * every other category, so all plots keep the same setup. OnLoad must populate combos before
 * attaching events, then open a plot before InitializeControlStates reads the bound values; all
 * clusters are validated and saved when the control is hidden.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.BaseStation.UI.Controls.Core;
using SYDAFEN.BaseStation.UI.Dialogs.Tool;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;
using SYDAFEN.Common.UI.Controller.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Forms;
using SYDAFEN.Common.UI.Forms.Comments;
using SYDAFEN.Common.UI.Forms.Command;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;

namespace SYDAFEN.BaseStation.UI.Controls.Site
{
    public partial class CtrlPlotClusterVri : CommandedToggleControl
    {
        /// <summary>
        /// Used as both label and title of the single CommentSource built in SetupComments.
        /// </summary>
        private const string _COMMENTS_LABEL = "Plot Measurement";
        /// <summary>
        /// Back colour of the button for the plot being shown; ResetPlotBtnBackColors returns the
        /// others to the normal colour.
        /// </summary>
        private readonly Color _backColorSelected = Theme.FocusBackColor;
        /// <summary>
        /// Converts between band text, BAF display text and BAF values, and formats the PRF labels.
        /// Stays null when the designer constructor is used.
        /// </summary>
        private readonly BasalAreaFactorValueLookup _basalAreaFactorValueLookup;
        /// <summary>
        /// Category of the plot on screen. PlotCluster caches its plot, so changing this field also
        /// needs _plotCluster cleared, as OnPlotButtonClick does.
        /// </summary>
        private PlotCategory _fCtrlPlotPlotCluster = PlotCategory.TD;
        /// <summary>
        /// Backing cache for PlotCluster; null means the next read looks the plot up again.
        /// </summary>
        private PlotClusterVm _plotCluster;
        /// <summary>
        /// Guard for the band and BAF combos, which mirror each other. Setting one combo's Text
        /// inside the other's handler may raise its SelectedValueChanged; the flag makes that
        /// nested call return at once instead of writing the model again.
        /// </summary>
        private bool _ignoreComboBoxChange;
        /// <summary>
        /// Static, so it is shared by every instance: OnF10 records the shown category, and the
        /// next instance loaded without an instance id reopens that plot and then clears the field.
        /// </summary>
        private static PlotCategory? _f10Category;

        // Parameter-less constructor for Visual Studio Designer support
        // ReSharper disable once UnusedMember.Global
        public CtrlPlotClusterVri()
        {
            // Designer-only path: no base services are passed and the BAF lookup stays null.
            InitializeComponent();
        }

        /// <summary>
        /// Opens the control for a visit sequence with no instance id, so SetInitialRecordPosition
        /// picks the start plot from the F10 category or the site purpose.
        /// </summary>
        public CtrlPlotClusterVri(IDomainProcessor domainProcessor, IDataGlobal dataGlobal,
            IGlobal global, IWaitCursor waitCursor, IToolTipChange toolTipChange, IValidator validator, ILookupCache lookupCache,
            IViewMetadataProvider viewMetadataProvider, IActiveView activeView, IUndo undo, IViewMappingProvider viewMappingProvider,
            ICommandControllerProvider commandControllerProvider, BasalAreaFactorValueLookup basalAreaFactorValueLookup, SiteVisitSequence siteVisitSequence)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTipChange, validator, lookupCache, viewMetadataProvider, activeView, undo, viewMappingProvider,
            commandControllerProvider, siteVisitSequence)
        {
            _basalAreaFactorValueLookup = basalAreaFactorValueLookup;
        }

        public CtrlPlotClusterVri(IDomainProcessor domainProcessor, IDataGlobal dataGlobal,
            IGlobal global, IWaitCursor waitCursor, IToolTipChange toolTipChange, IValidator validator, ILookupCache lookupCache,
            IViewMetadataProvider viewMetadataProvider, IActiveView activeView, IUndo undo, IViewMappingProvider viewMappingProvider,
            ICommandControllerProvider commandControllerProvider, BasalAreaFactorValueLookup basalAreaFactorValueLookup, Guid? instanceId, string instanceType)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTipChange, validator, lookupCache, viewMetadataProvider, activeView, undo, viewMappingProvider, commandControllerProvider,
            instanceId, instanceType)
        {
            // Opens the control on a specific plot record.
            _basalAreaFactorValueLookup = basalAreaFactorValueLookup;

            // Starts on the category of the requested record. Single throws if the id matches no
            // plot, or more than one, across all categories.
            if (_InstanceId.HasValue)
                _fCtrlPlotPlotCluster = PlotClusters.SelectMany(pc => pc.Value).Single(pc => pc.Id == _InstanceId).Category;
        }

        #region Properties

        /// <summary>
        /// Example: collected plot with reason "NORM" or a blank reason gives false; collected plot
        /// with any other reason gives true; an uncollected plot always gives false.
        /// </summary>
        private bool IsBdrSplitAzimEnabled => IsPlotCollected && !_cbPartialPlotReason.Text.IsNullOrWhiteSpace() && !_cbPartialPlotReason.Text.Equals("NORM");

        public override bool CanShowComments => true;
        public override string CommentsTitleText => "Plot Cluster Comments";
        /// <summary>
        /// Ids of every plot in every category for this control's visit, copied into a list when
        /// read.
        /// </summary>
        public override IEnumerable<Guid> InstanceIds => PlotClusters.Values.SelectMany(pc => pc).Select(pc => pc.Id).ToList();

        /// <summary>
        /// Stays on the same plot until _plotCluster is cleared; reads after that resolve the plot
        /// for the then-current _fCtrlPlotPlotCluster.
        /// </summary>
        private PlotClusterVm PlotCluster
        {
            get
            {
                // The current visit creates the cluster on demand. Other visits index the dictionary,
                // which throws if the category is missing or its collection is empty.
                if (_plotCluster is null)
                    _plotCluster = SiteVisitSequence == SiteVisitSequence.Current
                       ? _Global.GetOrCreateTreePlotCluster(_fCtrlPlotPlotCluster)
                       : _Global.GetTreePlotClusters(SiteVisitSequence)[_fCtrlPlotPlotCluster].First();

                return _plotCluster;
            }
        }

        /// <summary>
        /// Not cached: each read asks _Global again for this control's visit sequence.
        /// </summary>
        private IDictionary<PlotCategory, IdSelfTrackingCollection<PlotClusterVm>> PlotClusters => _Global.GetTreePlotClusters(SiteVisitSequence);

        public override string View => "Plot Cluster Vri";

        #endregion

        #region Methods

        private void BtnE_Click(object sender, EventArgs e)
        {
            OnPlotButtonClick(PlotCategory.AuxE);
        }

        /// <summary>
        /// The IPC button selects the TD category; the other four buttons select their compass
        /// category.
        /// </summary>
        private void BtnIpc_Click(object sender, EventArgs e)
        {
            OnPlotButtonClick(PlotCategory.TD);
        }

        private void BtnN_Click(object sender, EventArgs e)
        {
            OnPlotButtonClick(PlotCategory.AuxN);
        }

        private void BtnS_Click(object sender, EventArgs e)
        {
            OnPlotButtonClick(PlotCategory.AuxS);
        }

        private void BtnW_Click(object sender, EventArgs e)
        {
            OnPlotButtonClick(PlotCategory.AuxW);
        }

        /// <summary>
        /// Copies only cluster-wide settings from the shown plot to dest. Per-plot fields such as
        /// grid, status, azimuths, slope and aspect stay as they are on dest.
        /// </summary>
        private void CopyValues(PlotClusterVm dest)
        {
            dest.MeasurementDate = PlotCluster.MeasurementDate;
            dest.AuxPlotSpacing = PlotCluster.AuxPlotSpacing;
            dest.BasalAreaFactor = PlotCluster.BasalAreaFactor;
            dest.PlotRadiusFactor = PlotCluster.PlotRadiusFactor;
            dest.PlotRadius = PlotCluster.PlotRadius;
            dest.PlotArea = PlotCluster.PlotArea;
            dest.IsCmiIpcWalkthrough = PlotCluster.IsCmiIpcWalkthrough;
            dest.IsVariableRadius = PlotCluster.IsVariableRadius;
            dest.SitePurpose = PlotCluster.SitePurpose;
            // Read from the checkbox rather than from PlotCluster, so the state on screen is what
            // reaches the other plots.
            dest.CanUseAuxiliaryPlotDeadOrFallen = _chkDeadFallenAuxPlot.Checked;
        }

        /// <summary>
        /// Designer controls are created before the base initialization runs, so they already exist
        /// when it does.
        /// </summary>
        protected override void Initialize()
        {
            InitializeComponent();

            base.Initialize();
        }

        /// <summary>
        /// Runs last in OnLoad, after a plot has been bound. Calling the partial-reason handler
        /// with null arguments recomputes the boundary azimuth state and may clear
        /// AzimuthBoundarySplit.
        /// </summary>
        private void InitializeControlStates()
        {
            // Handler arguments are unused, so nulls are enough here.
            OnPartialPlotReasonSelectionChanged(null, null);

            //Set the measurement status combobox
            SetDataPresenceCombo(PlotCluster.Category);

            // Set the plot type components
            SetPlotTypeControlStates();
        }

        /// <summary>
        /// Band changed: store the matching BAF, mirror the BAF combo under the guard, refresh the
        /// PRF labels, then copy the settings to the other plots.
        /// </summary>
        private void OnBandTextChanged(object sender, EventArgs e)
        {
            if (_ignoreComboBoxChange) return;

            PlotCluster.BasalAreaFactor = _basalAreaFactorValueLookup.BafFromBand(_cbBand.Text);

            _ignoreComboBoxChange = true;
            _cbBasalAreaFactor.Text = _basalAreaFactorValueLookup.BafDisplay(_cbBand.Text);
            _ignoreComboBoxChange = false;

            SetPrfLabelValues();
            OnPlotDetailChanged(sender, e);
        }

        /// <summary>
        /// Mirror of OnBandTextChanged: the BAF display text is the source and the band combo is
        /// updated from it.
        /// </summary>
        private void OnBasalAreaFactorTextChanged(object sender, EventArgs e)
        {
            if (_ignoreComboBoxChange) return;

            PlotCluster.BasalAreaFactor = _basalAreaFactorValueLookup.BafFromDisplay(_cbBasalAreaFactor.Text);

            _ignoreComboBoxChange = true;
            _cbBand.Text = _basalAreaFactorValueLookup.Band(_cbBasalAreaFactor.Text);
            _ignoreComboBoxChange = false;

            SetPrfLabelValues();
            OnPlotDetailChanged(sender, e);
        }

        /// <summary>
        /// Blank status text counts as not collected, as does the text "Not Collected".
        /// </summary>
        private bool IsPlotCollected => !_cbDataPresence.Text.IsNullOrWhiteSpace() && !_cbDataPresence.Text.Equals("Not Collected");

        /// <summary>
        /// Per-plot measurement inputs are editable only for a collected plot, and never when the
        /// control is read-only.
        /// </summary>
        private void OnCollectionStatusChanged(object sender, EventArgs e)
        {
            _tbGrid.Enabled = _cbPartialPlotReason.Enabled = _cbPlotSegment.Enabled = _tbPinAzim.Enabled =
                _tbPlotSlope.Enabled = _tbPlotAspect.Enabled = _tbPinDist.Enabled = !ReadOnly && IsPlotCollected;

            _tbBdrSplitAzim.Enabled = !ReadOnly && IsBdrSplitAzimEnabled;
        }

        /// <summary>
        /// Ctrl+F1 to Ctrl+F5 open IPC, N, E, S and W in that order; returning true marks the key
        /// as handled.
        /// </summary>
        protected override bool OnCtrlF1()
        {
            BtnIpc_Click(null, EventArgs.Empty);
            return true;
        }

        protected override bool OnCtrlF2()
        {
            BtnN_Click(null, EventArgs.Empty);
            return true;
        }

        protected override bool OnCtrlF3()
        {
            BtnE_Click(null, EventArgs.Empty);
            return true;
        }

        protected override bool OnCtrlF4()
        {
            BtnS_Click(null, EventArgs.Empty);
            return true;
        }

        protected override bool OnCtrlF5()
        {
            BtnW_Click(null, EventArgs.Empty);
            return true;
        }

        /// <summary>
        /// Order matters: the combos get their Text from the model before SetUpEvents attaches
        /// handlers, so those initial values do not write back or copy to other plots.
        /// SetInitialRecordPosition runs a plot button handler, which performs the binding that
        /// InitializeControlStates relies on.
        /// </summary>
        protected override void OnLoad(object sender, EventArgs e)
        {
            PreOnLoad();

            base.OnLoad(sender, e);

            SetupComboBoxes();
            SetPlotCategoryLabel(PlotCluster.Category);
            SetupComments();
            SetupPlotButtons();
            SetUpEvents();

            PostOnLoad();

            SetInitialRecordPosition(_InstanceId);

            InitializeControlStates();
        }

        /// <summary>
        /// When the boundary azimuth is not allowed, its stored value is also cleared, so a plot
        /// whose reason goes back to NORM or blank keeps no stale azimuth.
        /// </summary>
        private void OnPartialPlotReasonSelectionChanged(object sender, EventArgs e)
        {
            _tbBdrSplitAzim.Enabled = !ReadOnly && IsBdrSplitAzimEnabled;
            if (!IsBdrSplitAzimEnabled) PlotCluster.AzimuthBoundarySplit = null;
        }

        /// <summary>
        /// Switches the shown plot. In the current visit a missing category is created; in a
        /// previous visit a missing one is replaced by one that exists. The rest rebinds all inputs
        /// to the chosen plot.
        /// </summary>
        private void OnPlotButtonClick(PlotCategory plotCategory)
        {
            if (SiteVisitSequence == SiteVisitSequence.Current)
            {
                // A new compass plot in the current visit starts with the shared settings of
                // the plot shown now. CopyValues reads PlotCluster, which still holds the previous
                // plot because the cache is only cleared further down.
                if (!_Global.PlotClusters.Keys.Contains(plotCategory))
                {
                    var p = _Global.GetOrCreateTreePlotCluster(plotCategory);
                    CopyValues(p);
                }
            }
            else
            {
                // Previous visits are read-only history. If the requested category was not
                // recorded, the first plot of the first entry the dictionary yields is shown
                // instead, and the button states and label below follow that fallback.
                var previousPlotClusters = _Global.GetTreePlotClusters(SiteVisitSequence.Previous);
                if (!previousPlotClusters.Keys.Contains(plotCategory))
                    plotCategory = previousPlotClusters.First().Value.First().Category;
            }

            // Disable the plot button for the current plot
            _btnE.Enabled = plotCategory != PlotCategory.AuxE;
            // Each button is disabled only while its own plot is shown, so clicking it cannot
            // reload the same plot.
            _btnS.Enabled = plotCategory != PlotCategory.AuxS;
            _btnN.Enabled = plotCategory != PlotCategory.AuxN;
            _btnW.Enabled = plotCategory != PlotCategory.AuxW;
            _btnIpc.Enabled = plotCategory != PlotCategory.TD;

            // Cleared after CopyValues has used the old plot and before the category changes, so
            // the next PlotCluster read resolves the new plot.
            _plotCluster = null;

            // Switch the control to the new plot and set the label to correspond
            _fCtrlPlotPlotCluster = plotCategory;
            SetPlotCategoryLabel(PlotCluster.Category);

            // Setup the comment source
            SetupComments();

            // Set up the plot numbers to validate against
            SetPlotNumbersValidateList($"{plotCategory.Name()}");

            //Set the measurementStatus combo
            SetDataPresenceCombo(PlotCluster.Category);

            // Set up the new binding
            SetupBinding();

            // Hides grid for the centre plot and refreshes the PRF labels from the new plot's BAF.
            SetupFormControlsDisplay();

            // The plot opened here, including one just created above, is marked as not a
            // placeholder.
            PlotCluster.IsPlaceHolder = false;
        }

        /// <summary>
        /// Only control-to-model pushes (DataSourceUpdate) copy settings to other plots;
        /// model-to-control formatting while rebinding does not.
        /// </summary>
        private void OnPlotDetailBindingComplete(object sender, BindingCompleteEventArgs e)
        {
            if( e.BindingCompleteContext == BindingCompleteContext.DataSourceUpdate )
                OnPlotDetailChanged(sender, e);
        }

        /// <summary>
        /// Copies the shown plot's cluster-wide settings onto the plot of every other category.
        /// Single throws if such a category holds no plot or more than one.
        /// </summary>
        private void OnPlotDetailChanged(object sender, EventArgs e)
        {
            if (PlotClusters.Any(kvp => kvp.Key != _fCtrlPlotPlotCluster))
            {
                PlotClusters.Where(kvp => kvp.Key != _fCtrlPlotPlotCluster).Select(kvp => kvp.Value.Single())
                    .ForEach(CopyValues);
            }
        }

        /// <summary>
        /// Toggles fixed and variable radius. Variable clears the fixed radius and area, and blanks
        /// the combos and PRF labels when no BAF is set. Fixed clears BAF and PRF. Example:
        /// switching to fixed with no radius stored sets PlotRadius to 11.28; an existing radius is
        /// kept.
        /// </summary>
        private void OnPlotTypeClick(object sender, EventArgs e)
        {
            PlotCluster.IsVariableRadius = !PlotCluster.IsVariableRadius;

            if( PlotCluster.IsVariableRadius )
            {
                PlotCluster.PlotRadius = PlotCluster.PlotArea = null;
                if( !PlotCluster.BasalAreaFactor.HasValue )
                {
                    _cbBand.Text = _cbBasalAreaFactor.Text = null;
                    SetPrfLabelValues();
                }
            }
            else
            {
                PlotCluster.BasalAreaFactor = PlotCluster.PlotRadiusFactor = null;
                _cbBasalAreaFactor.Text = _cbBand.Text = null;

                if( !PlotCluster.PlotRadius.HasValue )
                {
                    PlotCluster.PlotRadius = 11.28f;
                }
            }

            // Type changes are cluster-wide, so they are copied to the other plots before the
            // control visibility is refreshed.
            OnPlotDetailChanged(this, EventArgs.Empty);
            SetPlotTypeControlStates();
        }

        /// <summary>
        /// Enter in grid on an auxiliary plot opens SetGridNumberDlg with the current text and the
        /// numbers already used. On OK the value is written and the number list rebuilt with the
        /// category label. The centre plot ignores the key, and its grid is hidden anyway.
        /// </summary>
        private void OnTbGridKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && PlotCluster.Category != PlotCategory.TD)
            {
                SetGridNumberDlg dlg = Show<SetGridNumberDlg>(_tbGrid.Text.IsParameter("defaultValue"), 
                    PlotCluster.PlotNumbersList.IsParameter("plotNumberList"));
                if (DialogResult.OK == dlg.DialogResult)
                {
                    _tbGrid.Text = dlg.Value;
                    SetPlotNumbersValidateList(PlotClusterVmViewMetadata.MapTypeToLabel(PlotCluster.Category));
                }
            }
        }

        protected override void OnVisibleChanged(object sender, EventArgs e)
        {
            if (Visible == false)
            {
                // The && short-circuits: clusters are saved only when validation returns true, and
                // the result is discarded.
                _ = _Global.ValidatePlotClusters() && _Global.SavePlotClusters();
            }

            base.OnVisibleChanged(sender, e);
        }
        private void ResetPlotBtnBackColors()
        {
            _btnW.BackColor = _btnE.BackColor = _btnS.BackColor = _btnN.BackColor = _btnIpc.BackColor = Theme.NormalBackColor;
        }

        /// <summary>
        /// Rebinds the status combo with a list that depends on the category: the centre plot gets
        /// every MeasurementStatus code except "NOC", the auxiliary plots get them all. Unbinding
        /// first keeps the DataSource swap away from the old binding.
        /// </summary>
        private void SetDataPresenceCombo(PlotCategory plotCategory)
        {
            _cbDataPresence.UnBind();
            _cbDataPresence.DataSource = (plotCategory == PlotCategory.TD
                    ? _LookupCache.Codes("MeasurementStatus")
                    .Where(code => code.Value != "NOC")
                    : _LookupCache.Codes("MeasurementStatus")).ToList();
            _cbDataPresence.Bind(new BindingSource()
            {
                DataSource = PlotCluster
            });
        }

        /// <summary>
        /// Example: spacing text "", "abc" or "0" parses to 0 and becomes "50"; "30" is kept. An
        /// empty segment becomes "FULL". Runs after binding, so the values land in the bound
        /// controls of the shown plot.
        /// </summary>
        private void SetDefaults()
        {
            if (!int.TryParse(_tbAuxPlotSpacing.Text, out var i))
                i = 0;
            if (i == 0)
                _tbAuxPlotSpacing.Text = "50";

            if (string.IsNullOrEmpty(_cbPlotSegment.Text))
                _cbPlotSegment.Text = "FULL";
        }

        /// <summary>
        /// Chooses the first plot by calling a button handler, which also binds it. Order: explicit
        /// record id, then the static F10 category, then North for site purpose A, else IPC. If the
        /// id matches no plot, no handler runs.
        /// </summary>
        private void SetInitialRecordPosition(Guid? id)
        {
            if (id.HasValue)
            {
                var plot = PlotClusters.Values.SelectMany(pc => pc).SingleOrDefault(p => p.Id == id);
                if (plot != null)
                {
                    switch (plot.Category)
                    {
                        case PlotCategory.AuxN:
                            BtnN_Click(this, null);
                            break;
                        case PlotCategory.AuxS:
                            BtnS_Click(this, null);
                            break;
                        case PlotCategory.AuxE:
                            BtnE_Click(this, null);
                            break;
                        case PlotCategory.AuxW:
                            BtnW_Click(this, null);
                            break;
                        default:
                            BtnIpc_Click(this, null);
                            break;
                    }
                }
            }
            else if (_f10Category != null)
            {
                // Runs at once, so the plot is bound before InitializeControlStates.
                var category = _f10Category.Value;
                switch (category)
                {
                    case PlotCategory.AuxE:
                        BtnE_Click(null, null);
                        break;
                    case PlotCategory.AuxN:
                        BtnN_Click(null, null);
                        break;
                    case PlotCategory.AuxS:
                        BtnS_Click(null, null);
                        break;
                    case PlotCategory.AuxW:
                        BtnW_Click(null, null);
                        break;
                    case PlotCategory.TD:
                        BtnIpc_Click(null, null);
                        break;
                }

                // Consumed here, so only the first load after F10 returns to that plot.
                _f10Category = null;
            }
            else if (_DataGlobal.SitePurpose == SitePurpose.A)
                BtnN_Click(this, null);
            else
                BtnIpc_Click(this, null);
        }

        protected override void SetMetadata()
        {
            // Base metadata is applied first; the cast below assumes _Metadata is a
            // PlotClusterVmViewMetadata.
            base.SetMetadata();

            // ReSharper disable once PossibleNullReferenceException
            // ReSharper disable once SuspiciousTypeConversion.Global
            var m = (PlotClusterVmViewMetadata)_Metadata;

            _btnPlotType.SetMetadata(m.BtnPlotType);
            _cbBand.SetMetadata(m.CbBand);
            _cbBasalAreaFactor.SetMetadata(m.CbBasalAreaFactor);
            _cbPartialPlotReason.SetMetadata(m.CbPartialPlotReason);
            _cbPlotSegment.SetMetadata(m.CbPlotSegment);
            _chkDeadFallenAuxPlot.SetMetadata(m.ChkDeadFallenAuxPlot);
            _lblAux.SetMetadata(m.LblAux);
            _lblAzim.SetMetadata(m.LblAzim);
            _lblBands.SetMetadata(m.LblBands);
            _lblBdrSplitAzim.SetMetadata(m.LblBdrSplitAzim);
            _lblDist.SetMetadata(m.LblDist);
            _lblGrid.SetMetadata(m.LblGrid);
            _lblOffsetPin.SetMetadata(m.LblOffsetPin);
            _lblPlotType.SetMetadata(m.LblPlotType);
            _lblPrfc.SetMetadata(m.LblPrfc);
            _lblPrfc2.SetMetadata(m.LblPrfc2);
            _lblPrff.SetMetadata(m.LblPrff);
            _lblPrff2.SetMetadata(m.LblPrff2);
            _lblBaf.SetMetadata(m.LblBaf);
            _lblSize.SetMetadata(m.LblSize);
            _lblType.SetMetadata(m.LblType);
            _tbRadius.SetMetadata(m.TbRadius);
            // Radius label takes the textbox's metadata item, as do the status, aspect and slope
            // label/input pairs below.
            _lblRadius.SetMetadata(m.TbRadius);
            _tbAuxPlotSpacing.SetMetadata(m.TbAuxPlotSpacing);
            _tbGrid.SetMetadata(m.TbGrid);
            _tbBdrSplitAzim.SetMetadata(m.TbBdrSplitAzim);
            _tbPinAzim.SetMetadata(m.TbPinAzim);
            _tbPinDist.SetMetadata(m.TbPinDist);
            _cbDataPresence.SetMetadata(m.MeasurementStatus);
            _lblDataPresence.SetMetadata(m.MeasurementStatus);
            _lblPlotAspect.SetMetadata(m.PlotAspect);
            _tbPlotAspect.SetMetadata(m.PlotAspect);
            _lblPlotSlope.SetMetadata(m.PlotSlope);
            _tbPlotSlope.SetMetadata(m.PlotSlope);
            _btnIpc.SetMetadata(m.BtnIpc);
            _btnN.SetMetadata(m.BtnN);
            _btnS.SetMetadata(m.BtnS);
            _btnE.SetMetadata(m.BtnE);
            _btnW.SetMetadata(m.BtnW);
        }

        /// <summary>
        /// Highlights the button of the given category and titles the plot label. Any category that
        /// is not a compass plot highlights IPC.
        /// </summary>
        private void SetPlotCategoryLabel(PlotCategory plotCategory)
        {
            switch (plotCategory)
            {
                case PlotCategory.AuxE:
                    ResetPlotBtnBackColors();
                    _btnE.BackColor = _backColorSelected;
                    break;
                case PlotCategory.AuxW:
                    ResetPlotBtnBackColors();
                    _btnW.BackColor = _backColorSelected;
                    break;
                case PlotCategory.AuxS:
                    ResetPlotBtnBackColors();
                    _btnS.BackColor = _backColorSelected;
                    break;
                case PlotCategory.AuxN:
                    ResetPlotBtnBackColors();
                    _btnN.BackColor = _backColorSelected;
                    break;
                default:
                    ResetPlotBtnBackColors();
                    _btnIpc.BackColor = _backColorSelected;
                    break;
            }

            _lblPlot.Text = $"{plotCategory.Name()} Plot";
        }

        /// <summary>
        /// Collects every non-null, non-zero plot number in all categories of this visit, the shown
        /// plot included. Example: numbers 3, null, 0, 7 give [3, 7]. List and label are stored on
        /// the shown plot for validation.
        /// </summary>
        private void SetPlotNumbersValidateList(string label)
        {
            PlotCluster.PlotNumbersList = PlotClusters.Values.SelectMany(pc => pc).Where(b => b.Number is not null and not 0).Select(a => a.Number ?? 0).ToList();
            PlotCluster.PlotCategoryLabel = label;
        }

        /// <summary>
        /// Fixed radius shows only the radius input; variable radius shows the BAF, band and PRF
        /// controls. The button caption names the current mode.
        /// </summary>
        private void SetPlotTypeControlStates()
        {
            bool IsFixed = !PlotCluster.IsVariableRadius;

            _lblRadius.Visible = _tbRadius.Visible = IsFixed;

            bool IsVar = PlotCluster.IsVariableRadius;

            _lblPrfc.Visible = _lblPrfc2.Visible = _lblPrff.Visible = _lblPrff2.Visible
                = _lblBaf.Visible = _lblBands.Visible = _cbBand.Visible = _cbBasalAreaFactor.Visible = IsVar;

            _btnPlotType.Text = PlotCluster.IsVariableRadius ? "Variable Radius" : "Fixed Radius";
        }

        /// <summary>
        /// PRF labels come from the BAF. The centre factor text is parsed back into
        /// PlotRadiusFactor; if it does not parse, the old factor stays. With no BAF the labels are
        /// blanked and the factor is left as is.
        /// </summary>
        private void SetPrfLabelValues()
        {
            if (PlotCluster.BasalAreaFactor != null)
            {
                _lblPrfc.Text = _basalAreaFactorValueLookup.PlotRadiusFactorToCenter(PlotCluster.BasalAreaFactor.Value);
                _lblPrff.Text = _basalAreaFactorValueLookup.PlotRadiusFactorToFace(PlotCluster.BasalAreaFactor.Value);
                if (float.TryParse(_lblPrfc.Text, out var f))
                    PlotCluster.PlotRadiusFactor = f;
            }
            else
            {
                _lblPrff.Text = _lblPrfc.Text = null;
            }
        }

        /// <summary>
        /// All inputs share one BindingSource over the shown plot. Only radius, dead/fallen and
        /// spacing get BindingComplete handlers, so only those propagate to other plots;
        /// DataBindings[0] expects each of them to carry a binding after Bind.
        /// </summary>
        private void SetupBinding()
        {
            // Bind the new plot to the ctrl and set up the event handlers to listen for changes
            var bindingSource = new BindingSource
            {
                DataSource = PlotCluster
            };

            _chkDeadFallenAuxPlot.Bind(bindingSource);
            _tbRadius.Bind(bindingSource);
            _tbAuxPlotSpacing.Bind(bindingSource);
            _tbGrid.Bind(bindingSource);
            _tbBdrSplitAzim.Bind(bindingSource);
            _tbPinAzim.Bind(bindingSource);
            _tbPinDist.Bind(bindingSource);
            _cbDataPresence.Bind(bindingSource);
            _cbPartialPlotReason.Bind(bindingSource);
            _cbPlotSegment.Bind(bindingSource);
            _tbPlotAspect.Bind(bindingSource);
            _tbPlotSlope.Bind(bindingSource);

            // Set explicitly after binding so the checkbox shows the stored value.
            _chkDeadFallenAuxPlot.Checked = PlotCluster.CanUseAuxiliaryPlotDeadOrFallen;

            SetDefaults();

            _tbRadius.DataBindings[0].BindingComplete += OnPlotDetailBindingComplete;
            _chkDeadFallenAuxPlot.DataBindings[0].BindingComplete += OnPlotDetailBindingComplete;
            _tbAuxPlotSpacing.DataBindings[0].BindingComplete += OnPlotDetailBindingComplete;
        }

        /// <summary>
        /// Lists are assigned before Text so the text can match an item. This runs before
        /// SetUpEvents, so no change handlers fire.
        /// </summary>
        private void SetupComboBoxes()
        {
            _cbBasalAreaFactor.DataSource = _basalAreaFactorValueLookup.BafDisplays;
            _cbBand.DataSource = _basalAreaFactorValueLookup.Bands;

            _cbBand.Text = _basalAreaFactorValueLookup.BandFromBaf(PlotCluster.BasalAreaFactor);
            _cbBasalAreaFactor.Text = _basalAreaFactorValueLookup.DisplayFromBaf(PlotCluster.BasalAreaFactor);
        }

        /// <summary>
        /// Builds one comment source for the shown category, always taken through
        /// GetOrCreateTreePlotCluster. The previous visit's plot of the same category is added when
        /// this is not an establishment visit and that category exists there.
        /// </summary>
        private void SetupComments()
        {
            ICommented previousPlot = null;
            if (!_Global.IsCurrentSiteVisitEstablishment)
            {
                var previousPlotClusters = _Global.GetTreePlotClusters(SiteVisitSequence.Previous);

                if (previousPlotClusters.Keys.Contains(_fCtrlPlotPlotCluster))
                    previousPlot = previousPlotClusters[_fCtrlPlotPlotCluster].Single();
            }

            var comment = new CommentSource(_COMMENTS_LABEL, _COMMENTS_LABEL, _Global.GetOrCreateTreePlotCluster(_fCtrlPlotPlotCluster), previousPlot, string.Empty, 0, this.SiteVisitSequence);

            CommentSources.Clear();
            CommentSources.Add(comment);
        }

        /// <summary>
        /// On an establishment visit no button visibility is changed here.
        /// </summary>
        private void SetupPlotButtons()
        {
            if (!_Global.IsCurrentSiteVisitEstablishment)
            {
                // True only when this control's own sequence is the current visit. Otherwise compass
                // buttons show only for categories that existed in the previous visit. IPC is
                // always shown.
                var visible = SiteVisitSequence == SiteVisitSequence.Current;
                var previousPlotClusters = _Global.GetTreePlotClusters(SiteVisitSequence.Previous);

                _btnN.Visible = visible || previousPlotClusters.Keys.Contains(PlotCategory.AuxN);
                _btnE.Visible = visible || previousPlotClusters.Keys.Contains(PlotCategory.AuxE);
                _btnS.Visible = visible || previousPlotClusters.Keys.Contains(PlotCategory.AuxS);
                _btnW.Visible = visible || previousPlotClusters.Keys.Contains(PlotCategory.AuxW);
            }
        }

        /// <summary>
        /// Called once from OnLoad; a second call would attach every handler twice.
        /// </summary>
        private void SetUpEvents()
        {
            _btnIpc.Click += BtnIpc_Click;
            _btnN.Click += BtnN_Click;
            _btnE.Click += BtnE_Click;
            _btnS.Click += BtnS_Click;
            _btnW.Click += BtnW_Click;
            _cbBasalAreaFactor.SelectedValueChanged += OnBasalAreaFactorTextChanged;
            _cbBand.SelectedValueChanged += OnBandTextChanged;
            _cbDataPresence.SelectedValueChanged += OnCollectionStatusChanged;
            _cbPartialPlotReason.SelectedValueChanged += OnPartialPlotReasonSelectionChanged;
            _btnPlotType.Click += OnPlotTypeClick;
            _tbGrid.KeyDown += OnTbGridKeyDown;
        }

        private void SetupFormControlsDisplay()
        {
            _lblGrid.Visible = _tbGrid.Visible = PlotCluster.Category != PlotCategory.TD;

            SetPrfLabelValues();
        }

        /// <summary>
        /// Remembers the shown plot before the base handles F10, so the next instance loaded
        /// without an instance id reopens it.
        /// </summary>
        protected override bool OnF10()
        {
            _f10Category = PlotCluster.Category;
            return base.OnF10();
        }

        /// <summary>
        /// Unhandled base actions are mapped here: Prev goes to site navigation, IPC runs only if
        /// its button is enabled, compass plots only if their button is visible. Any other action
        /// leaves handled as the base set it.
        /// </summary>
        protected override CommandAction ShowCommandForm(out bool handled, CommandFormStatus status = null)
        {
            var result = base.ShowCommandForm(out handled, status);

            if (handled) return result;

            switch (result)
            {
                case CommandAction.Prev:
                    ViewManager.SwitchToView<CtrlSiteNavigation>();
                    handled = true;
                    break;

                case CommandAction.Ipc:
                    if (_btnIpc.Enabled) BtnIpc_Click(this, null);
                    handled = true;
                    break;

                case CommandAction.N:
                    if (_btnN.Visible) _btnN.PerformClick();
                    handled = true;
                    break;

                case CommandAction.E:
                    if (_btnE.Visible) BtnE_Click(this, null);
                    handled = true;
                    break;

                case CommandAction.S:
                    if (_btnS.Visible) BtnS_Click(this, null);
                    handled = true;
                    break;

                case CommandAction.W:
                    if (_btnW.Visible) BtnW_Click(this, null);
                    handled = true;
                    break;
            }

            return result;
        }

        #endregion
    }
}
