/*
 * Edits the tree plot clusters of one site visit: an IPC plot (category TD) and up to four
 * satellite plots N, E, S and W, shown one at a time and chosen with five buttons, Ctrl+F1 to
 * Ctrl+F5 or command-form actions. Every switch goes through OnPlotButtonClick. For the current
 * visit it creates a missing category's cluster through GetOrCreateTreePlotCluster, then clears
 * the cached PlotCluster and rebinds all controls to the chosen cluster. Shared settings such as
 * plot type, BAF, radius, aux spacing and the dead/fallen flag are copied from the shown cluster
 * to every other category by OnPlotDetailChanged through CopyValues. Loading fills the combos
 * before wiring events, then picks the starting plot and applies control states; saving and
 * validation act on all clusters through _Global.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.Site;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.UI.Buttons;
using SYDAFEN.Common.UI.Checkboxes;
using SYDAFEN.Common.UI.ComboBoxes;
using SYDAFEN.Common.UI.Controller.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Extensions;
using SYDAFEN.Common.UI.Forms.Command;
using SYDAFEN.Common.UI.Forms.Comments;
using SYDAFEN.Common.UI.Labels;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Mobile.UI.Dialogs.Tool;
using SYDAFEN.Mobile.UI.Forms.Core;

namespace SYDAFEN.Mobile.UI.Forms.Site
{
    /// <summary>
    /// Edits the centre and satellite plot clusters of one site visit, one category at a time.
    /// Shared settings are mirrored from the shown plot to all other plots.
    /// </summary>
    public class FormPlotClusterVri : CommandedToggleForm
    {
        #region Fields and Constants

        /// <summary>
        /// Passed as both label arguments of the single CommentSource built in SetupComments.
        /// </summary>
        private const string _COMMENTS_LABEL = "Plot Measurement";

        /// <summary>
        /// Back colour of the button for the plot now shown; every other plot button gets
        /// Theme.NormalBackColor from ResetPlotBtnBackColors.
        /// </summary>
        private readonly Color _backColorSelected = Theme.FocusBackColor;
        private readonly BasalAreaFactorValueLookup _basalAreaFactorValueLookup;
        /// <summary>
        /// Set only while one of the BAF or band handlers writes the other combo's Text. It makes
        /// the handler that fires in response return at once.
        /// </summary>
        private bool _ignoreComboBoxChange;
        /// <summary>
        /// Category of the plot now shown. It starts at TD, may be replaced in the constructor from
        /// the instance id, and is changed only by OnPlotButtonClick.
        /// </summary>
        private PlotCategory _plotCategory = PlotCategory.TD;

        /// <summary>
        /// Backing field for PlotCluster. It must be nulled whenever _plotCategory changes, or
        /// PlotCluster keeps returning the previous plot.
        /// </summary>
        private PlotClusterVm _plotCluster;

        /// <summary>
        /// Static, so a single value is shared by every instance of this form rather than held per
        /// form.
        /// </summary>
        private static PlotCategory? f10category;

        /// <summary>
        /// Disposed in Dispose only when it is not null.
        /// </summary>
        private IContainer components;
        private ToolTipLabel _lblTooltip;
        private MetadataLabel _lblPlot;
        private Panel panel1;
        private MetadataLabel _lblAux;
        private MetadataLabel _lblOffsetPin;
        private MetadataLabel _lblDist;
        private MetadataLabel _lblAzim;
        private MetadataLabel _lblBdrSplitAzim;
        private MetadataLabel _lblType;
        private MetadataLabel _lblSize;
        private MetadataLabel _lblGrid;
        private MetadataLabel _lblPlotType;
        private MetadataLabel _lblBands;
        private MetadataLabel _lblBaf;
        private MetadataLabel _lblRadius;
        private MetadataButton _btnType;
        private MetadataButton _btnW;
        private MetadataButton _btnS;
        private MetadataButton _btnE;
        private MetadataButton _btnN;
        private MetadataButton _btnIpc;
        private MetadataTextBox _tbPinDist;
        private MetadataTextBox _tbGrid;
        private MetadataTextBox _tbPinAzim;
        private MetadataTextBox _tbBdrSplitAzim;
        private MetadataButton _btnPlotType;
        private MetadataComboBox _cbBasalAreaFactor;
        private CodeComboBox _cbPartialPlotReason;
        private CodeComboBox _cbPlotSegment;
        private MetadataComboBox _cbBand;
        private MetadataLabel _lblPrfc2;
        private MetadataLabel _lblPrfc;
        private MetadataLabel _lblPrff2;
        private MetadataLabel _lblPrff;
        private MetadataTextBox _tbRadius;
        private MetadataCheckBox _chkDeadFallenAuxPlot;
        private MetadataTextBox _tbAuxPlotSpacing;
        private CodeComboBox _cbDataPresence;
        private MetadataLabel _lblDataPresence;
        private MetadataTextBox _tbPlotAspect;
        private MetadataTextBox _tbPlotSlope;
        private MetadataLabel _lblPlotAspect;
        private MetadataLabel _lblPlotSlope;
        private MetadataLabel _lblNNoData;
        private MetadataLabel _lblENoData;
        private MetadataLabel _lblSNoData;
        private MetadataLabel _lblWNoData;

        #endregion Fields and Constants

        #region Ctor

        /// <summary>
        /// Every dependency except the BAF lookup goes to the base form. PlotClusters reads _Global
        /// and SiteVisitSequence, so the instance-id lookup below needs the base constructor to
        /// have set them first.
        /// </summary>
        public FormPlotClusterVri(IDomainProcessor domainProcessor,
            IDataGlobal dataGlobal,
            IGlobal global,
            IWaitCursor waitCursor,
            IToolTipChange toolTip,
            IValidator validator,
            ILookupCache lookupCache,
            IViewMetadataProvider viewMetadataProvider,
            IActiveView activeView,
            IUndo undo,
            IViewMappingProvider viewMappingProvider,
            ICommandControllerProvider commandControllerProvider,
            BasalAreaFactorValueLookup basalAreaFactorValueLookup,
            ViewInfo viewInfo,
            ValidationResult validationResult,
            SiteVisitSequence siteVisitSequence)
            : base(domainProcessor,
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
                commandControllerProvider,
                viewInfo,
                validationResult,
                siteVisitSequence)
        {
            // Supplies every BAF, band, display and radius-factor conversion used by the combo
            // handlers and SetPrfLabelValues.
            _basalAreaFactorValueLookup = basalAreaFactorValueLookup;

            // Without an instance id the category stays TD here, and SetInitialRecordPosition
            // chooses the plot actually shown after load.
            if (_InstanceId.HasValue)
            {
                // Single throws if the instance id matches no cluster, or more than one, in this
                // visit's clusters.
                _plotCategory =
                    PlotClusters.SelectMany(pc => pc.Value)
                            .Single(pc => pc.Id == _InstanceId)
                            .Category;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Both conditions read controls, not the model, so the result follows the screen even
        /// while bindings have not yet written back. For example, status "NOC" gives false whatever
        /// reason is chosen.
        /// </summary>
        private bool IsBdrSplitAzimEnabled
        {
            // The boundary split azimuth applies only to a collected plot whose partial plot
            // reason is filled in and is not "NORM".
            get { return IsPlotCollected && (_cbPartialPlotReason.Text.IsNullOrWhiteSpace() == false && _cbPartialPlotReason.Text != "NORM"); }
        }

        /// <summary>
        /// Comments are available for every plot of this form.
        /// </summary>
        public override bool CanShowComments
        {
            get { return true; }
        }

        public override string CommentsTitleText
        {
            get { return "Plot Cluster Comments"; }
        }

        /// <summary>
        /// A new list is built on each read, so callers get a snapshot that later cluster changes
        /// do not alter.
        /// </summary>
        public override IEnumerable<Guid> InstanceIds
        {
            get
            {
                // All cluster ids of this visit, across every category.
                var pclusters =
                    PlotClusters.Values.SelectMany(pc => pc)
                            .Select(pc => pc.Id)
                            .ToList();

                return pclusters;
            }
        }

        protected override bool IsDirty
        {
            // The form is dirty when any cluster of any category in this visit needs saving, not
            // just the one shown.
            get { return PlotClusters.Values.Any(pc => pc.MustSave); }
        }

        /// <summary>
        /// The cluster comes from the visit given by SiteVisitSequence. For the current visit
        /// _Global.GetOrCreateTreePlotCluster is asked for _plotCategory instead of the dictionary
        /// indexer.
        /// </summary>
        private PlotClusterVm PlotCluster
        {
            get
            {
                if (_plotCluster == null)
                {
                    // The value is cached until OnPlotButtonClick clears it. For a non-current
                    // visit the first existing cluster of the category is used, and the indexer
                    // throws if that category is absent.
                    _plotCluster = SiteVisitSequence != SiteVisitSequence.Current
                                   ? _Global.GetTreePlotClusters(SiteVisitSequence)[_plotCategory].First()
                                   : _Global.GetOrCreateTreePlotCluster(_plotCategory);
                }
                return _plotCluster;
            }
        }

        /// <summary>
        /// Read from _Global on every access rather than cached. It maps each category to a
        /// collection of clusters, and other members here expect one cluster per category.
        /// </summary>
        private IDictionary<PlotCategory, IdSelfTrackingCollection<PlotClusterVm>> PlotClusters
        {
            get { return _Global.GetTreePlotClusters(SiteVisitSequence); }
        }

        public override string View
        {
            get { return "Plot Cluster Vri"; }
        }

        #endregion

        #region Event Handlers

        private void BtnE_Click(object sender, EventArgs e)
        {
            OnPlotButtonClick(PlotCategory.AuxE);
        }

        /// <summary>
        /// The IPC button maps to category TD; the four other handlers map N, E, S and W to AuxN,
        /// AuxE, AuxS and AuxW.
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
        /// Copies exactly ten shared settings from the shown cluster onto dest. The values behind
        /// the other bound controls, such as grid, offset pin, status, partial reason, segment,
        /// slope and aspect, stay per plot. It is used both to seed a newly created category in
        /// OnPlotButtonClick and to mirror edits in OnPlotDetailChanged.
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
            // The checkbox state is copied rather than the model value, so the copy matches the
            // screen even before binding has pushed the change.
            dest.CanUseAuxiliaryPlotDeadOrFallen = _chkDeadFallenAuxPlot.Checked;
        }

        /// <summary>
        /// InitializeComponent runs first so that every control exists before the base
        /// initialization runs.
        /// </summary>
        protected override void Initialize()
        {
            InitializeComponent();

            base.Initialize();
        }

        /// <summary>
        /// The order matters: the boundary-split rule runs first, then the status combo is rebound
        /// to the shown plot, then the plot-type visibility is applied. It runs after
        /// SetInitialRecordPosition, so PlotCluster here is the plot finally chosen.
        /// </summary>
        private void InitializeControlStates()
        {
            // Called with null arguments just to apply the enabled state and clearing rules for
            // the plot loaded first.
            OnPartialPlotReasonSelectionChanged(null, null);
            SetDataPresenceCombo(PlotCluster.MeasurementType);
            SetPlotTypeControlStates();
        }

        /// <summary>
        /// Wired to the band combo's SelectedValueChanged. The flow is: band text to stored BAF,
        /// band text to BAF display in the other combo, radius-factor labels refreshed from the new
        /// BAF, then the shared settings are copied to the other plots.
        /// </summary>
        private void OnBandTextChanged(object sender, EventArgs e)
        {
            if (_ignoreComboBoxChange)
                return;

            PlotCluster.BasalAreaFactor = _basalAreaFactorValueLookup.BafFromBand(_cbBand.Text);
            // Setting the band combo's Text raises its SelectedValueChanged, so the flag stops
            // OnBandTextChanged from running and writing the BAF back from the round-tripped band
            // text. It also stops the two handlers from calling each other endlessly.
            _ignoreComboBoxChange = true;
            _cbBasalAreaFactor.Text = _basalAreaFactorValueLookup.BafDisplay(_cbBand.Text);
            _ignoreComboBoxChange = false;
            // SetPrfLabelValues reads the BAF just stored and also sets PlotRadiusFactor. It must
            // come before OnPlotDetailChanged so that the copied radius factor matches the new
            // BAF.
            SetPrfLabelValues();
            OnPlotDetailChanged(sender, e);
        }

        /// <summary>
        /// Mirror of OnBandTextChanged for the BAF combo: display text to stored BAF, then the
        /// matching band is shown, the labels are refreshed and the other plots are updated.
        /// </summary>
        private void OnBasalAreaFactorTextChanged(object sender, EventArgs e)
        {
            if (_ignoreComboBoxChange)
                return;

            PlotCluster.BasalAreaFactor = _basalAreaFactorValueLookup.BafFromDisplay(_cbBasalAreaFactor.Text);
            // Same guard as in OnBandTextChanged. Without it, setting the BAF combo's Text would
            // re-enter OnBasalAreaFactorTextChanged.
            _ignoreComboBoxChange = true;
            _cbBand.Text = _basalAreaFactorValueLookup.Band(_cbBasalAreaFactor.Text);
            _ignoreComboBoxChange = false;
            SetPrfLabelValues();
            OnPlotDetailChanged(sender, e);
        }

        /// <summary>
        /// Examples: a selected value of "NOC" gives false, a null or blank value gives false, and
        /// any other code gives true.
        /// </summary>
        private bool IsPlotCollected
        {
            // A plot counts as collected when the status in its box is filled in and is not "NOC". The box is read, as
            // its binding writes PlotCluster.MeasurementStatus only after OnCollectionStatusChanged has run.
            get { return (((string)_cbDataPresence.SelectedValue).IsNullOrWhiteSpace() == false && (string)_cbDataPresence.SelectedValue != "NOC"); }
        }

        /// <summary>
        /// Wired to the status combo's SelectedValueChanged and called directly at the end of
        /// OnPlotButtonClick. Unlike OnPartialPlotReasonSelectionChanged, it only changes Enabled
        /// states and does not clear the boundary split azimuth.
        /// </summary>
        private void OnCollectionStatusChanged(object sender, EventArgs e)
        {
            // Every field that describes a measured plot is enabled only when the form is writable
            // and the plot is collected.
            _tbGrid.Enabled = _cbPartialPlotReason.Enabled = _cbPlotSegment.Enabled = _tbPinAzim.Enabled = _tbPinDist.Enabled = _tbPlotSlope.Enabled = _tbPlotAspect.Enabled = !ReadOnly && IsPlotCollected;
            _tbBdrSplitAzim.Enabled = (!ReadOnly && IsBdrSplitAzimEnabled);
        }
        /// <summary>
        /// Ctrl+F1 to Ctrl+F5 select IPC, N, E, S and W in that order. Each returns true whether or
        /// not the switch happens.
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

        protected override bool OnEsc()
        {
            // Before leaving, every cluster in _Global.PlotClusters loses its placeholder mark,
            // then the view returns to the home form.
            _Global.PlotClusters.Values.SelectMany(pc => pc).ForEach(pc => pc.IsPlaceHolder = false);
            base.OnEsc();
            ViewManager.SwitchToView<FormHome>();

            return true;
        }

        /// <summary>
        /// PreOnLoad and PostOnLoad wrap the base load and setup. The reads of PlotCluster here
        /// fill its cache for the category picked in the constructor, until
        /// SetInitialRecordPosition switches plots and clears it.
        /// </summary>
        protected override void OnLoad(object sender, EventArgs e)
        {
            PreOnLoad();

            base.OnLoad(sender, e);

            // SetupComboBoxes runs before SetupEvents, so the initial combo values do not fire the
            // change handlers.
            SetupComboBoxes();
            // Highlights the button and sets the title for the category cached so far; the plot
            // switch at the end of load sets them again.
            SetPlotCategoryLabel(PlotCluster.Category);
            SetupComments();
            SetupPlotButtons();

            SetupEvents();

            PostOnLoad();

            // Choosing the starting plot runs after load is finished. Control states are applied
            // afterwards, so they reflect the plot that was selected.
            SetInitialRecordPosition(_InstanceId);
            InitializeControlStates();
        }

        protected override bool OnF10()
        {
            // Kept in a static field so it survives this form being recreated after the F10
            // action. It is read back in SetInitialRecordPosition when no instance id is given.
            f10category = PlotCluster.Category;
            return base.OnF10();
        }

        /// <summary>
        /// Also called with null arguments from InitializeControlStates, so it must not use sender
        /// or e.
        /// </summary>
        private void OnPartialPlotReasonSelectionChanged(object sender, EventArgs e)
        {
            _tbBdrSplitAzim.Enabled = (!ReadOnly && IsBdrSplitAzimEnabled);

            if (!IsBdrSplitAzimEnabled)
            {
                // The azimuth is cleared whenever the field is disabled, so a value entered
                // earlier is not kept with a reason that does not allow it.
                PlotCluster.AzimuthBoundarySplit = null;
            }
        }

        private void OnPlotButtonClick(PlotCategory plotCategory)
        {
            // For the current visit, a category that has no cluster yet is created on demand. Its
            // shared settings are seeded from the plot still on screen, because _plotCluster has
            // not been cleared yet at this point.
            if (SiteVisitSequence == SiteVisitSequence.Current)
            {
                // Presence is checked against _Global.PlotClusters, and the cluster is created and
                // seeded only when this category has no entry yet. Existing clusters keep their
                // own values here.
                if (!_Global.PlotClusters.Keys.Contains(plotCategory))
                {
                    var newPlotCluster = _Global.GetOrCreateTreePlotCluster(plotCategory);
                    CopyValues(newPlotCluster);
                }
            }
            else
            {
                // Earlier visits can only show categories that exist at establishment. A missing
                // category falls back to the first category in the establishment dictionary.
                var plotClusters = _Global.GetTreePlotClusters(SiteVisitSequence.Previous);
                if (!plotClusters.Keys.Contains(plotCategory))
                {
                    plotCategory = plotClusters.First()
                                               .Value.First()
                                               .Category;
                }
            }
            // The button for the plot now shown is disabled, so pressing it again does nothing.
            _btnE.Enabled = plotCategory != PlotCategory.AuxE;
            _btnS.Enabled = plotCategory != PlotCategory.AuxS;
            _btnN.Enabled = plotCategory != PlotCategory.AuxN;
            _btnW.Enabled = plotCategory != PlotCategory.AuxW;
            _btnIpc.Enabled = plotCategory != PlotCategory.TD;

            // The cache must be cleared and _plotCategory set before PlotCluster is read again.
            // Any read in between would re-cache the previously shown plot.
            _plotCluster = null;

            _plotCategory = plotCategory;

            // Steps that follow read PlotCluster, which now loads the cluster for the new
            // category. The comments, plot-number list and status combo are prepared before
            // SetupBinding rebinds the other controls.
            SetPlotCategoryLabel(PlotCluster.Category);
            SetupComments();
            // The label passed here comes from the category's Name(), while OnTbGridKeyDown passes
            // the metadata label for the same category.
            SetPlotNumbersValidateList(plotCategory.Name());
            SetDataPresenceCombo(PlotCluster.MeasurementType);

            SetupBinding();
            SetupFormControlsDisplay();
            // A plot the user has opened is no longer treated as a placeholder.
            PlotCluster.IsPlaceHolder = false;

            // Recomputes the Enabled states from the status combo, which now shows the newly bound
            // plot.
            OnCollectionStatusChanged(null, null);
        }

        /// <summary>
        /// Attached in SetupBinding to the radius, dead/fallen and aux spacing bindings. It acts
        /// only on DataSourceUpdate, meaning a value written from a control to the cluster, so
        /// loading values into controls does not start a copy.
        /// </summary>
        private void OnPlotDetailBindingComplete(object sender, BindingCompleteEventArgs e)
        {
            if (e.BindingCompleteContext == BindingCompleteContext.DataSourceUpdate)
            {
                OnPlotDetailChanged(sender, e);
            }
        }

        /// <summary>
        /// Example: with TD shown and AuxN and AuxE present, CopyValues runs twice, once for each
        /// of those clusters, and TD itself is left as it is. With only the shown category present,
        /// nothing is copied.
        /// </summary>
        private void OnPlotDetailChanged(object sender, EventArgs e)
        {
            // Shared settings are pushed from the shown plot to every other category. Single()
            // throws if any other category holds no cluster or more than one.
            if (PlotClusters.Any(kvp => kvp.Key != _plotCategory))
            {
                PlotClusters.Where(kvp => kvp.Key != _plotCategory)
                            .Select(kvp => kvp.Value.Single())
                            .ForEach(CopyValues);
            }
        }

        /// <summary>
        /// Example, from fixed radius with radius 15 to variable radius: IsVariableRadius becomes
        /// true, and radius and area become null. If no BAF was stored, both combos and the
        /// radius-factor labels are blanked. Going back to fixed clears the BAF and radius factor;
        /// the radius becomes 11.28 only if it is null at that point.
        /// </summary>
        private void OnPlotTypeClick(object sender, EventArgs e)
        {
            // Switching type clears the fields of the other type. Variable radius drops radius and
            // area. Fixed radius drops BAF and radius factor and defaults the radius only when
            // none is set.
            PlotCluster.IsVariableRadius = !PlotCluster.IsVariableRadius;

            if (PlotCluster.IsVariableRadius)
            {
                PlotCluster.PlotRadius = null;
                PlotCluster.PlotArea = null;

                // When a BAF is already stored, the combos and labels are left showing it.
                if (PlotCluster.BasalAreaFactor is null)
                {
                    // Blanking both combos here only happens when there is no BAF to show.
                    _cbBand.Text = _cbBasalAreaFactor.Text = null;
                    SetPrfLabelValues();
                }
            }
            else
            {
                // Both stored values are cleared before the combos are blanked, so the model no
                // longer carries a BAF for a fixed-radius plot.
                PlotCluster.BasalAreaFactor = PlotCluster.PlotRadiusFactor = null;
                _cbBasalAreaFactor.Text = _cbBand.Text = null;
                if (PlotCluster.PlotRadius is null)
                {
                    PlotCluster.PlotRadius = (float?)11.28;
                }
            }

            // The type switch changes shared fields, so the other plots are updated before the
            // controls are redrawn.
            OnPlotDetailChanged(this, EventArgs.Empty);
            SetPlotTypeControlStates();
        }

        /// <summary>
        /// Saves the clusters through _Global in one call. Its result is returned as whether the
        /// save succeeded.
        /// </summary>
        protected override bool OnSave()
        {
            bool canSave = _Global.SavePlotClusters();
            return canSave;
        }

        private void OnTbGridKeyDown(object sender, KeyEventArgs e)
        {
            // The grid dialog opens only for satellite plots; the grid box is hidden on IPC. It is
            // given the current grid text and the numbers already used.
            if (e.KeyCode == Keys.Enter && PlotCluster.Category != PlotCategory.TD)
            {
                // The dialog receives the current grid text as "defaultValue" and the shown plot's
                // number list as "plotNumberList". The grid text is changed only when the dialog
                // ends with OK.
                DlgSetGridNumber dlg = Show<DlgSetGridNumber>(_tbGrid.Text.IsParameter("defaultValue"),
                                                              PlotCluster.PlotNumbersList.IsParameter("plotNumberList"));
                if (dlg.DialogResult == DialogResult.OK)
                {
                    _tbGrid.Text = (string)dlg.Value;
                    // The used-number list is rebuilt after a new grid number is entered.
                    SetPlotNumbersValidateList(PlotClusterVmViewMetadata.MapTypeToLabel(PlotCluster.Category));
                }
            }
        }

        /// <summary>
        /// Validation is delegated to _Global for the plot clusters as a whole, not only the one
        /// shown.
        /// </summary>
        protected override bool OnValidate()
        {
            var canValidate = _Global.ValidatePlotClusters();
            return canValidate;
        }

        /// <summary>
        /// Called before each highlight, so only one plot button has the selected colour at a time.
        /// </summary>
        private void ResetPlotBtnBackColors()
        {
            _btnW.BackColor = _btnE.BackColor = _btnS.BackColor = _btnN.BackColor = _btnIpc.BackColor = Theme.NormalBackColor;
        }

        private void SetDataPresenceCombo(PlotMeasurementType plotMeasurementType)
        {
            // The combo is unbound before its data source is replaced, then bound again to the
            // shown plot.
            _cbDataPresence.UnBind();
            // An IPC-cluster measurement type leaves "NOC" out of the status choices. Other types
            // list every code.
            _cbDataPresence.DataSource = (plotMeasurementType == PlotMeasurementType.TM ? _LookupCache.Codes("MeasurementStatus").Where(code => code.Value != "NOC") : _LookupCache.Codes("MeasurementStatus")).ToList();
            // This binds a new BindingSource on PlotCluster, so it must run after _plotCluster and
            // _plotCategory point at the plot being shown.
            _cbDataPresence.Bind(new BindingSource { DataSource = PlotCluster });
        }

        private void SetDefaults()
        {
            // Aux plot spacing defaults to 50 when the text is zero, null, blank, not a number, or
            // outside Int16 range. Convert.ToInt16 returns 0 for null and throws for the other
            // cases, and the catch turns that into 0.
            int i = 0;
            try
            {
                i = Convert.ToInt16(_tbAuxPlotSpacing.Text);
            }
            catch
            {
                i = 0;
            }
            // Examples: "75" is kept; "0", "", "abc" and "40000" all end as i = 0, so the box is
            // set to "50". A negative value such as "-5" is kept.
            if (i == 0)
            {
                _tbAuxPlotSpacing.Text = "50";
            }if (string.IsNullOrEmpty(_cbPlotSegment.Text))
            {
                // An empty plot segment defaults to "FULL".
                _cbPlotSegment.Text = "FULL";
            }
        }

        /// <summary>
        /// Three cases. With an id that matches a cluster, that plot's button handler runs and the
        /// method returns. With an id that matches no cluster, the code falls through to the IPC
        /// click at the end. Without an id, a remembered F10 category is replayed, or site purpose
        /// S opens N; otherwise IPC is opened.
        /// </summary>
        private void SetInitialRecordPosition(Guid? id)
        {
            if (id.HasValue)
            {
                PlotClusterVm plot = PlotClusters.Values.SelectMany(pc => pc)
                                             .SingleOrDefault(p => p.Id == id);
                if (plot != null)
                {
                    switch (plot.Category)
                    {
                        case PlotCategory.AuxN:
                            // The handlers ignore their arguments, so null EventArgs are
                            // acceptable here.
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
                    return;
                }
            }
            else if (f10category.HasValue)
            {
                // The switch is deferred with BeginInvoke until the message loop runs. Meanwhile
                // the IPC click at the end of this method still runs, so IPC is shown first and
                // then replaced by the remembered plot.
                BeginInvoke(new Action(() =>
                            {
                                switch (f10category.Value)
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

                                    default:
                                        BtnIpc_Click(null, null);
                                        break;
                                }
                                // The remembered category is used once only.
                                f10category = null;
                            }));
            }
            else
            {
                // With no instance id and no remembered category, a Skelmax site opens on the N
                // plot instead of IPC.
                if (_DataGlobal.SitePurpose == SitePurpose.S)
                {
                    BtnN_Click(this, null);
                    return;
                }
            }
            BtnIpc_Click(this, null);
        }

        /// <summary>
        /// The cast throws if _Metadata is not PlotClusterVmViewMetadata. Some label and input
        /// pairs share one metadata entry: radius uses TbRadius, and status, aspect and slope each
        /// use theirs.
        /// </summary>
        protected override void SetMetadata()
        {
            base.SetMetadata();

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
        /// Example: AuxE resets all five buttons, highlights E and sets the title to AuxE's Name()
        /// followed by " Plot". TD and any category not listed fall to the default and highlight
        /// the IPC button.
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
            _lblPlot.Text = plotCategory.Name() + " Plot";
        }

        /// <summary>
        /// Example: clusters numbered 3, null, 0 and 7 give the list [3, 7]. Nulls are filtered
        /// before the ?? is reached, so the 0 fallback is never used.
        /// </summary>
        private void SetPlotNumbersValidateList(string label)
        {
            // The list holds the non-zero numbers of every cluster in this visit, including the
            // shown plot's own number.
            PlotCluster.PlotNumbersList =
                PlotClusters.Values.SelectMany(pc => pc)
                        .Where(b => b.Number != null && b.Number != 0)
                        .Select(a => a.Number ?? 0)
                        .ToList();
            PlotCluster.PlotCategoryLabel = label;
        }

        /// <summary>
        /// The BAF and radius pairs share screen positions, so exactly one set is visible for any
        /// plot-type value. The button text names the current type.
        /// </summary>
        private void SetPlotTypeControlStates()
        {
            // BAF, band and radius factor controls show only for variable radius; the radius box
            // shows only for fixed radius.
            _lblPrff.Visible = _lblPrfc.Visible = _lblPrfc2.Visible = _lblPrff2.Visible = _lblBaf.Visible = _lblBands.Visible = _cbBand.Visible = _cbBasalAreaFactor.Visible = PlotCluster.IsVariableRadius;
            _lblRadius.Visible = _tbRadius.Visible = !PlotCluster.IsVariableRadius;
            _btnPlotType.Text = PlotCluster.IsVariableRadius ? "Variable Radius" : "Fixed Radius";
        }

        /// <summary>
        /// The else branch blanks only the labels; PlotRadiusFactor keeps whatever value it had.
        /// </summary>
        private void SetPrfLabelValues()
        {
            if (PlotCluster.BasalAreaFactor.HasValue)
            {
                _lblPrfc.Text = _basalAreaFactorValueLookup.PlotRadiusFactorToCenter(PlotCluster.BasalAreaFactor.Value);
                
                // PlotRadiusFactor is parsed back from the label text, so the stored value is
                // exactly what the user sees. float.Parse throws if the lookup returns text that
                // is not a number.
                PlotCluster.PlotRadiusFactor = float.Parse(_lblPrfc.Text);
                _lblPrff.Text = _basalAreaFactorValueLookup.PlotRadiusFactorToFace(PlotCluster.BasalAreaFactor.Value);
            }
            else
            {
                _lblPrff.Text = _lblPrfc.Text = null;
            }
        }

        /// <summary>
        /// Every bound control, including the status combo, points at the cluster current at the
        /// time of the call. The three BindingComplete handlers are attached to DataBindings[0] of
        /// their controls on every call.
        /// </summary>
        private void SetupBinding()
        {
            // A new BindingSource is made on each plot switch, so every control points at the
            // cluster now shown.
            var bsPlotCluster = new BindingSource {DataSource = PlotCluster};
            _chkDeadFallenAuxPlot.Bind(bsPlotCluster);
            _tbRadius.Bind(bsPlotCluster);
            _tbAuxPlotSpacing.Bind(bsPlotCluster);
            _tbGrid.Bind(bsPlotCluster);
            _tbBdrSplitAzim.Bind(bsPlotCluster);
            _tbPinAzim.Bind(bsPlotCluster);
            _tbPinDist.Bind(bsPlotCluster);
            _cbDataPresence.Bind(bsPlotCluster);
            _cbPartialPlotReason.Bind(bsPlotCluster);
            _cbPlotSegment.Bind(bsPlotCluster);
            _tbPlotAspect.Bind(bsPlotCluster);
            _tbPlotSlope.Bind(bsPlotCluster);
            

            // The checkbox is set from the model explicitly after binding.
            _chkDeadFallenAuxPlot.Checked = PlotCluster.CanUseAuxiliaryPlotDeadOrFallen;

            // Defaults are written through the bound controls, so they land on the shown cluster.
            SetDefaults();

            // Only radius, the dead/fallen checkbox and aux spacing propagate to other plots
            // through binding. OnPlotDetailBindingComplete acts only on control-to-source updates.
            _tbRadius.DataBindings[0].BindingComplete += OnPlotDetailBindingComplete;
            _chkDeadFallenAuxPlot.DataBindings[0].BindingComplete += OnPlotDetailBindingComplete;
            _tbAuxPlotSpacing.DataBindings[0].BindingComplete += OnPlotDetailBindingComplete;
        }

        /// <summary>
        /// Runs once in OnLoad for the plot cached from the constructor's category. Later plot
        /// switches do not refill these combos from the new plot's BAF.
        /// </summary>
        private void SetupComboBoxes()
        {
            // Data sources are set before Text, so the initial BAF and band texts can match list
            // entries.
            _cbBasalAreaFactor.DataSource = _basalAreaFactorValueLookup.BafDisplays;
            _cbBand.DataSource = _basalAreaFactorValueLookup.Bands;
            // Both combos are filled from the loaded BAF. The text changed handlers are not wired
            // until SetupEvents, so this does not write back.
            _cbBand.Text = _basalAreaFactorValueLookup.BandFromBaf(PlotCluster.BasalAreaFactor);
            _cbBasalAreaFactor.Text = _basalAreaFactorValueLookup.DisplayFromBaf(PlotCluster.BasalAreaFactor);
        }

        /// <summary>
        /// Reads _plotCategory, so it must run after OnPlotButtonClick has set it. Single() throws
        /// if the matching establishment category holds more than one cluster.
        /// </summary>
        private void SetupComments()
        {
            ICommented establishmentPlotCluster = null;
            // For a later visit, the comments also carry the matching establishment cluster when
            // that category existed then.
            if (!_Global.IsCurrentSiteVisitEstablishment)
            {
                var establishmentPlotClusters = _Global.GetTreePlotClusters(SiteVisitSequence.Previous);
                if (establishmentPlotClusters.Keys.Contains(_plotCategory))
                {
                    establishmentPlotCluster = establishmentPlotClusters[_plotCategory].Single();
                }
            }
            CommentSource plotComments = new CommentSource(_COMMENTS_LABEL,
                                                           _COMMENTS_LABEL,
                                                           PlotCluster,
                                                           establishmentPlotCluster,
                                                           string.Empty, 0,
                                                           SiteVisitSequence);
            // Only one comment source is kept, and it is the plot now shown.
            CommentSources.Clear();
            CommentSources.Add(plotComments);
        }

        /// <summary>
        /// The IPC button is never hidden here. On the establishment visit all four satellite
        /// buttons keep their designer visibility.
        /// </summary>
        private void SetupPlotButtons()
        {
            // For later visits, satellite buttons are hidden for categories absent at
            // establishment, unless the current visit is being edited.
            if (!_Global.IsCurrentSiteVisitEstablishment)
            {
                var current = SiteVisitSequence == SiteVisitSequence.Current;
                var plotClusters = _Global.GetTreePlotClusters(SiteVisitSequence.Previous);
                _btnN.Visible = current || plotClusters.Keys.Contains(PlotCategory.AuxN);
                _btnE.Visible = current || plotClusters.Keys.Contains(PlotCategory.AuxE);
                _btnS.Visible = current || plotClusters.Keys.Contains(PlotCategory.AuxS);
                _btnW.Visible = current || plotClusters.Keys.Contains(PlotCategory.AuxW);
            }
        }

        /// <summary>
        /// Called once from OnLoad, after SetupComboBoxes and the initial control setup, so each
        /// handler is subscribed a single time. The BAF and band handlers are attached to
        /// SelectedValueChanged, not to TextChanged.
        /// </summary>
        private void SetupEvents()
        {
            _btnIpc.Click += BtnIpc_Click;
            _btnN.Click += BtnN_Click;
            _btnE.Click += BtnE_Click;
            _btnS.Click += BtnS_Click;
            _btnW.Click += BtnW_Click;
            _chkDeadFallenAuxPlot.CheckStateChanged += OnPlotDetailChanged;
            _cbBasalAreaFactor.SelectedValueChanged += OnBasalAreaFactorTextChanged;
            _cbBand.SelectedValueChanged += OnBandTextChanged;
            _cbDataPresence.SelectedValueChanged += OnCollectionStatusChanged;
            _cbPartialPlotReason.SelectedValueChanged += OnPartialPlotReasonSelectionChanged;
            _btnPlotType.Click += OnPlotTypeClick;
            _tbGrid.KeyDown += OnTbGridKeyDown;
        }

        /// <summary>
        /// Grid number fields are hidden for the IPC plot (TD) and shown for every satellite plot.
        /// </summary>
        private void SetupFormControlsDisplay()
        {
            _lblGrid.Visible = _tbGrid.Visible = PlotCluster.Category != PlotCategory.TD;
            // Radius factor labels are refreshed for the newly bound plot.
            SetPrfLabelValues();
        }

        /// <summary>
        /// Only results the base form left unhandled are processed here, and every case listed
        /// marks the result handled. The N command goes through _btnN.PerformClick, while the other
        /// commands call their handlers directly.
        /// </summary>
        protected override CommandAction ShowCommandForm(out bool handled, CommandFormStatus status)
        {
            var result = base.ShowCommandForm(out handled, status);

            if (!handled)
            {
                switch (result)
                {
                    // ESC from the command form goes to site navigation, while the Esc key goes to
                    // the home form.
                    case CommandAction.ESC:
                        // Here the view switch comes before base.OnEsc, and placeholder marks are
                        // not cleared as they are in OnEsc.
                        ViewManager.SwitchToView<FormSiteNavigation>();
                        base.OnEsc();
                        handled = true;
                        break;

                    // The IPC command acts only when the IPC button is enabled, that is, when IPC
                    // is not already shown. Satellite commands act when their button is visible.
                    case CommandAction.EDIT_IPC_PLOT:
                        if (_btnIpc.Enabled)
                        {
                            BtnIpc_Click(this, null);
                        }
                        // The command counts as handled even when no plot switch happens.
                        handled = true;

                        break;

                    case CommandAction.EDIT_N_PLOT:
                        if (_btnN.Visible)
                        {
                            _btnN.PerformClick();
                        }

                        handled = true;
                        break;

                    case CommandAction.EDIT_E_PLOT:
                        if (_btnE.Visible)
                        {
                            BtnE_Click(this, null);
                        }
                        handled = true;
                        break;

                    case CommandAction.EDIT_S_PLOT:
                        if (_btnS.Visible)
                        {
                            BtnS_Click(this, null);
                        }
                        handled = true;

                        break;

                    case CommandAction.EDIT_W_PLOT:
                        if (_btnW.Visible)
                        {
                            BtnW_Click(this, null);
                        }
                        handled = true;
                        break;
                }
            }

            return result;
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// The components container is disposed before the base form disposes the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed 640x480 layout. Each "Not Collected" label has the same position and
        /// size as its plot button and is added to Controls after it. Because controls added
        /// earlier sit higher in the z-order, each label stays covered until its button is hidden.
        /// _btnType starts hidden and disabled. The radius label and box share space with the BAF
        /// controls, and SetPlotTypeControlStates chooses which set is visible.
        /// </summary>
        private void InitializeComponent()
        {
            _btnType = new MetadataButton();
            _lblPlot = new MetadataLabel();
            panel1 = new Panel();
            _btnW = new MetadataButton();
            _btnS = new MetadataButton();
            _btnE = new MetadataButton();
            _btnN = new MetadataButton();
            _btnIpc = new MetadataButton();
            _tbPinDist = new MetadataTextBox();
            _tbGrid = new MetadataTextBox();
            _tbPinAzim = new MetadataTextBox();
            _tbBdrSplitAzim = new MetadataTextBox();
            _cbPartialPlotReason = new CodeComboBox();
            _cbPlotSegment = new CodeComboBox();
            _lblAux = new MetadataLabel();
            _lblOffsetPin = new MetadataLabel();
            _lblDist = new MetadataLabel();
            _lblAzim = new MetadataLabel();
            _lblBdrSplitAzim = new MetadataLabel();
            _lblType = new MetadataLabel();
            _lblSize = new MetadataLabel();
            _lblGrid = new MetadataLabel();
            _cbBand = new MetadataComboBox();
            _cbBasalAreaFactor = new MetadataComboBox();
            _lblPlotType = new MetadataLabel();
            _lblBands = new MetadataLabel();
            _btnPlotType = new MetadataButton();
            _lblBaf = new MetadataLabel();
            _lblRadius = new MetadataLabel();
            _lblPrfc2 = new MetadataLabel();
            _lblPrfc = new MetadataLabel();
            _lblPrff2 = new MetadataLabel();
            _lblPrff = new MetadataLabel();
            _tbRadius = new MetadataTextBox();
            _chkDeadFallenAuxPlot = new MetadataCheckBox();
            _tbAuxPlotSpacing = new MetadataTextBox();
            _lblTooltip = new ToolTipLabel();
            _cbDataPresence = new CodeComboBox();
            _lblDataPresence = new MetadataLabel();
            _tbPlotAspect = new MetadataTextBox();
            _tbPlotSlope = new MetadataTextBox();
            _lblPlotAspect = new MetadataLabel();
            _lblPlotSlope = new MetadataLabel();
            _lblNNoData = new MetadataLabel();
            _lblENoData = new MetadataLabel();
            _lblSNoData = new MetadataLabel();
            _lblWNoData = new MetadataLabel();
            SuspendLayout();
            // 
            // _btnType
            // 
            _btnType.AllowFocus = true;
            _btnType.Enabled = false;
            _btnType.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            _btnType.Location = new Point(590, 41);
            _btnType.Name = "_btnType";
            _btnType.Size = new Size(47, 40);
            _btnType.TabIndex = 4;
            _btnType.Text = "cmi";
            _btnType.Visible = false;
            // 
            // _lblPlot
            // 
            _lblPlot.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            _lblPlot.Location = new Point(28, 207);
            _lblPlot.Name = "_lblPlot";
            _lblPlot.Size = new Size(139, 28);
            _lblPlot.Text = "IPC Plot";
            _lblPlot.TextAlign = ContentAlignment.TopCenter;
            // 
            // panel1
            // 
            panel1.BackColor = Color.Black;
            panel1.Location = new Point(10, 224);
            panel1.Name = "panel1";
            panel1.Size = new Size(625, 2);
            // 
            // _btnW
            // 
            _btnW.AllowFocus = true;
            _btnW.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            _btnW.Location = new Point(517, 395);
            _btnW.Name = "_btnW";
            _btnW.Size = new Size(115, 79);
            _btnW.TabIndex = 19;
            _btnW.Text = "W Plot";
            // 
            // _lblWNoData
            // 
            _lblWNoData.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            _lblWNoData.Location = new Point(517, 395);
            _lblWNoData.Name = "_lblWNoData";
            _lblWNoData.Size = new Size(115, 79);
            _lblWNoData.TextAlign = ContentAlignment.TopCenter;
            _lblWNoData.Text = "W Not Collected";
            // 
            // _btnS
            // 
            _btnS.AllowFocus = true;
            _btnS.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            _btnS.Location = new Point(389, 395);
            _btnS.Name = "_btnS";
            _btnS.Size = new Size(115, 79);
            _btnS.TabIndex = 18;
            _btnS.Text = "S Plot";
            // 
            // _lblSNoData
            // 
            _lblSNoData.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            _lblSNoData.Location = new Point(389, 395);
            _lblSNoData.Name = "_lblWSoData";
            _lblSNoData.Size = new Size(115, 79);
            _lblSNoData.TextAlign = ContentAlignment.TopCenter;
            _lblSNoData.Text = "S Not Collected";
            // 
            // _btnE
            // 
            _btnE.AllowFocus = true;
            _btnE.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            _btnE.Location = new Point(261, 395);
            _btnE.Name = "_btnE";
            _btnE.Size = new Size(115, 79);
            _btnE.TabIndex = 17;
            _btnE.Text = "E Plot\r\n";
            // 
            // _lblENoData
            // 
            _lblENoData.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            _lblENoData.Location = new Point(261, 395);
            _lblENoData.Name = "_lblENoData";
            _lblENoData.Size = new Size(115, 79);
            _lblENoData.TextAlign = ContentAlignment.TopCenter;
            _lblENoData.Text = "E Not Collected";
            // 
            // _btnN
            // 
            _btnN.AllowFocus = true;
            _btnN.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            _btnN.Location = new Point(133, 395);
            _btnN.Name = "_btnN";
            _btnN.Size = new Size(115, 79);
            _btnN.TabIndex = 16;
            _btnN.Text = "N Plot\r\n";
            // 
            // _lblNNoData
            // 
            _lblNNoData.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            _lblNNoData.Location = new Point(133, 395);
            _lblNNoData.Name = "_lblNNoData";
            _lblNNoData.Size = new Size(115, 79);
            _lblNNoData.TextAlign = ContentAlignment.TopCenter;
            _lblNNoData.Text = "N Not Collected";
            // 
            // _btnIpc
            // 
            _btnIpc.AllowFocus = true;
            _btnIpc.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            _btnIpc.Location = new Point(5, 395);
            _btnIpc.Name = "_btnIpc";
            _btnIpc.Size = new Size(115, 79);
            _btnIpc.TabIndex = 15;
            _btnIpc.Text = "IPC Plot\r\n";
            // 
            // _tbPinDist
            // 
            _tbPinDist.AllowFocus = true;
            _tbPinDist.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            _tbPinDist.Location = new Point(549, 349);
            _tbPinDist.Name = "_tbPinDist";
            _tbPinDist.Size = new Size(83, 38);
            _tbPinDist.TabIndex = 14;
            // 
            // _tbGrid
            // 
            _tbGrid.AllowFocus = true;
            _tbGrid.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            _tbGrid.Location = new Point(15, 347);
            _tbGrid.Name = "_tbGrid";
            _tbGrid.Size = new Size(57, 38);
            _tbGrid.TabIndex = 9;
            // 
            // _tbPinAzim
            // 
            _tbPinAzim.AllowFocus = true;
            _tbPinAzim.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            _tbPinAzim.Location = new Point(468, 349);
            _tbPinAzim.Name = "_tbPinAzim";
            _tbPinAzim.Size = new Size(57, 38);
            _tbPinAzim.TabIndex = 13;
            // 
            // _tbBdrSplitAzim
            // 
            _tbBdrSplitAzim.AllowFocus = true;
            _tbBdrSplitAzim.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            _tbBdrSplitAzim.Location = new Point(390, 349);
            _tbBdrSplitAzim.Name = "_tbBdrSplitAzim";
            _tbBdrSplitAzim.Size = new Size(57, 38);
            _tbBdrSplitAzim.TabIndex = 12;
            // 
            // _cbPartialPlotReason
            // 
            _cbPartialPlotReason.AllowFocus = true;
            _cbPartialPlotReason.Codes = null;
            _cbPartialPlotReason.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            _cbPartialPlotReason.HotKeyMap = null;
            _cbPartialPlotReason.IsBound = false;
            _cbPartialPlotReason.Location = new Point(223, 347);
            _cbPartialPlotReason.LookupCodes = null;
            _cbPartialPlotReason.Name = "_cbPartialPlotReason";
            _cbPartialPlotReason.Size = new Size(149, 38);
            _cbPartialPlotReason.TabIndex = 11;
            _cbPartialPlotReason.UseCodeDescriptionForDisplay = false;
            // 
            // _cbPlotSegment
            // 
            _cbPlotSegment.AllowFocus = true;
            _cbPlotSegment.Codes = null;
            _cbPlotSegment.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            _cbPlotSegment.HotKeyMap = null;
            _cbPlotSegment.IsBound = false;
            _cbPlotSegment.Location = new Point(78, 347);
            _cbPlotSegment.LookupCodes = null;
            _cbPlotSegment.Name = "_cbPlotSegment";
            _cbPlotSegment.Size = new Size(135, 38);
            _cbPlotSegment.TabIndex = 10;
            _cbPlotSegment.UseCodeDescriptionForDisplay = false;
            // 
            // _lblAux
            // 
            _lblAux.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            _lblAux.Location = new Point(28, 174);
            _lblAux.Name = "_lblAux";
            _lblAux.Size = new Size(220, 28);
            _lblAux.Text = "Aux Plot Spacing:";
            // 
            // _lblOffsetPin
            // 
            _lblOffsetPin.Font = new Font("Tahoma", 8F, FontStyle.Bold | FontStyle.Underline);
            _lblOffsetPin.Location = new Point(483, 289);
            _lblOffsetPin.Name = "_lblOffsetPin";
            _lblOffsetPin.Size = new Size(142, 28);
            _lblOffsetPin.Text = "Offset Pin";
            _lblOffsetPin.TextAlign = ContentAlignment.TopCenter;
            // 
            // _lblDist
            // 
            _lblDist.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            _lblDist.Location = new Point(545, 320);
            _lblDist.Name = "_lblDist";
            _lblDist.Size = new Size(60, 28);
            _lblDist.Text = "Dist.";
            // 
            // _lblAzim
            // 
            _lblAzim.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            _lblAzim.Location = new Point(468, 321);
            _lblAzim.Name = "_lblAzim";
            _lblAzim.Size = new Size(65, 28);
            _lblAzim.Text = "Azim.";
            // 
            // _lblBdrSplitAzim
            // 
            _lblBdrSplitAzim.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            _lblBdrSplitAzim.Location = new Point(362, 289);
            _lblBdrSplitAzim.Name = "_lblBdrSplitAzim";
            _lblBdrSplitAzim.Size = new Size(115, 52);
            _lblBdrSplitAzim.Text = "Bdr/Split Azim.";
            _lblBdrSplitAzim.TextAlign = ContentAlignment.TopCenter;
            // 
            // _lblType
            // 
            _lblType.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            _lblType.Location = new Point(219, 311);
            _lblType.Name = "_lblType";
            _lblType.Size = new Size(145, 28);
            _lblType.Text = "Plot Type";
            // 
            // _lblSize
            // 
            _lblSize.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            _lblSize.Location = new Point(79, 311);
            _lblSize.Name = "_lblSize";
            _lblSize.Size = new Size(68, 28);
            _lblSize.Text = "Plot Size";
            // 
            // _lblGrid
            // 
            _lblGrid.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            _lblGrid.Location = new Point(11, 308);
            _lblGrid.Name = "_lblGrid";
            _lblGrid.Size = new Size(62, 28);
            _lblGrid.Text = "Grid";
            // 
            // _cbBand
            // 
            _cbBand.AllowFocus = true;
            _cbBand.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            _cbBand.IsBound = false;
            _cbBand.Location = new Point(498, 84);
            _cbBand.Name = "_cbBand";
            _cbBand.Size = new Size(110, 38);
            _cbBand.TabIndex = 2;
            // 
            // _cbBasalAreaFactor
            // 
            _cbBasalAreaFactor.AllowFocus = true;
            _cbBasalAreaFactor.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            _cbBasalAreaFactor.IsBound = false;
            _cbBasalAreaFactor.Location = new Point(211, 84);
            _cbBasalAreaFactor.Name = "_cbBasalAreaFactor";
            _cbBasalAreaFactor.Size = new Size(95, 38);
            _cbBasalAreaFactor.TabIndex = 1;
            // 
            // _lblPlotType
            // 
            _lblPlotType.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            _lblPlotType.Location = new Point(25, 53);
            _lblPlotType.Name = "_lblPlotType";
            _lblPlotType.Size = new Size(132, 28);
            _lblPlotType.Text = "Plot TrackingType";
            // 
            // _lblBands
            // 
            _lblBands.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            _lblBands.Location = new Point(495, 53);
            _lblBands.Name = "_lblBands";
            _lblBands.Size = new Size(81, 28);
            _lblBands.Text = "Bands";
            // 
            // _btnPlotType
            // 
            _btnPlotType.AllowFocus = true;
            _btnPlotType.Location = new Point(5, 83);
            _btnPlotType.Name = "_btnPlotType";
            _btnPlotType.Size = new Size(196, 44);
            _btnPlotType.TabIndex = 0;
            _btnPlotType.Text = "Variable Radius";
            // 
            // _lblBaf
            // 
            _lblBaf.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            _lblBaf.Location = new Point(209, 53);
            _lblBaf.Name = "_lblBaf";
            _lblBaf.Size = new Size(89, 28);
            _lblBaf.Text = "BAF";
            // 
            // _lblRadius
            // 
            _lblRadius.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            _lblRadius.Location = new Point(209, 53);
            _lblRadius.Name = "_lblRadius";
            _lblRadius.Size = new Size(140, 28);
            _lblRadius.Text = "Plot Radius";
            _lblRadius.Visible = false;
            // 
            // _lblPrfc2
            // 
            _lblPrfc2.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            _lblPrfc2.Location = new Point(325, 53);
            _lblPrfc2.Name = "_lblPrfc2";
            _lblPrfc2.Size = new Size(65, 28);
            _lblPrfc2.Text = "PRFc";
            // 
            // _lblPrfc
            // 
            _lblPrfc.Font = new Font("Tahoma", 9.75F, FontStyle.Regular);
            _lblPrfc.Location = new Point(320, 84);
            _lblPrfc.Name = "_lblPrfc";
            _lblPrfc.Size = new Size(75, 28);
            _lblPrfc.Text = "0.0000";
            // 
            // _lblPrff2
            // 
            _lblPrff2.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            _lblPrff2.Location = new Point(417, 53);
            _lblPrff2.Name = "_lblPrff2";
            _lblPrff2.Size = new Size(65, 28);
            _lblPrff2.Text = "PRFf";
            // 
            // _lblPrff
            // 
            _lblPrff.Font = new Font("Tahoma", 9.75F, FontStyle.Regular);
            _lblPrff.Location = new Point(410, 84);
            _lblPrff.Name = "_lblPrff";
            _lblPrff.Size = new Size(75, 28);
            _lblPrff.Text = "0.0000";
            // 
            // _tbRadius
            // 
            _tbRadius.AllowFocus = true;
            _tbRadius.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            _tbRadius.Location = new Point(206, 84);
            _tbRadius.Name = "_tbRadius";
            _tbRadius.Size = new Size(63, 38);
            _tbRadius.TabIndex = 1;
            // 
            // _chkDeadFallenAuxPlot
            // 
            _chkDeadFallenAuxPlot.AllowFocus = true;
            _chkDeadFallenAuxPlot.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            _chkDeadFallenAuxPlot.Location = new Point(23, 131);
            _chkDeadFallenAuxPlot.Name = "_chkDeadFallenAuxPlot";
            _chkDeadFallenAuxPlot.Size = new Size(380, 40);
            _chkDeadFallenAuxPlot.TabIndex = 3;
            _chkDeadFallenAuxPlot.Text = "Use dead/fallen in aux plots";
            // 
            // _tbAuxPlotSpacing
            // 
            _tbAuxPlotSpacing.AllowFocus = true;
            _tbAuxPlotSpacing.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            _tbAuxPlotSpacing.Location = new Point(243, 171);
            _tbAuxPlotSpacing.Name = "_tbAuxPlotSpacing";
            _tbAuxPlotSpacing.Size = new Size(63, 38);
            _tbAuxPlotSpacing.TabIndex = 4;
            // 
            // _lblTooltip
            // 
            _lblTooltip.BackColor = Color.Black;
            _lblTooltip.Dock = DockStyle.Top;
            _lblTooltip.Font = new Font("Tahoma", 10F, FontStyle.Regular);
            _lblTooltip.ForeColor = Color.White;
            _lblTooltip.Location = new Point(0, 0);
            _lblTooltip.Name = "_lblTooltip";
            _lblTooltip.Size = new Size(640, 34);
            _lblTooltip.TextAlign = ContentAlignment.TopCenter;
            // 
            // _cbDataPresence
            // 
            _cbDataPresence.Location = new Point(421, 242);
            _cbDataPresence.Name = "_cbDataPresence";
            _cbDataPresence.Size = new Size(190, 41);
            _cbDataPresence.TabIndex = 8;
            // 
            // _lblDataPresence
            // 
            _lblDataPresence.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            _lblDataPresence.Location = new Point(316, 242);
            _lblDataPresence.Name = "_lblDataPresence";
            _lblDataPresence.Size = new Size(100, 28);
            _lblDataPresence.Text = "Status";
            // 
            // _tbPlotAspect
            // 
            _tbPlotAspect.AllowFocus = true;
            _tbPlotAspect.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            _tbPlotAspect.Location = new Point(204, 267);
            _tbPlotAspect.Name = "_tbPlotAspect";
            _tbPlotAspect.Size = new Size(65, 38);
            _tbPlotAspect.TabIndex = 7;
            // 
            // _tbPlotSlope
            // 
            _tbPlotSlope.AllowFocus = true;
            _tbPlotSlope.Font = new Font("Tahoma", 8F, FontStyle.Regular);
            _tbPlotSlope.Location = new Point(68, 267);
            _tbPlotSlope.Name = "_tbPlotSlope";
            _tbPlotSlope.Size = new Size(65, 38);
            _tbPlotSlope.TabIndex = 6;
            // 
            // _lblPlotAspect
            // 
            _lblPlotAspect.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            _lblPlotAspect.Location = new Point(198, 237);
            _lblPlotAspect.Name = "_lblPlotAspect";
            _lblPlotAspect.Size = new Size(83, 28);
            _lblPlotAspect.Text = "Aspect";
            // 
            // _lblPlotSlope
            // 
            _lblPlotSlope.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            _lblPlotSlope.Location = new Point(54, 239);
            _lblPlotSlope.Name = "_lblPlotSlope";
            _lblPlotSlope.Size = new Size(102, 28);
            _lblPlotSlope.Text = "Slope %";
            // 
            // FormPlotClusterVri
            // 
            AutoScaleDimensions = new SizeF(192F, 192F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.White;
            ClientSize = new Size(640, 480);
            Controls.Add(_tbPlotAspect);
            Controls.Add(_tbPlotSlope);
            Controls.Add(_lblPlotAspect);
            Controls.Add(_lblPlotSlope);
            Controls.Add(_lblDataPresence);
            Controls.Add(_cbDataPresence);
            Controls.Add(_lblTooltip);
            Controls.Add(_tbAuxPlotSpacing);
            Controls.Add(_chkDeadFallenAuxPlot);
            Controls.Add(_tbRadius);
            Controls.Add(_lblPrff);
            Controls.Add(_lblPrff2);
            Controls.Add(_lblPrfc);
            Controls.Add(_lblPrfc2);
            Controls.Add(_btnType);
            Controls.Add(_lblPlot);
            Controls.Add(panel1);
            Controls.Add(_btnW);
            Controls.Add(_btnS);
            Controls.Add(_btnE);
            Controls.Add(_btnN);
            Controls.Add(_btnIpc);
            Controls.Add(_lblNNoData);
            Controls.Add(_lblENoData);
            Controls.Add(_lblSNoData);
            Controls.Add(_lblWNoData);
            Controls.Add(_tbPinDist);
            Controls.Add(_tbGrid);
            Controls.Add(_tbPinAzim);
            Controls.Add(_tbBdrSplitAzim);
            Controls.Add(_cbPartialPlotReason);
            Controls.Add(_cbPlotSegment);
            Controls.Add(_lblAux);
            Controls.Add(_lblOffsetPin);
            Controls.Add(_lblDist);
            Controls.Add(_lblAzim);
            Controls.Add(_lblBdrSplitAzim);
            Controls.Add(_lblType);
            Controls.Add(_lblSize);
            Controls.Add(_lblGrid);
            Controls.Add(_cbBand);
            Controls.Add(_cbBasalAreaFactor);
            Controls.Add(_lblPlotType);
            Controls.Add(_lblBands);
            Controls.Add(_btnPlotType);
            Controls.Add(_lblBaf);
            Controls.Add(_lblRadius);
            Location = new Point(0, 52);
            Name = "FormPlotClusterVri";
            ResumeLayout(false);
        }

        #endregion
    }
}
