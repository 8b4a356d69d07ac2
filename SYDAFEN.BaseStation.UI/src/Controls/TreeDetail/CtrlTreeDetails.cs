/*
 * Edits one tree measurement inside a plot measurement, showing the tree held in
 * `_Global.TreeDetail` through `CurrentTree`. The constructors resolve that tree and the visit
 * sequence it belongs to. `OnLoad` then wires metadata, handlers and the three child grids (log
 * assessments, damages, loss indicators) before `BindSource` binds every field to the tree.
 * Function keys and the command form handle the navigation: F8/F9 step between trees of the same
 * visit, F3 and add commands insert trees, F10 flips between current and previous visit, and
 * delete removes a tree. Most of these end in `Reload` or a view switch, which rebinds to the
 * newly selected tree. The anomaly code button decides, in
 * `OnMeasurementMissingReasonTextChanged`, which controls stay enabled.
 */
namespace SYDAFEN.BaseStation.UI.Controls.TreeDetail
{
    using SYDAFEN.BaseStation.Grid;
    using SYDAFEN.BaseStation.UI.Controls.Core;
    using SYDAFEN.BaseStation.UI.Dialogs.Tool;
    using SYDAFEN.Common.Domain.Core;
    using SYDAFEN.Common.Domain.Data;
    using SYDAFEN.Common.Domain.Enum;
    using SYDAFEN.Common.Domain.LookUp;
    using SYDAFEN.Common.Domain.Metadata.Core;
    using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
    using SYDAFEN.Common.Processor.Core;
    using SYDAFEN.Common.Processor.Data;
    using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
    using SYDAFEN.Common.Processor.Validation.Core;
    using SYDAFEN.Common.Processor.View.Core;
    using SYDAFEN.Common.Processor.View.Metadata.Core;
    using SYDAFEN.Common.Processor.View.Metadata.View.TreeDetail;
    using SYDAFEN.Common.UI.Buttons;
    using SYDAFEN.Common.UI.Controller.Core;
    using SYDAFEN.Common.UI.Dialogs.Core;
    using SYDAFEN.Common.UI.Dialogs.Tool;
    using SYDAFEN.Common.UI.EventAggregator.ToolTip;
    using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
    using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
    using SYDAFEN.Common.UI.Forms.Command;
    using SYDAFEN.Common.UI.Forms.Comments;
    using SYDAFEN.Common.UI.Grid.Core;
    using SYDAFEN.Common.UI.Labels;
    using SYDAFEN.Common.UI.Textboxes;
    using SYDAFEN.Common.UI.Undo;
    using SYDAFEN.Common.Utility;
    using SYDAFEN.Common.Utility.DependencyInjection;
    using SYDAFEN.Common.Utility.Extensions;
    using SYDAFEN.Common.Utility.Lookup;
    using SYDAFEN.Common.Utility.Strings;
    using SYDAFEN.Common.Utility.Tracking;
    using SYDAFEN.Common.ViewModel.Model.Site;
    using SYDAFEN.Common.ViewModel.Model.Utility;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Linq;
    using System.Windows.Forms;

    public partial class CtrlTreeDetails : CommandedControl
    {
        private const string _COMMENT_CURRENT_LABEL = "Tree Detail";
        /// <summary>
        /// Button and caption labels for the plot measurement comment source, which `SetupComments`
        /// adds first.
        /// </summary>
        private const string _COMMENT_F4_BUTTON_LABEL = "Plot Meas.";
        private const string _COMMENT_F5_BUTTON_LABEL = "Tree Detail";
        private const string _COMMENT_PARENT_LABEL = "Plot Measurement";

        #region Declarations

        /// <summary>
        /// Cache behind the `PlotMeasurement` property; it is filled on first access and reused on
        /// every later access.
        /// </summary>
        private PlotMeasurement _plotMeasurement;
        /// <summary>
        /// Cache behind the `PlotCluster` property; a null lookup result is not cached, so it is
        /// looked up again next time.
        /// </summary>
        private PlotClusterVm _plotCluster;
        /// <summary>
        /// Used by `OnNumberValidating` to find and roll back pending edits of the tree number box.
        /// </summary>
        private readonly IUndoManager _undoManager;

        #endregion Declarations

        #region Constructors

        /// <summary>
        /// Only builds the designer layout; no tree is resolved and `SiteVisitSequence` keeps its
        /// default.
        /// </summary>
        public CtrlTreeDetails() { InitializeComponent(); }

        /// <summary>
        /// Used when a view is opened by plot measurement type, as `OnF10` does; the tree shown is
        /// whatever `_Global.TreeDetail` already holds.
        /// </summary>
        public CtrlTreeDetails(
            IDomainProcessor domainProcessor,
            IDataGlobal dataGlobal,
            IGlobal global,
            IWaitCursor waitCursor,
            IToolTipChange toolTip,
            IValidator validator,
            ILookupCache lookupCache,
            IViewMetadataProvider viewMetadataProvider,
            IActiveView activeView,
            IUndo undo,
            IUndoManager undoManager,
            IViewMappingProvider viewMappingProvider,
            ICommandControllerProvider commandControllerProvider,
            PlotMeasurementType plotMeasurementType) : base(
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
                commandControllerProvider)
        {
            _undoManager = undoManager;

            PlotMeasurementType = plotMeasurementType;
            // `CurrentTree` must already be set in the global before this runs, because the visit
            // sequence is derived from its `SiteVisitId`.
            SiteVisitSequence = _Global.GetSiteVisitSequence(CurrentTree.SiteVisitId);
        }

        /// <summary>
        /// Used when a view is opened for a specific record; `instanceId` is cast straight to
        /// `Guid`, so a null id throws here.
        /// </summary>
        public CtrlTreeDetails(
            IDomainProcessor domainProcessor,
            IDataGlobal dataGlobal,
            IGlobal global,
            IWaitCursor waitCursor,
            IToolTipChange toolTip,
            IValidator validator,
            ILookupCache lookupCache,
            IViewMetadataProvider viewMetadataProvider,
            IActiveView activeView,
            IUndo undo,
            IUndoManager undoManager,
            ICommandControllerProvider commandControllerProvider,
            IViewMappingProvider viewMappingProvider,
            Guid? instanceId,
            string instanceType) : base(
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
                commandControllerProvider,
                viewMappingProvider,
                instanceId,
                instanceType)
        {
            _undoManager = undoManager;

            // `SetCurrentTree` also sets `PlotMeasurementType` from the tree, which this overload
            // has no parameter for. It looks up the current-visit plot explicitly, so it can run
            // before `SiteVisitSequence` is assigned below.
            SetCurrentTree((Guid)instanceId, instanceType);

            SiteVisitSequence = _Global.GetSiteVisitSequence(CurrentTree.SiteVisitId);
        }
        #endregion Constructors

        #region Properties

        public override bool CanShowComments => true;

        /// <summary>
        /// Passed as the dialog title by `ShowCommentsForm`.
        /// </summary>
        public override string CommentsTitleText => "Tree Damages Comments";

        /// <summary>
        /// Pass-through to the shared `_Global.TreeDetail`, so assigning it changes the selected
        /// tree for every other view that reads that global.
        /// </summary>
        public TreeDetailVm CurrentTree
        {
            get { return _Global.TreeDetail; }

            // The comparison goes through the `IdSelfTracking` type; assigning a value equal to
            // the current one leaves the global untouched.
            set { if ((IdSelfTracking)value != CurrentTree) _Global.TreeDetail = value; }
        }

        /// <summary>
        /// `SetCurrentTree` matches an incoming instance id against this same list.
        /// </summary>
        public override IEnumerable<Guid> InstanceIds => CurrentTree.InstanceIds;

        /// <summary>
        /// If site is CMI Lite plot or the site contains "O" (Other) tree damage, the Loss Indicators should not be enabled.
        /// In this case, we should disable LossIndicatorsEnabled so users cannot add loss indicators.
        /// </summary>
        public bool LossIndicatorsEnabled
        {
            get
            {
                // Recomputed on every read, so adding or removing an "O" damage changes the result
                // the next time the anomaly handler runs. `SitePurpose` is read through `.Value`
                // and must have a value.
                return !_DataGlobal.SitePurpose.Value.IsCmiLite() && !CurrentTree.TreeDamages.Any(d => d.DamageAgent == "O");
            }
        }

        /// <summary>
        /// Takes the cluster for the plot's category. `SingleOrDefault` gives null when the
        /// category has no cluster and throws when it has more than one.
        /// </summary>
        private PlotClusterVm PlotCluster => _plotCluster ?? (_plotCluster = PlotClusters[PlotMeasurement.Category].SingleOrDefault());

        /// <summary>
        /// Always reads current-visit clusters, even while `SiteVisitSequence` is `Previous`.
        /// </summary>
        private IDictionary<PlotCategory, IdSelfTrackingCollection<PlotClusterVm>> PlotClusters => _Global.GetTreePlotClusters(SiteVisitSequence.Current);

        /// <summary>
        /// The domain lookup is used only for its `PlotNumber`. The global plot measurement is then
        /// fetched for this control's `PlotMeasurementType` in the current visit, and its tree list
        /// is what navigation and add/delete work on.
        /// </summary>
        private PlotMeasurement PlotMeasurement => _plotMeasurement ?? (_plotMeasurement = _Global.PlotMeasurement(PlotMeasurementType, SiteVisitSequence.Current, _DomainProcessor.PlotMeasurement(CurrentTree.PlotMeasurementId).PlotNumber));

        private PlotMeasurementType PlotMeasurementType { get; set; }

        /// <summary>
        /// When switched to read-only, the sample button is re-enabled on a queued call, after
        /// `base.ReadOnly` has been applied, so sample data stays reachable for read-only trees.
        /// </summary>
        public override bool ReadOnly { get => base.ReadOnly; set { base.ReadOnly = value; if (value) BeginInvoke(new Action(() => _btnSiteTree.Enabled = true)); } }

        private SiteVisitSequence SiteVisitSequence { get; set; }

        /// <summary>
        /// Holds the plot's trees only, while `_Global.TreeDetails` spans every plot and visit.
        /// Index-based navigation, add and delete all use this list.
        /// </summary>
        private IIdSelfTrackingCollection<TreeDetailVm> TreeDetails => PlotMeasurement.TreeDetailVms;

        public override string View => "Tree Details";

        /// <summary>
        /// True when the previous visit has a tree with the same number. Such a tree cannot be
        /// deleted here and its number box is read-only.
        /// </summary>
        private bool CurrentTreeIsReMeasure => _Global.TreeDetails.Any(td => td.Number == CurrentTree.Number && td.SiteVisitId == _Global.GetSiteVisitId(SiteVisitSequence.Previous));

        #endregion Properties

        #region Methods

        /// <summary>
        /// Creates a tree in the current visit only. `toEnd` true appends (F9 past the last tree);
        /// false inserts next to the current tree (F3 and add-after-current).
        /// </summary>
        private void AddNewTree(bool toEnd)
        {
            if (SiteVisitSequence != SiteVisitSequence.Current)
            {
                Msg.Info("Cannot add tree to previous visit.  Press F10 to view current visit then try adding again.");

                return;
            }

            // Position of the current tree in the plot list, handed to `NewTreeDetailVm` together
            // with the measurement type.
            var plotMeasurementIndex = TreeDetails.IndexOf(tree => tree == CurrentTree);

            TreeDetailVm newTree = _Global.NewTreeDetailVm(PlotMeasurementType, plotMeasurementIndex);

            if (toEnd)
            {
                TreeDetails.Add(newTree);
            }
            else
            {
                var globalIndex = TreeDetails.IndexOf(tree => tree == CurrentTree);

                // During establishment the new tree takes the current tree's index and lands
                // before it. Otherwise it goes one past: current at 2 gives an insert at 3.
                if (!_Global.IsCurrentSiteVisitEstablishment) globalIndex++;

                TreeDetails.Insert(globalIndex, newTree);
            }

            // Flags the cluster's measurement status so the change in tree count is picked up.
            PlotCluster.SetDirty(nameof(PlotCluster.MeasurementStatus), PlotCluster.MeasurementStatus);
            _Global.TreeDetails.Add(newTree);
            // Replaces the global list with a sorted copy: visit sequence descending, then
            // measurement type, tagging sector and tree number. The new tree therefore sits among
            // its visit's trees rather than at the end.
            _Global.TreeDetails = _Global.TreeDetails.OrderByDescending(vm => _Global.GetSiteVisitSequence(vm.SiteVisitId)).ThenBy(vm => vm.PlotMeasurementType).ThenBy(vm => vm.TaggingSectorNumber).ThenBy(vm => vm.Number).ToIdSelfTrackingCollection(false);

            // Selected before `Reload`, which re-resolves it by id through `SetCurrentTree` and
            // rebinds the form.
            CurrentTree = newTree;
            Reload(
                Injector.IsParameter(newTree.Id, "instanceId"),
                Injector.IsParameter(newTree.GetType().Name, "instanceType"));
        }

        private void BindSource()
        {
            // One `BindingSource` over the current tree is shared by every field control, so they
            // all follow the same object.
            var source = new BindingSource { DataSource = CurrentTree };

            _tbTaggingSect.Bind(source);
            _tbSiteSector.Bind(source);
            _tbDiameter.Bind(source);
            _tbAzimuth.Bind(source);
            _tbDistance.Bind(source);
            _tbHeightToLiveCrown.Bind(source);
            _tbNumber.Bind(source);
            _tbNearTree.Bind(source);
            _tbSpecies.Bind(source);
            _tbTotalHeight.Bind(source);
            // Binds the warning label's `Visible` property rather than its text.
            _lblIsOutOfPlot.Bind("Visible", source, false);
            _btnIsResidual.Bind(source);
            _btnIsWalkThrough.Bind(source);
            _btnPlanted.Bind(source);
            _btnHeightSource.Bind(source);
            _btnCrownClass.Bind(source);
            _btnBrokenTop.Bind(source);
            _btnTreeExtantStance.Bind(source);
            _btnDiameterSource.Bind(source);
            _btnAnomaly.Bind(source);
            _tbComments.Bind(source);
            // Called after the distance box is bound, so the bound value is redisplayed in its
            // formatted form.
            _tbDistance.ShowFormattedString();
            _tbBarkRetention.Bind(source);
            _tbCrownCondition.Bind(source);
            _tbWoodCondition.Bind(source);

            // Each grid gets the tree id before its rows are bound, so rows it adds belong to this
            // tree.
            _dgvLogAssessments.TreeMeasurementId = CurrentTree.Id;
            _dgvTreeDamages.TreeMeasurementId = CurrentTree.Id;
            _dgvTreeLossIndicatorVms.TreeMeasurementId = CurrentTree.Id;
            _dgvLogAssessments.BindSource((SYDAFEN.Common.Utility.Tracking.IdSelfTrackingCollection<SYDAFEN.Common.Domain.Data.LogAssessment>)CurrentTree.LogAssessments);
            // The handler rebinds the log grid after a removal; additions are left to the grid
            // itself.
            CurrentTree.LogAssessments.CollectionChanged += new NotifyCollectionChangedEventHandler(OnLogAssessmentChanged);
            _dgvTreeDamages.BindSource((SYDAFEN.Common.Utility.Tracking.IdSelfTrackingCollection<SYDAFEN.Common.Domain.Data.TreeDamage>)CurrentTree.TreeDamages);
            CurrentTree.TreeDamages.CollectionChanged += new NotifyCollectionChangedEventHandler(OnTreeDamagesChanged);
            _dgvTreeLossIndicatorVms.BindSource((SYDAFEN.Common.Utility.Tracking.IdSelfTrackingCollection<SYDAFEN.Common.Domain.ViewModel.TreeDetail.TreeLossIndicatorVm>)CurrentTree.TreeLossIndicators);
            CurrentTree.TreeLossIndicators.CollectionChanged += new NotifyCollectionChangedEventHandler(OnLossIndicatorsChanged);

            // Recomputes `TreeSiteTypes` before it is shown on the sample button.
            CurrentTree.SetSiteType();

            // Shows "Ctrl-F5 Sample" alone when the tree has no site types, otherwise appends them
            // in parentheses.
            _btnSiteTree.Text = CurrentTree.TreeSiteTypes.IsNullOrWhiteSpace() ? "Ctrl-F5 Sample" : $"Ctrl-F5 Sample ({CurrentTree.TreeSiteTypes})";
        }

        private void DeleteCurrentTree()
        {
            // Site trees are skipped silently; only non-site trees are deleted here.
            if (CurrentTree.IsSiteTree == false)
            {
                var curTreeIndex = TreeDetails.IndexOf(td => td == CurrentTree);

                // Computed on the pre-removal count; null when 0 or 1 trees remain. Example with 5
                // trees: index 0 gives 0 (the old second tree), index 2 gives 2 (the old index 3),
                // index 3 gives 2 (the previous tree), index 4 gives 3 (the previous tree).
                var nextTreeIndex = TreeDetails.Count <= 1 ? null : (int?)(curTreeIndex > 0 ? (curTreeIndex < TreeDetails.Count - 2 ? curTreeIndex : curTreeIndex - 1) : 0);

                if (nextTreeIndex != null)
                {
                    // Removed from the plot list before the next tree is fetched, so
                    // `nextTreeIndex` applies to the shortened list.
                    TreeDetails.Remove(CurrentTree);

                    // Marks the cluster status dirty because the plot's tree count changed.
                    PlotCluster.SetDirty(nameof(PlotCluster.MeasurementStatus), PlotCluster.MeasurementStatus);

                    // now also delete from the _Global.TreeDetails list, even if it is deleted
                    var deletedTreeDetail = _Global.TreeDetails.SingleOrDefault(td => td.IsDeleted);
                    // `SingleOrDefault` throws if more than one global tree is flagged deleted;
                    // only one flagged tree is removed here.
                    if (deletedTreeDetail != null)
                    {
                        _Global.TreeDetails.Remove(deletedTreeDetail);
                    }

                    var nextTree = TreeDetails[(int)nextTreeIndex];

                    // Reload rebinds the form to the chosen neighbour and clears undo history.
                    Reload(
                        Injector.IsParameter(nextTree.Id, "instanceId"),
                        Injector.IsParameter(typeof(TreeDetailVm).Name, "instanceType"));
                }
                else
                {
                    // Shown when the plot list holds one tree or none.
                    MessageBox.Show("The last tree measurement in the list cannot be deleted from this view.  Delete it using the list view.", "The tree measurement cannot be deleted here.");
                }
            }
        }

        protected override void Initialize()
        {
            // Controls are created before `base.Initialize`, so base initialization finds this
            // control's children in place.
            InitializeComponent();

            base.Initialize();
        }

        protected override bool OnCtrlF5()
        {
            // Opens the sample tree view only when the anomaly code is not an empty-tree code. The
            // key is reported handled either way.
            if (!CurrentTree.MeasurementAnomaly.IsEmptyTreeAnomalyCode())
            {
                ViewManager.SwitchToView<CtrlSiteTree>(
                    Injector.IsParameter(CurrentTree.Id, "instanceId"),
                    Injector.IsParameter(typeof(TreeDetailVm).Name, "instanceType"));
            }

            return true;
        }

        protected override bool OnEnterKey()
        {
            // A read-only tree consumes Enter without running base handling or opening any dialog.
            var handled = (bool)CurrentTree.IsReadOnly;

            if (handled == false)
            {
                handled = base.OnEnterKey();

                if (handled == false)
                {
                    // Both height boxes open the same height calculator, queued so it opens after
                    // the key message is processed.
                    if (_tbHeightToLiveCrown.Focused || _tbTotalHeight.Focused)
                    {
                        handled = true;

                        BeginInvoke(new Action(() => Show<HeightCalcDlg>()));
                    }
                    else if (_tbDistance.Focused)
                    {
                        handled = true;

                        // The slope dialog is asked for a horizontal distance only, and its result
                        // is written straight into the distance box.
                        BeginInvoke(new Action(() =>
                        {
                            var dlg = Injector.Resolve<SlopeDistanceCalcDlg>(
                                Injector.IsParameter(true, "onlyHorizontalCalculation"));

                            if (dlg.ShowDialog() == DialogResult.OK)
                            {
                                if (dlg.Value is SlopeHorizontalDistance distance)
                                {
                                    if (distance.HorizontalDistance != null)
                                    {
                                        var hD = (float)(distance.HorizontalDistance ?? 0);

                                        // Values at or below 0.001 clear the box. For example,
                                        // 0.0005 gives an empty string, while 12.3 is formatted
                                        // with the distance metadata's format.
                                        _tbDistance.Text = (hD > 0.001f) ? hD.ToString(_tbDistance.Metadata.Format) : string.Empty;
                                    }
                                }
                            }
                        }));
                    }
                    else if (_tbDiameter.Focused && _tbDiameter.HasTool)
                    {
                        // On a fixed-radius cluster the key is still consumed, but no dialog
                        // opens.
                        handled = true;

                        if (PlotCluster.IsVariableRadius)
                        {
                            BeginInvoke(new Action(() => Show<IInOutCalcDlg>()));
                        }
                    }
                }
            }
            return handled;
        }

        protected override bool OnEsc()
        {
            // Cleared before asking, so it stays cleared even when the user answers No.
            _Global.SelectingSiteTreeCandidates = false;

            if (Msg.YN("Do you want to exit to the Home screen?\r\nTap 'No' then press F5 to return to the tree list."))
                base.OnEsc();

            return true;
        }

        protected override bool OnF10()
        {
            // Establishment visits have no other visit to switch to, so F10 does nothing there.
            if (_Global.IsCurrentSiteVisitEstablishment) return true;

            BeginInvoke(new Action(() =>
            {
                // Toggles between current and previous; the lookup below matches on tree number in
                // that other visit.
                var nextSequence = SiteVisitSequence == SiteVisitSequence.Current ? SiteVisitSequence.Previous : SiteVisitSequence.Current;

                // Get any tree with a matching number from the alternate visit
                var tree = _Global.TreeDetails.FirstOrDefault(td => td.Number == CurrentTree.Number && td.SiteVisitId == _Global.GetSiteVisitId(nextSequence));

                if (tree != null)
                {
                    SiteVisitSequence = nextSequence;
                    // Sets the global tree before the switch, because the new view's plot-type
                    // constructor reads `_Global.TreeDetail` and derives its own sequence from it.
                    CurrentTree = tree;

                    ViewManager.SwitchToView(GetType(), Injector.IsParameter(PlotMeasurementType, "plotMeasurementType"));
                }
                else
                {
                    _ToolTip.Set("There is no alternate data for this tree");
                    Msg.Info("There is no alternate data for this tree");
                }
            }));

            return true;
        }

        protected override bool OnF3()
        {
            // Adding is refused while the view was reached from the sample tree list.
            if (_Global.OnlyShowSiteTrees)  // Don't allow the user to add trees if this is the Site Trees List
            {
                Msg.Warn("Cannot add tree when coming here from the Sample Tree List.\r\nTo add new tree in this form activate it from the Tree List.");
            }
            else
            {
                AddNewTree(false);
            }

            return true;
        }

        protected override bool OnF5()
        {
            // Opens the tree list view positioned on the current tree's id.
            ViewManager.Select(
                DynamicView(
                    _ViewMetadataProvider.ViewType("Tree Details List"),
                    "Tree Details List",
                    CurrentTree.Id,
                    typeof(TreeDetailVm)));

            return true;
        }

        protected override bool OnF6()
        {
            // F6 behaves exactly like F5.
            return OnF5();
        }

        protected override bool OnF8()
        {
            // F8 moves to the previous tree of the same visit.
            ShowAdjoiningTree(false);

            return true;
        }

        protected override bool OnF9()
        {
            // F9 moves to the next tree of the same visit, adding a new one past the end of the
            // current visit.
            ShowAdjoiningTree(true);

            return true;
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            // Variable-radius plots give the diameter box a tool, set before `PreOnLoad` so the
            // metadata carries it when controls are prepared.
            if (PlotMeasurement.IsVariableRadius)
                ((TreeDetailsViewMetadata)_Metadata).Diameter.HasTool = true;

            PreOnLoad();

            ((TreeDetailsViewMetadata)_Metadata).DistanceTarget.IsVisible = PlotMeasurement.IsVariableRadius;

            // Both buttons feed `OnTextChanged`, which forwards only stance changes.
            _btnBrokenTop.TextChanged += OnTextChanged;
            _btnTreeExtantStance.TextChanged += OnTextChanged;
            _btnSiteTree.Click += OnShowSiteTree;
            _tbNumber.Validating += OnNumberValidating;

            // Links the damages grid to the loss indicator grid, so damage edits can reach it.
            _dgvTreeDamages.TreeLossGrid = _dgvTreeLossIndicatorVms;

            _dgvLogAssessments.OnLoad();
            _dgvTreeDamages.OnLoad();
            _dgvTreeLossIndicatorVms.OnLoad();

            base.OnLoad(sender, e);

            if (CurrentTree != null) SetupComments();

            // These enabled states come from site purpose alone. For editable trees they are
            // recomputed by the anomaly handler further down.
            _dgvTreeDamages.Enabled = !_DataGlobal.SitePurpose.Value.IsCmiLite();
            _dgvLogAssessments.Enabled = IsLogAssessmentEnabledForSite;
            _dgvTreeLossIndicatorVms.Enabled = LossIndicatorsEnabled;

            BindSource();

            PostOnLoad();

            // Comes from the tree, so previous-visit trees open read-only.
            ReadOnly = CurrentTree.IsReadOnly;

            if (!ReadOnly)
            {
                // Anomaly gating is wired only for editable trees. The direct calls apply it, and
                // the stance rule, once for the loaded values.
                _btnAnomaly.TextChanged += OnMeasurementMissingReasonTextChanged;

                OnMeasurementMissingReasonTextChanged(null, EventArgs.Empty);
                OnTreeExtantStanceChange(this, EventArgs.Empty);
            }

            // Attached after `BindSource` and `PostOnLoad`, so text set while binding at load does
            // not call `SetSpeciesWasChanged`.
            _tbSpecies.TextChanged += OnSpeciesTextChanged;
            SetTreeNumberEnabled();
            SetFirstFocusedControl();
        }

        private void ShowCannedNotes()
        {
            if (ReadOnly || CurrentTree.IsReadOnly)
            {
                Msg.Info("Cannot edit notes for previous visits.");

                return;
            }

            var dlg = Show<CannedNoteDlg>();

            if (dlg.DialogResult == DialogResult.OK)
            {
                if (CurrentTree != null)
                {
                    if (!dlg.SelectedNote.IsNullOrEmpty())
                    {
                        // Appends with a leading space. Comments "Lean" plus note "Fork" give
                        // "Lean Fork"; null comments give " Fork", because concatenating null
                        // yields an empty string.
                        CurrentTree.Comments += " " + dlg.SelectedNote;
                    }
                }
            }
        }

        private void SetTreeNumberEnabled()
        {
            // The number is editable only in the current visit, and only for trees with no match
            // in the previous visit.
            _tbNumber.ReadOnly = SiteVisitSequence != SiteVisitSequence.Current || CurrentTreeIsReMeasure;
        }

        private void SetFirstFocusedControl()
        {
            // Focus goes to the first editable field: the tree number, or the tagging sector when
            // the number is locked.
            if (_tbNumber.ReadOnly)
            {
                _tbTaggingSect.Focus();
            }
            else
            {
                _tbNumber.Focus();
            }
        }

        private void OnLogAssessmentChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only removals rebind the grid, on a queued call that runs after the collection
            // change completes.
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                // `BeginInvoke` throws when the control has no window handle, which the empty
                // catch absorbs.
                try
                {
                    BeginInvoke(new Action(() =>
                    {
                        _dgvLogAssessments.BindSource((SYDAFEN.Common.Utility.Tracking.IdSelfTrackingCollection<SYDAFEN.Common.Domain.Data.LogAssessment>)CurrentTree.LogAssessments);
                    }));
                }
                catch { } // If control is not visible, just ignore invoke
            }
        }

        private void OnLossIndicatorsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Same removal-only rebind as for log assessments, applied to the loss indicator grid.
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                try
                {
                    BeginInvoke(new Action(() =>
                    {
                        _dgvTreeLossIndicatorVms.BindSource((SYDAFEN.Common.Utility.Tracking.IdSelfTrackingCollection<SYDAFEN.Common.Domain.ViewModel.TreeDetail.TreeLossIndicatorVm>)CurrentTree.TreeLossIndicators);
                    }));
                }
                catch { } // If control is not visible, just ignore invoke
            }
        }

        /// <summary>
        /// False for any site where `IsCmiLite` is true, false for purpose I, true for every other
        /// purpose.
        /// </summary>
        private bool IsLogAssessmentEnabledForSite => _DataGlobal.SitePurpose.Value.IsCmiLite() ? false : !(_DataGlobal.SitePurpose.Value == SitePurpose.I);

        private void OnMeasurementMissingReasonTextChanged(object sender, EventArgs e)
        {
            // Disabled when the anomaly text is an empty-tree code or "Z"; any other code leaves
            // the form editable.
            var isEnabled = !_btnAnomaly.Text.IsEmptyTreeAnomalyCode() && _btnAnomaly.Text != "Z";

            // Grids are excluded from the loops below and gated here, each combining the anomaly
            // state with its site rule.
            _dgvLogAssessments.SetEnabled(isEnabled && IsLogAssessmentEnabledForSite);
            _dgvTreeDamages.SetEnabled(isEnabled && !_DataGlobal.SitePurpose.Value.IsCmiLite());
            _dgvTreeLossIndicatorVms.SetEnabled(isEnabled && LossIndicatorsEnabled);

            if (!isEnabled)
            {
                var metadata = (TreeDetailsViewMetadata)_Metadata;

                // Controls stay enabled only if their `Name` matches one of these metadata names,
                // with species matched through its `Property`.
                var notDisabled = new List<string> { metadata.Species.Property, metadata.TaggingSectorNumber.Name, metadata.MeasurementAnomaly.Name };

                // Anomaly "D" also leaves diameter, azimuth and distance editable.
                if (_btnAnomaly.Text == "D")
                {
                    notDisabled.Add(metadata.Diameter.Name);
                    notDisabled.Add(metadata.Azimuth.Name);
                    notDisabled.Add(metadata.Distance.Name);
                }

                Enumerable.Cast<Control>(Controls).ForEach(ctrl =>
                {
                    if (!(ctrl is IMetadataGridView))
                        ctrl.Enabled = notDisabled.Contains(ctrl.Name);
                });
            }
            else
            {
                Enumerable.Cast<Control>(Controls).ForEach(ctrl =>
                {
                    if (!(ctrl is IMetadataGridView))
                        ctrl.Enabled = isEnabled;
                });
            }

            // The planted button needs both its metadata flag and the anomaly state to be on.
            _btnPlanted.Enabled = _btnPlanted.Metadata.Enabled & isEnabled;
            // The crown class button and the height-to-live-crown box are ANDed with their domain
            // rules for the current stance and anomaly, so these lines can only switch them
            // further off.
            _btnCrownClass.Enabled = _btnCrownClass.Enabled && _DomainProcessor.TreeCrownClassEnabled(CurrentTree.TreeExtantStance, _btnAnomaly.Text);
            _tbHeightToLiveCrown.Enabled = _tbHeightToLiveCrown.Enabled && _DomainProcessor.TreeHeightToLiveCrownEnabled(CurrentTree.TreeExtantStance, _btnAnomaly.Text);
            // Hands the anomaly text and the tree to the domain processor, which may clear tree
            // properties for that mode.
            _DomainProcessor.ClearEarlyTreePropertiesForMode(_btnAnomaly.Text, CurrentTree);

            if (_btnAnomaly.Text == "Z")
            {
                var undo = _btnAnomaly.UndoValue;
                // For "Z", the button's undo value goes to the global Z-mode handler, with a
                // callback that refreshes the button.
                _Global.HandleZmodeChange(Parent, _btnAnomaly.UndoValue, null, () => _btnAnomaly.Refresh());
            }
        }

        private void OnNumberValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Pending undo entries for the number box mean the number was edited since the last
            // undo clear.
            if (_undoManager.HasUndoFor(_tbNumber))
            {
                if (!Msg.YN("Are you sure you want to change the tree number?"))
                {
                    // On No, every number edit is undone in turn until none remain, restoring the
                    // earlier number. Validation is not cancelled.
                    while (_undoManager.HasUndoFor(_tbNumber))
                    {
                        OnCtrlZ();
                    }
                }
            }
        }

        private void OnShowSiteTree(object sender, EventArgs e)
        {
            ViewManager.SwitchToView<CtrlSiteTree>(
                Injector.IsParameter(CurrentTree.Id, "instanceId"),
                Injector.IsParameter(typeof(TreeDetailVm).Name, "instanceType"));
        }

        private void OnSpeciesTextChanged(object sender, EventArgs e)
        {
            // Runs on every text change of the species box, not only when the box loses focus.
            _DomainProcessor.SetSpeciesWasChanged(CurrentTree, PlotMeasurement);
        }

        private void OnTextChanged(object sender, EventArgs e)
        {
            var ctrlName = ((Control)sender).Name;
            // Forwards only when the sender's `Name` equals "Tree Extant Stance"; any other sender
            // is ignored.
            if (ctrlName == "Tree Extant Stance")
            {
                OnTreeExtantStanceChange(sender, e);
            }
        }

        private void OnTreeDamagesChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Bind Only if Visible.
            if (Visible && e.Action == NotifyCollectionChangedAction.Remove)
            {
                try
                {
                    BeginInvoke(new Action(() =>
                    {
                        _dgvTreeDamages.BindSource((SYDAFEN.Common.Utility.Tracking.IdSelfTrackingCollection<SYDAFEN.Common.Domain.Data.TreeDamage>)CurrentTree.TreeDamages);
                    }));
                }
                catch { } // If control is not visible, just ignore invoke
            }
        }

        private void OnTreeExtantStanceChange(object sender, EventArgs e)
        {
            // Stance comes from the button text and the anomaly from the tree, the reverse of the
            // sources used in the anomaly handler.
            _tbHeightToLiveCrown.Enabled = _DomainProcessor.TreeHeightToLiveCrownEnabled(_btnTreeExtantStance.Text, CurrentTree.MeasurementAnomaly);
            _btnCrownClass.Enabled = _DomainProcessor.TreeCrownClassEnabled(_btnTreeExtantStance.Text, CurrentTree.MeasurementAnomaly);
        }

        protected override void OnVisibleChanged(object sender, EventArgs e)
        {
            base.OnVisibleChanged(sender, e);

            if (!Visible && CurrentTree != null)
            {
                // Recomputes site types when the view is hidden, so the tree carries current
                // `TreeSiteTypes` elsewhere.
                CurrentTree.SetSiteType();
            }
        }

        private void Reload(params InjectorParameter[] parameters)
        {
            // Each parameter must appear exactly once; `Single` throws otherwise.
            var instanceId = (Guid?)parameters.Single(param => param.Name == "instanceId").Value;
            var instanceType = (string)parameters.Single(param => param.Name == "instanceType").Value;

            if (instanceId != null)
            {
                SetCurrentTree((Guid)instanceId, instanceType);
            }
            else if (CurrentTree == null)
            {
                // With no id and no selected tree, the last tree of the plot is used.
                CurrentTree = TreeDetails.LastOrDefault();
            }

            // Rebinds through `BindUntracked`, so setting the new values is not recorded as a user
            // change.
            BindUntracked(CurrentTree, BindSource);

            Refresh();
            // Undo history is cleared so Ctrl-Z cannot reach back into the previously shown tree.
            _Undo.Clear();

            SetTreeNumberEnabled();
            SetFirstFocusedControl();
        }

        private void SetCurrentTree(Guid instanceId, string instanceType)
        {
            var onlyShowSiteTrees = _Global.OnlyShowSiteTrees;
            // The lookup runs with `OnlyShowSiteTrees` switched off, and the saved value is
            // restored afterwards.
            _Global.OnlyShowSiteTrees = false;
            // `Single` throws when no global tree, or more than one, lists this instance id.
            CurrentTree = _Global.TreeDetails.Single(td => td.InstanceIds.Any(id => id == instanceId));
            _Global.OnlyShowSiteTrees = onlyShowSiteTrees;

            PlotMeasurementType = CurrentTree.PlotMeasurementType;

            var plotMeasurement = _DomainProcessor.PlotMeasurement(CurrentTree.PlotMeasurementId);
            plotMeasurement = _Global.PlotMeasurement(plotMeasurement.MeasurementType, SiteVisitSequence.Current, plotMeasurement.PlotNumber);

            // Swaps in the object held by the current-visit plot measurement. Navigation finds the
            // tree in `TreeDetails` with `==`, so it must be that same object.
            CurrentTree = plotMeasurement.TreeDetailVms.Single(td => td.Id == CurrentTree.Id);
        }

        protected override void SetMetadata()
        {
            // Base metadata is applied first; the pairs below give each label and its field the
            // same metadata entry.
            base.SetMetadata();

            var metadata = (TreeDetailsViewMetadata)_Metadata;

            _btnSiteTree.SetMetadata(metadata.TreeSiteTypes);
            _lblAzimuth.SetMetadata(metadata.Azimuth);
            _tbAzimuth.SetMetadata(metadata.Azimuth);
            _lblBarkRetention.SetMetadata(metadata.BarkRetention);
            _tbBarkRetention.SetMetadata(metadata.BarkRetention);
            _lblCrownCondition.SetMetadata(metadata.CrownCondition);
            _tbCrownCondition.SetMetadata(metadata.CrownCondition);
            _lblWoodCondition.SetMetadata(metadata.WoodCondition);
            _tbWoodCondition.SetMetadata(metadata.WoodCondition);
            _lblDistance.SetMetadata(metadata.Distance);
            _tbDistance.SetMetadata(metadata.Distance);
            // Code-button labels take the entry cast to `ControlMetadata`, while the button itself
            // takes the full entry.
            _lblBrokenTop.SetMetadata((ControlMetadata)metadata.IsBrokenTop);
            _btnBrokenTop.SetMetadata(metadata.IsBrokenTop);
            _lblCrownClass.SetMetadata((ControlMetadata)metadata.CrownClass);
            _btnCrownClass.SetMetadata(metadata.CrownClass);
            _lblDiameter.SetMetadata(metadata.Diameter);
            _tbDiameter.SetMetadata(metadata.Diameter);
            _lblDiameterSource.SetMetadata((ControlMetadata)metadata.DiameterSource);
            _btnDiameterSource.SetMetadata(metadata.DiameterSource);
            _lblHeightSource.SetMetadata((ControlMetadata)metadata.HeightSource);
            _btnHeightSource.SetMetadata(metadata.HeightSource);
            _lblHeightToLiveCrown.SetMetadata(metadata.HeightToLiveCrown);
            _tbHeightToLiveCrown.SetMetadata(metadata.HeightToLiveCrown);
            _lblIsResidual.SetMetadata((ControlMetadata)metadata.ResidualCode);
            _btnIsResidual.SetMetadata(metadata.ResidualCode);
            _lblIsWalkThrough.SetMetadata((ControlMetadata)metadata.WalkthroughCode);
            _btnIsWalkThrough.SetMetadata(metadata.WalkthroughCode);
            _lblPlanted.SetMetadata((ControlMetadata)metadata.IsPlanted);
            _btnPlanted.SetMetadata(metadata.IsPlanted);
            _lblNumber.SetMetadata(metadata.Number);
            _tbNumber.SetMetadata(metadata.Number);
            _lblNearTree.SetMetadata(metadata.NearTreeNumber);
            _tbNearTree.SetMetadata(metadata.NearTreeNumber);
            _lblIsOutOfPlot.SetMetadata(metadata.IsOutOfPlot);
            _lblSpecies.SetMetadata(metadata.Species);
            _tbSpecies.SetMetadata(metadata.Species);
            _lblTotalHeight.SetMetadata(metadata.TotalHeight);
            _tbTotalHeight.SetMetadata(metadata.TotalHeight);
            _lblTreeExtantStance.SetMetadata((ControlMetadata)metadata.TreeExtantStance);
            _btnTreeExtantStance.SetMetadata(metadata.TreeExtantStance);
            _tbTaggingSect.SetMetadata(metadata.TaggingSectorNumber);
            _lblTaggingSect.SetMetadata(metadata.TaggingSectorNumber);
            _tbSiteSector.SetMetadata(metadata.SiteSectorNumber);
            _lblSiteSector.SetMetadata(metadata.SiteSectorNumber);
            // Grid labels take the cast grid metadata in the same way.
            _lblLogGrades.SetMetadata((ControlMetadata)metadata.LogAssessments);
            _dgvLogAssessments.SetMetadata(metadata.LogAssessments);
            _lblDamageAgents.SetMetadata((ControlMetadata)metadata.TreeDamages);
            _dgvTreeDamages.SetMetadata(metadata.TreeDamages);
            _lblLossIndicator.SetMetadata((ControlMetadata)metadata.TreeLossIndicators);
            _dgvTreeLossIndicatorVms.SetMetadata(metadata.TreeLossIndicators);
            _lblMeasurementMissingReason.SetMetadata((ControlMetadata)metadata.MeasurementAnomaly);
            _btnAnomaly.SetMetadata(metadata.MeasurementAnomaly);
            _lblComments.SetMetadata(metadata.Comments);
            _tbComments.SetMetadata(metadata.Comments);
        }

        private void SetupComments()
        {
            // Rebuilt from scratch so sources from a previously shown tree do not remain.
            CommentSources.Clear();

            // The plot measurement source is passed -1 in place of a visit sequence.
            CommentSources.Add(new CommentSource(_COMMENT_PARENT_LABEL, _COMMENT_F4_BUTTON_LABEL, PlotMeasurement, string.Empty, -1));
            // The caption reads like " - Tree#: 7, Species: " followed by the species. The source
            // carries the current-visit sequence as an int.
            CommentSources.Add(new CommentSource("Tree Detail", "Tree Detail", CurrentTree, $" - Tree#: {CurrentTree.Number}, Species: {CurrentTree.Species}", (int)SiteVisitSequence.Current));
        }

        private void ShowAdjoiningTree(bool showNextTree)
        {
            var curTreeIndex = TreeDetails.IndexOf(td => td == CurrentTree);

            // Steps one place toward the requested end before skipping trees that belong to other
            // visits.
            var newTreeIndex = curTreeIndex + (showNextTree ? 1 : -1);

            // find the first or last measurement of the current visit depending on which button was clicked
            while (newTreeIndex < TreeDetails.Count && newTreeIndex >= 0 && TreeDetails[newTreeIndex].SiteVisitId != CurrentTree.SiteVisitId)
            {
                newTreeIndex += showNextTree ? 1 : -1;
            }

            if (newTreeIndex < 0)
            {
                _ToolTip.Set($"You are on the first tree of the {SiteVisitSequence} visit.");

                return;
            }

            // Stepping past the end adds a new tree only in the current visit, and only when the
            // last tree is not a placeholder.
            if (newTreeIndex == TreeDetails.Count && TreeDetails.Any())
            {
                if (SiteVisitSequence != SiteVisitSequence.Current)
                {
                    _ToolTip.Set($"You are on the last tree of the {SiteVisitSequence} visit.");

                    return;
                }
                if (TreeDetails.Last().IsPlaceHolder)
                {
                    _ToolTip.Set("Please edit the information for this tree before adding another.", ErrorType.Warning);

                    return;
                }

                AddNewTree(true);
            }
            else
            {
                CurrentTree = TreeDetails[newTreeIndex];

                // Opens a new tree details view on the neighbour, which resolves it again by id.
                ViewManager.SwitchToView<CtrlTreeDetails>(
                        Injector.IsParameter(CurrentTree.Id, "instanceId"),
                        Injector.IsParameter(typeof(TreeDetailVm).Name, "instanceType"));
            }
        }

        protected override CommandAction ShowCommandForm(out bool handled, CommandFormStatus status = null)
        {
            // Base shows the command form set up for trees; actions it has already handled are
            // returned at once.
            var action = base.ShowCommandForm(out handled, new TreeCommandActionHandler().SetupCommandForm(_DataGlobal));

            if (handled) return action;

            switch (action)
            {
                case CommandAction.Notes:
                    ShowCannedNotes();

                    handled = true;
                    break;

                case CommandAction.AddRecordAfterCurrent:
                    handled = true;

                    AddNewTree(false);

                    break;

                case CommandAction.DeleteCurrentRecord:
                    // An empty plot list leaves the action unhandled for the caller.
                    handled = TreeDetails.Any();

                    if (!handled) break;

                    if (SiteVisitSequence != SiteVisitSequence.Current)
                    {
                        Msg.Error("Cannot delete previous measurement.", "Tree Delete");
                        break;
                    }

                    if (CurrentTreeIsReMeasure)
                    {
                        Msg.Error("Cannot delete re-measure tree.", "Tree Delete");
                        break;
                    }

                    // The default button is No, so pressing Enter does not delete.
                    if (MessageBox.Show("Do you want to delete the current Tree?", "Tree Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        DeleteCurrentTree();

                    break;

                case CommandAction.SelectLeadingSpecies:
                    var list = Show<CmiLeadingSpeciesListDlg>(Injector.IsParameter(CurrentTree.IsReadOnly, "isReadOnly"));

                    if (list.DialogResult == DialogResult.OK)
                    {
                        var onlyShowSiteTrees = _Global.OnlyShowSiteTrees;
                        _Global.OnlyShowSiteTrees = false;

                        // `First` throws if the selected id is not in this plot's list; the site
                        // tree flag is switched off meanwhile and restored afterwards.
                        CurrentTree = TreeDetails.First(td => td.Id == list.SelectedTreeMeasurementInstanceId);

                        _Global.OnlyShowSiteTrees = onlyShowSiteTrees;

                        // Queued so the dialog closes first; it opens the sample view only for
                        // trees with a non-empty anomaly code.
                        BeginInvoke(new Action(() => OnCtrlF5()));
                    }

                    handled = true;
                    break;

                case CommandAction.SiteTreeList:
                    // The stem map gets the plot's trees and the global tree's `TreeId`, or null
                    // when no tree is selected, and is disposed once it closes.
                    Show<StemMapDlg>(
                        Injector.IsParameter(TreeDetails, "treeDetails"),
                        Injector.IsParameter((_Global.TreeDetail!=null?(Guid?)_Global.TreeDetail.TreeId:null), "currentTreeId"),
                        Injector.IsParameter(false, "useAll")).Dispose();

                    handled = true;
                    break;

                case CommandAction.RefreshScreen:
                    OnF12();
                    handled = true;
                    break;

                case CommandAction.MeasureInOut:
                    Show<InOutCalcDlg>().Dispose();
                    handled = true;
                    break;

                case CommandAction.Add:
                    // These actions reuse the function-key handlers and pass on their handled
                    // results.
                    handled = OnF2();
                    break;

                case CommandAction.Copy:
                    handled = OnF3();
                    break;

                case CommandAction.PlotMeasurementList:
                    handled = OnF4();
                    break;

                case CommandAction.DetailsList:
                    handled = OnF5();
                    break;

                case CommandAction.CommentList:
                    handled = true;
                    ViewManager.SwitchToView<CtrlTreeNotes>(
                        Injector.IsParameter(CurrentTree.Id, "instanceId"),
                        Injector.IsParameter(typeof(TreeDetailVm).Name, "instanceType"));
                    break;

                case CommandAction.NextMeasurement:
                    handled = OnF8();
                    break;

                case CommandAction.PriorMeasurement:
                    handled = OnF9();
                    break;
            }

            return action;
        }

        protected override void ShowCommentsForm()
        {
            // No comments dialog opens for read-only trees or when no tree is selected.
            if (CurrentTree != null && !CurrentTree.IsReadOnly)
            {
                Show<CommentsDlg>(
                    Injector.IsParameter(CommentSources, "comments"),
                    Injector.IsParameter(CommentsTitleText, "commentsTitle"),
                    Injector.IsParameter(SiteVisitSequence.Current, "siteVisitSequence"));
            }
        }

        #endregion Methods
    }
}
