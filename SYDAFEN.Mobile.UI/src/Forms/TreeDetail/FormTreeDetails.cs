using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Grid.TreeDetail;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.ViewModel.Model.Utility;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.TreeDetail;
using SYDAFEN.Common.UI.Buttons;
using SYDAFEN.Common.UI.Controller.Core;
using SYDAFEN.Common.UI.Dialogs.Core;
using SYDAFEN.Common.UI.Dialogs.Tool;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Forms.Comments;
using SYDAFEN.Mobile.UI.Forms.Core;
using SYDAFEN.Common.UI.Grid.Core;
using SYDAFEN.Common.UI.Labels;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.UI.Undo;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Lookup;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Mobile.Grid.Core;
using SYDAFEN.Mobile.Grid.Enums;
using SYDAFEN.Common.UI.Forms.Command;
using SYDAFEN.Mobile.UI.Dialogs.Domain;
using SYDAFEN.Mobile.UI.Dialogs.Tool;
using SYDAFEN.BaseStation.UI.Dialogs.Tool;
using SYDAFEN.Mobile.UI.Forms.Tool;
using Msg = SYDAFEN.Common.UI.Textboxes.Msg;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Domain.Core;
using DataGridViewDataErrorContexts = SYDAFEN.Mobile.Grid.Enums.DataGridViewDataErrorContexts;

namespace SYDAFEN.Mobile.UI.Forms.TreeDetail
{
    /// <summary>
    /// The base CommandedForm routes function keys to the On* overrides below and the command menu
    /// to ShowCommandForm. All tree state is read from and written to _Global and _DomainProcessor
    /// rather than kept in the form, apart from the two lazily cached plot objects.
    /// </summary>
    public class FormTreeDetails : CommandedForm
    {
        /// <summary>
        /// Static, so the count is shared by every instance: the main constructor adds one and
        /// OnClosed takes one away. The parameterless constructor does not touch it.
        /// </summary>
        public static int _counter = 0;

        private const string _COMMENT_CURRENT_LABEL = "Tree Detail";
        /// <summary>
        /// This and _COMMENT_PARENT_LABEL label the plot measurement entry that SetupComments puts
        /// first in CommentSources.
        /// </summary>
        private const string _COMMENT_F4_BUTTON_LABEL = "Plot Meas.";
        private const string _COMMENT_F5_BUTTON_LABEL = "Tree Detail";
        private const string _COMMENT_PARENT_LABEL = "Plot Measurement";
        /// <summary>
        /// Used only by OnNumberValidating, to ask whether the tree number box has pending undo
        /// entries. It is separate from the base _Undo, which Reload clears.
        /// </summary>
        private readonly IUndoManager _undoManager;
        /// <summary>
        /// Filled on first read of PlotCluster and not cleared anywhere in this form, so a Reload
        /// to another tree keeps the cluster found first.
        /// </summary>
        private PlotClusterVm _plotCluster;
        /// <summary>
        /// Filled on first read of PlotMeasurement. Its TreeDetailVms list is what TreeDetails
        /// returns, so adding, deleting and stepping between trees all act on this one plot
        /// measurement's list.
        /// </summary>
        private PlotMeasurement _plotMeasurement;
        private IContainer components = null;
        private MetadataLabel _lblDamageAgents;
        private MetadataTextBox _tbTotalHeight;
        private MetadataTextBox _tbSpecies;
        private MetadataTextBox _tbNumber;
        private MetadataLabel _lblNumber;
        private MetadataLabel _lblSpecies;
        private MetadataLabel _lblLogGrades;
        private MetadataLabel _lblLossIndicator;
        private MetadataLabel _lblMeasurementMissingReason;
        private MetadataTextBox _tbDiameter;
        private MetadataTextBox _tbHeightToLiveCrown;
        /// <summary>
        /// In OnLoad this grid is handed the loss indicator grid and its label, so damage edits can
        /// act on them.
        /// </summary>
        private TreeDamagesGrid _dgvTreeDamages;
        private LogAssessmentsGrid _dgvLogAssessments;
        private TreeLossIndicatorVmsGrid _dgvTreeLossIndicatorVms;
        private TreeStanceButton _btnTreeExtantStance;
        private CodeButton _btnDiameterSource;
        private CodeButton _btnHeightSource;
        private MetadataTextBox _tbDistance;
        private MetadataTextBox _tbAzimuth;
        /// <summary>
        /// Its text is rebuilt in BindSource from the tree's site types, a click runs the same path
        /// as Ctrl-F5, and the ReadOnly setter keeps it enabled.
        /// </summary>
        private MetadataButton _btnSiteTree;
        private ToolTipLabel lbTooltip;
        private CodeButton _btnIsWalkThrough;
        private CodeButton _btnIsResidual;
        private MetadataLabel _lblIsResidual;
        private MetadataLabel _lblHeightToLiveCrown;
        private CodeButton _btnBrokenTop;
        private CodeButton _btnCrownClass;
        private MetadataLabel _lblIsOutOfPlot;
        private MetadataLabel _lblIsWalkThrough;
        private MetadataLabel _lblTreeExtantStance;
        private MetadataLabel _lblDiameterSource;
        private MetadataLabel _lblDiameter;
        private MetadataLabel _lblTotalHeight;
        private MetadataLabel _lblHeightSource;
        private MetadataLabel _lblCrownClass;
        private MetadataLabel _lblAzimuth;
        private MetadataLabel _lblDistance;
        private MetadataLabel _lblBrokenTop;
        private MetadataLabel _lblSiteSector;
        private MetadataTextBox _tbSiteSector;
        private MetadataLabel _lblTaggingSector;
        private MetadataTextBox _tbTaggingSector;
        /// <summary>
        /// Its one-character code decides, in OnMeasurementMissingReasonTextChanged, which other
        /// controls and grids stay enabled.
        /// </summary>
        private MetadataTextBox _tbMeasurementMissingReason;
        private MetadataLabel _lblComments;
        private MetadataTextBox _tbComments;
        private MetadataTextBox _tbBarkRetention;
        private MetadataLabel _lblBarkRetention;
        private MetadataTextBox _tbCrownCondition;
        private MetadataLabel _lblCrownCondition;
        private MetadataTextBox _tbWoodCondition;
        private MetadataLabel _lblWoodCondition;
        private CodeButton _btnPlanted;
        private MetadataLabel _lblPlanted;

        /// <summary>
        /// Sets nothing up: _undoManager stays null, no tree is located and _counter is not raised.
        /// </summary>
        public FormTreeDetails()
        {
        }

        /// <summary>
        /// Every dependency except undoManager goes to the base form. PlotMeasurementType and
        /// SiteVisitSequence are captured from the tree current at construction; later,
        /// SetCurrentTree resets the first and F10 flips the second.
        /// </summary>
        public FormTreeDetails(IDomainProcessor domainProcessor, IDataGlobal dataGlobal, IGlobal global, IWaitCursor waitCursor, IToolTipChange toolTip, IValidator validator, ILookupCache lookupCache, IViewMetadataProvider viewMetadataProvider, IActiveView activeView, IUndo undo, IUndoManager undoManager, IViewMappingProvider viewMappingProvider, ICommandControllerProvider commandControllerProvider, ViewInfo viewInfo, ValidationResult validationResult)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTip, validator, lookupCache, viewMetadataProvider, activeView, undo, viewMappingProvider, commandControllerProvider, viewInfo, validationResult)
        {
            // When opened from validation results, the processor moves to the page holding the
            // failing tree before CurrentTree is first read below.
            if (validationResult != null)
            {
                _DomainProcessor.GotoPageForTreeValidationId(validationResult.InstanceId);
            }

            _undoManager = undoManager;
            // Reading CurrentTree here already runs its resync with _Global, so the type comes
            // from the tree that matches _InstanceId.
            PlotMeasurementType = CurrentTree.PlotMeasurementType;
            // Maps the tree's visit id to a sequence, such as current or previous. That sequence
            // later locks the tree number, refuses adds and deletes, and picks the F10 target.
            SiteVisitSequence = _Global.GetSiteVisitSequence(CurrentTree.SiteVisitId);
            // Counts open instances; OnClosed decrements it.
            _counter++;
        }

        /// <summary>
        /// Every tree held in _Global, across plots and visits, as opposed to TreeDetails, which
        /// holds only the trees of the current plot measurement. SetCurrentTree and JumpWithPaging
        /// search this list.
        /// </summary>
        public IIdSelfTrackingCollection<TreeDetailVm> AllTreeDetails
        {
            get { return _Global.TreeDetails; }
        }

        public override bool CanShowComments
        {
            get { return true; }
        }

        /// <summary>
        /// Passed as the dialog title by ShowCommentsForm.
        /// </summary>
        public override string CommentsTitleText
        {
            get
            {
                return "Tree Damages Comments";
            }
        }

        /// <summary>
        /// The selected tree is stored in _Global rather than in a field, so the getter and setter
        /// both work through _Global.TreeDetail and _Global.SetTreeDetail.
        /// </summary>
        public TreeDetailVm CurrentTree
        {
            get
            {
                // The cached tree in _Global can drift from this form's _InstanceId when another
                // view changes it. If it no longer carries that id, look it up again among all
                // trees. If no tree carries the id, keep the cached tree and point _InstanceId at
                // it instead, so the two agree again either way.
                if (_InstanceId.HasValue && (_Global.TreeDetail == null || _Global.TreeDetail.InstanceIds.All(id => id != _InstanceId)))
                {
                    // SingleOrDefault throws if two trees share this instance id, so instance ids
                    // are assumed unique across _Global.TreeDetails.
                    var td = _Global.TreeDetails.SingleOrDefault(treeDetail => treeDetail.InstanceIds.Any(id => id == _InstanceId));
                    if (td != null)
                    {
                        _Global.SetTreeDetail(td);
                    }
                    else if (_Global.TreeDetail != null)
                    {
                        _InstanceId = _Global.TreeDetail.Id;
                    }
                }

                return _Global.TreeDetail;
            }

            set
            {
                // Reading CurrentTree may itself resync _Global, so the comparison is against the
                // resynced tree and an unchanged value causes no write.
                if (value != CurrentTree)
                {
                    _Global.SetTreeDetail(value);
                }
            }
        }

        /// <summary>
        /// Taken from whatever tree CurrentTree resolves to; a null CurrentTree makes this throw a
        /// NullReferenceException.
        /// </summary>
        public override IEnumerable<Guid> InstanceIds
        {
            get
            {
                return CurrentTree.InstanceIds;
            }
        }

        /// <summary>
        /// Reading it may build the cached PlotMeasurement on first use, which in turn reads
        /// _Global.TreeDetail.
        /// </summary>
        protected override bool IsDirty
        {
            get
            {
                // Dirty when the plot measurement or the global tree list has pending saves; the
                // plot check comes first.
                var isDirty = PlotMeasurement != null && PlotMeasurement.MustSave;

                if (!isDirty && _Global != null && _Global.TreeDetails != null)
                {
                    isDirty = _Global.TreeDetails.MustSave;
                }

                return isDirty;
            }
        }

        public bool LossIndicatorsEnabled
        {
            get
            {
                // Loss indicators are off for CMI-lite sites, and off for any tree with a damage
                // agent "O".
                return !_DataGlobal.SitePurpose.Value.IsCmiLite() && !CurrentTree.TreeDamages.Any(d => d.DamageAgent == "O");
            }
        }

        private PlotClusterVm PlotCluster
        {
            get
            {
                // Cached on first use; the category's cluster list must hold at most one cluster,
                // or SingleOrDefault throws.
                return _plotCluster
                       ?? (_plotCluster = PlotClusters[PlotMeasurement.Category].SingleOrDefault());
            }
        }

        /// <summary>
        /// Always taken for the current visit, whatever visit SiteVisitSequence names, and keyed by
        /// plot category.
        /// </summary>
        private IDictionary<PlotCategory, IdSelfTrackingCollection<PlotClusterVm>> PlotClusters
        {
            get { return _Global.GetTreePlotClusters(SiteVisitSequence.Current); }
        }

        private PlotMeasurement PlotMeasurement
        {
            get
            {
                // Cached on first use from the current visit, using the plot number of the tree
                // cached in _Global at that time. It is not refreshed if the tree later moves to
                // another plot.
                return _plotMeasurement
                       ?? (_plotMeasurement = _Global.PlotMeasurement(PlotMeasurementType,
                                                                      SiteVisitSequence.Current,
                                                                      _DomainProcessor.PlotMeasurement(_Global.TreeDetail.PlotMeasurementId)
                                                                          .PlotNumber));
            }
        }

        /// <summary>
        /// Public so it can be read and set from outside; SetCurrentTree also resets it from the
        /// newly selected tree.
        /// </summary>
        public PlotMeasurementType PlotMeasurementType { get; set; }

        public override bool ReadOnly
        {
            get { return base.ReadOnly; }

            set
            {
                base.ReadOnly = value;

                // The sample tree button stays usable in read-only mode, so earlier visits can
                // still open the sample tree view.
                if (value)
                {
                    _btnSiteTree.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Which visit this form shows. It is compared with SiteVisitSequence.Current to refuse
        /// edits, adds and deletes on earlier visits.
        /// </summary>
        private SiteVisitSequence SiteVisitSequence { get; set; }


        /// <summary>
        /// This plot measurement's own tree list. AddNewTree and DeleteCurrentTree change it and
        /// _Global.TreeDetails as two separate lists.
        /// </summary>
        private IIdSelfTrackingCollection<TreeDetailVm> TreeDetails
        {
            get { return PlotMeasurement.TreeDetailVms; }
        }

        public override string View
        {
            get { return "Tree Details"; }
        }

        /// <summary>
        /// True when any tree in the global list from the previous visit has the same number. For
        /// example, with current tree 12 and a previous-visit tree 12 in any plot, this is true, so
        /// the number is locked and the tree cannot be deleted. Matching uses only the number and
        /// the visit id.
        /// </summary>
        private bool CurrentTreeIsReMeasure
        {
            get
            {
                return
                    _Global.TreeDetails.Any(
                        td =>
                        td.Number == CurrentTree.Number && td.SiteVisitId == _Global.GetSiteVisitId(SiteVisitSequence.Previous));
            }
        }

        /// <summary>
        /// Creates a tree and places it in the plot list and the global list, then makes it
        /// current. toEnd appends it (F9 past the last tree); otherwise it is inserted next to the
        /// current tree (F3 and the Add Tree command). For example, with the current tree at index
        /// 2, the new tree lands at 3 outside an establishment visit and at 2 in one.
        /// </summary>
        private void AddNewTree(bool toEnd)
        {
            if (SiteVisitSequence != SiteVisitSequence.Current)
            {
                // Nothing is created, and callers still reopen the form on CurrentTree, which is
                // then the unchanged current tree.
                Msg.Info("Cannot add tree to previous visit.  Press F10 to view current visit then try adding again.");
                return;
            }
            // The position handed to NewTreeDetailVm is the current tree's index within this plot
            // measurement's trees, not within the global list.
            var index = TreeDetails.IndexOf(tree => tree == CurrentTree);
            var newTree = _Global.NewTreeDetailVm(PlotMeasurementType, index);
            if (toEnd)
            {
                TreeDetails.Add(newTree);
            }
            else
            {
                var currentIndex = TreeDetails.IndexOf(tree => tree == CurrentTree);
                // Outside an establishment visit the new tree goes after the current one; in an
                // establishment visit it takes the current tree's slot and pushes the current tree
                // down.
                if (!_Global.IsCurrentSiteVisitEstablishment)
                {
                    currentIndex++;
                }

                TreeDetails.Insert(currentIndex, newTree);
            }
            // Adding a tree changes the plot cluster's measurement status, so the cluster is
            // flagged for save.
            PlotCluster.SetDirty(nameof(PlotCluster.MeasurementStatus), PlotCluster.MeasurementStatus);

            // The tree must also be in the global list, or the CurrentTree lookup by the new
            // _InstanceId below would find nothing.
            _Global.TreeDetails.Add(newTree);
            // CurrentTree is cleared before _InstanceId moves to the new tree, so the next
            // CurrentTree read resyncs _Global from that id.
            CurrentTree = null;
            _InstanceId = newTree.Id;
            // The global list is rebuilt in display order: most recent visit sequence first, then
            // plot measurement type, tagging sector and tree number. A new tree therefore lands
            // among its neighbours, not at the end.
            _Global.TreeDetails =
                
                _Global.TreeDetails
                                      .OrderByDescending(vm => _Global.GetSiteVisitSequence((vm.SiteVisitId)))
                                      .ThenBy(vm => vm.PlotMeasurementType)
                                      .ThenBy(vm => vm.TaggingSectorNumber)
                                      .ThenBy(vm => vm.Number).ToIdSelfTrackingCollection(false);
        }

        /// <summary>
        /// One BindingSource over CurrentTree serves every text box and button, so they all follow
        /// the same tree object. The grids are fed separately with the tree's child collections.
        /// </summary>
        private void BindSource()
        {
            var ds = new BindingSource
            {
                DataSource = CurrentTree
            };

            _tbTaggingSector.Bind(ds);
            _tbSiteSector.Bind(ds);
            _tbDiameter.Bind(ds);
            _tbAzimuth.Bind(ds);
            _tbDistance.Bind(ds);
            _tbHeightToLiveCrown.Bind(ds);
            _tbNumber.Bind(ds);
            _tbSpecies.Bind(ds);
            _tbTotalHeight.Bind(ds);
            // Bound through the label's Visible property rather than its text, so the warning
            // shows or hides with the bound data.
            _lblIsOutOfPlot.Bind("Visible", ds, false);
            _btnIsResidual.Bind(ds);
            _btnIsWalkThrough.Bind(ds);
            _btnPlanted.Bind(ds);
            _btnHeightSource.Bind(ds);
            _btnCrownClass.Bind(ds);
            _btnBrokenTop.Bind(ds);
            _btnTreeExtantStance.Bind(ds);
            _btnDiameterSource.Bind(ds);
            _tbMeasurementMissingReason.Bind(ds);
            _tbComments.Bind(ds);

            _tbDistance.ShowFormattedString();
            _tbBarkRetention.Bind(ds);
            _tbCrownCondition.Bind(ds);
            _tbWoodCondition.Bind(ds);

            // Each grid is given the owning tree's id before it receives the tree's child
            // collection.
            _dgvLogAssessments.TreeMeasurementId = CurrentTree.Id;
            _dgvTreeDamages.TreeMeasurementId = CurrentTree.Id;
            _dgvTreeLossIndicatorVms.TreeMeasurementId = CurrentTree.Id;
            // The explicit casts throw InvalidCastException if a child collection is any other
            // IIdSelfTrackingCollection implementation.
            _dgvLogAssessments.BindSource((SYDAFEN.Common.Utility.Tracking.IdSelfTrackingCollection<SYDAFEN.Common.Domain.Data.LogAssessment>)CurrentTree.LogAssessments);
            _dgvTreeDamages.BindSource((SYDAFEN.Common.Utility.Tracking.IdSelfTrackingCollection<SYDAFEN.Common.Domain.Data.TreeDamage>)CurrentTree.TreeDamages);
            _dgvTreeLossIndicatorVms.BindSource((SYDAFEN.Common.Utility.Tracking.IdSelfTrackingCollection<SYDAFEN.Common.Domain.ViewModel.TreeDetail.TreeLossIndicatorVm>)CurrentTree.TreeLossIndicators);

            // SetSiteType runs before TreeSiteTypes is read, so the button text, "Ctrl-F5 Sample "
            // followed by the site types, reflects the freshly set value.
            CurrentTree.SetSiteType();
            _btnSiteTree.Text = @"Ctrl-F5 Sample " + CurrentTree.TreeSiteTypes;
        }

        
        /// <summary>
        /// Pushes a pending cell edit in any of the three grids into the bound collection. OnF5 and
        /// ShowSampleTree call it before Save; OnSave itself does not.
        /// </summary>
        private void CommitGridData()
        {
            if (_dgvTreeDamages.IsCurrentCellDirty)
            {
                _dgvTreeDamages.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }

            if (_dgvLogAssessments.IsCurrentCellDirty)
            {
                _dgvLogAssessments.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }

            if (_dgvTreeLossIndicatorVms.IsCurrentCellDirty)
            {
                _dgvTreeLossIndicatorVms.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Removes the current tree from the plot list and reloads the form in place on a
        /// neighbouring tree. Site trees return at once with no message, and a lone tree is refused
        /// with a message box.
        /// </summary>
        private void DeleteCurrentTree()
        {
            if (CurrentTree.IsSiteTree)
            {
                return;
            }

            var currentIndex = TreeDetails.IndexOf(td => td == CurrentTree);
            // Picks the tree to show once the current one is removed; the index is applied to the
            // list after removal. With 5 trees: current 0 gives 0, current 2 gives 2 (the old
            // index 3 slides down), and current 4 gives 3. A list of one tree gives null, and the
            // delete is refused.
            int? nextIndex = TreeDetails.Count > 1 ? (currentIndex > 0 ? currentIndex < (TreeDetails.Count - 2) ? currentIndex : currentIndex - 1 : 0) : (int?)null;

            // One more case for the rule above: with 5 trees and the current one at index 3, 3 is
            // not less than 3, so the index is 2 and the previous tree is shown.
            if (nextIndex != null)
            {
                // Removed from the plot list only. The global list keeps it, and only a tree
                // already flagged IsDeleted is removed from there below.
                TreeDetails.Remove(CurrentTree);
                PlotCluster.SetDirty(nameof(PlotCluster.MeasurementStatus), PlotCluster.MeasurementStatus);
                //See if we have a deleted tree to remove completely
                var alreadyDeletedTree = _Global.TreeDetails.SingleOrDefault(td => td.IsDeleted);
                // The SingleOrDefault above throws if more than one tree in the global list is
                // flagged deleted.
                if (alreadyDeletedTree != null)
                {
                    _Global.TreeDetails.Remove(alreadyDeletedTree);
                }

                // Read only after Remove, so nextIndex refers to the shortened list.
                var newTree = TreeDetails[nextIndex.Value];
                // Reload reads these two parameters by name; the type name string "TreeDetailVm"
                // sends SetCurrentTree down its plain tree branch.
                Reload(Injector.IsParameter(newTree.Id, "instanceId"), Injector.IsParameter(nameof(TreeDetailVm), "instanceType"));
            }
            else
            {
                MessageBox.Show(@"The last tree measurement in the list cannot be deleted from this view.  Delete it using the list view.", @"The tree measurement cannot be deleted here.");
            }
        }

       

        /// <summary>
        /// InitializeComponent runs first, so the designer controls exist before base.Initialize
        /// runs.
        /// </summary>
        protected override void Initialize()
        {
            InitializeComponent();
            base.Initialize();
        }

        /// <summary>
        /// Runs through BeginInvoke from Ctrl-G. Clearing _InstanceId while the jump dialog is open
        /// turns off CurrentTree's resync during that time, since the resync needs an id.
        /// </summary>
        protected void JumpToTree()
        {
            // Compared below with the dialog's selected id; .Value throws if this id is null.
            var plotMeasurementId = _Global.TreeDetail.TreeMeasurementId;
            var currentTreeMeasurementId = _Global.TreeDetail.Id;
            _InstanceId = null;
            var dlg = Show<JumpDlg>(Injector.IsParameter(PlotMeasurementType, "plotMeasurementType"));
            // Selecting the tree already shown only restores _InstanceId, which was cleared before
            // the dialog opened. Any other choice switches views after the dialog has closed.
            if (dlg.SelectedTreeMeasurementId == plotMeasurementId.Value)
            {
                _InstanceId = currentTreeMeasurementId;
            }
            else
            {
                _WaitCursor.Wait();
                // The jump waits until the dialog has closed. The wait cursor set just before is
                // reset at the end of JumpWithPaging.
                BeginInvoke(
                    new Action(
                        () =>
                        JumpWithPaging(dlg.PageChanged, ((MetadataDialog)dlg).Value as TreeDetailVm)));
            }
        }

        /// <summary>
        /// Opens a new FormTreeDetails on the chosen tree, then runs EscapeSequence on this one and
        /// restores the cursor. A null tree, for example a dialog value that is not a TreeDetailVm,
        /// makes tree.Id throw.
        /// </summary>
        protected void JumpWithPaging(bool pageChanged, TreeDetailVm tree)
        {
            // Indexing [0] throws if the global tree list is empty.
            var instance = this.AllTreeDetails[0];
            var saveNumber = instance.Number;

            // new TreeDetailVm().GetType().Name yields "TreeDetailVm", which the new form's
            // SetCurrentTree treats as a plain tree id.
            ViewManager.SwitchToView<FormTreeDetails>(Injector.IsParameter(tree.Id, "instanceId"), Injector.IsParameter(new TreeDetailVm().GetType().Name, "instanceType"));
            EscapeSequence();
            _WaitCursor.Default();
        }


        /// <summary>
        /// Copies each Code's Value and Description into a new LookupCode, keeping the input order.
        /// An empty list gives an empty list, and a null list throws when the foreach starts.
        /// </summary>
        protected List<LookupCode> MapCodeToLookupCode(List<Code> codes)
        {
            var lookupCodes = new List<LookupCode>();
            foreach (var code in codes)
            {
                lookupCodes.Add(new LookupCode { Value = code.Value, Description = code.Description });
            }
            return lookupCodes;
        }

        /// <summary>
        /// Lowers the shared counter after the base close logic.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            _counter--;
        }

        /// <summary>
        /// Returns true in both cases, so the key counts as handled even when no view opens.
        /// </summary>
        protected override bool OnCtrlF5()
        {
            // A tree with an empty anomaly code does not open the sample tree view.
            if (!CurrentTree.MeasurementAnomaly.IsEmptyTreeAnomalyCode())
            {
                ShowSampleTree(CurrentTree.Id);
            }
            return true;
        }

        /// <summary>
        /// Saves and leaves for the sample tree view of the given tree, which is not always the
        /// current one: the Leading Species command passes its own selection. This form closes
        /// after the new view is selected.
        /// </summary>
        private void ShowSampleTree(Guid id)
        {
            // Pending grid cell edits are committed before saving, or the last typed cell value
            // would not be saved.
            CommitGridData();
            _WaitCursor.Wait();
            Save();
            ViewManager.Select(DynamicView(_ViewMetadataProvider.ViewType("Sample Tree"), "Sample Tree", id, typeof(TreeDetailVm), Injector.IsParameter(CurrentSequence, "siteVisitSequence")));
            Close();
        }

        /// <summary>
        /// Deferred, so the key handler returns before the jump dialog opens.
        /// </summary>
        protected override bool OnCtrlG()
        {
            BeginInvoke(new Action(JumpToTree));

            return true;
        }

        /// <summary>
        /// Calculator dialogs open only when the base has not handled Enter. Which dialog opens
        /// depends on the focused box, and each is deferred through BeginInvoke so the key event
        /// finishes first.
        /// </summary>
        protected override bool OnEnterKey()
        {
            // A read-only tree number marks a previous visit or re-measure tree, and Enter opens
            // no calculators there.
            if (_tbNumber.ReadOnly)
            {
                return true;
            }
            var handled = base.OnEnterKey();
            if (!handled)
            {
                if (_tbHeightToLiveCrown.Focused || _tbTotalHeight.Focused)
                {
                    handled = true;
                    BeginInvoke(new Action(() => Show<HeightCalcDlg>()));
                }
                else if (_tbDistance.Focused)
                {
                    handled = true;
                    BeginInvoke(new Action(() =>
                    {
                        // Opened with onlyHorizontalCalculation set, so only a horizontal distance
                        // is asked for.
                        var dlg = Injector.Resolve<SlopeDistanceCalcDlg>(Injector.IsParameter(true, "onlyHorizontalCalculation"));

                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            // A null result, a value that is not a SlopeHorizontalDistance, or one
                            // with no horizontal distance leaves the box unchanged. For example,
                            // 12.5 is written using the metadata format, while 0.0005 clears the
                            // box.
                            var palVal = ((MetadataDialog)dlg).Value as SlopeHorizontalDistance;
                            if (palVal != null)
                            {
                                if (palVal.HorizontalDistance.HasValue)
                                {
                                    // Distances of 0.001 or less clear the box instead of writing
                                    // a zero.
                                    var hd = palVal.HorizontalDistance ?? 0f;
                                    _tbDistance.Text = hd > 0.001 ? hd.ToString(_tbDistance.Metadata.Format) : string.Empty;
                                }
                            }
                        }
                    }));
                }
                else if (_tbDiameter.Focused &&
                         PlotCluster.IsVariableRadius)
                {
                    handled = true;
                    BeginInvoke(
                        new Action(() =>
                                   (Injector.Resolve<IInOutCalcDlg>()).ShowDialog()));
                }
            }

            return handled;
        }

        /// <summary>
        /// Returns true whether the user says yes or no, so Esc never falls through. Only a yes
        /// runs base.OnEsc, switches the tree list to plot trees and leaves for the home or
        /// validation results screen.
        /// </summary>
        protected override bool OnEsc()
        {
            if (Msg.YN("Do you want to exit to the Home screen?\r\nTap 'No' then press F5 to return to the tree list."))
            {
                base.OnEsc();
                _Global.TreeListShowPlotTrees();
                ViewManager.ShowHomeOrValidationResults();
            }

            return true;
        }

        protected override bool OnF10()
        {
            // An establishment visit has no earlier visit to switch to, so F10 does nothing.
            if (_Global.IsCurrentSiteVisitEstablishment)
            {
                return true;
            }
            BeginInvoke(
                new Action(
                    () =>
                        {
                            // F10 toggles between the current visit and the re-measure visit. The
                            // same tree number is looked up in the other visit, and the form is
                            // reopened on that tree.
                            var nextSequence = SiteVisitSequence != SiteVisitSequence.Current
                                              ? SiteVisitSequence.Current
                                              : SiteVisitSequence.Previous;
                            var foundTree =
                                _Global.TreeDetails.FirstOrDefault(
                                td =>
                                td.Number == CurrentTree.Number &&
                                td.SiteVisitId == _Global.GetSiteVisitId(nextSequence));
                            if (foundTree != null)
                            {
                                // Both the sequence and _Global's tree are set before the switch.
                                // The switch passes only the plot measurement type, with no
                                // instance id.
                                SiteVisitSequence = nextSequence;
                                CurrentTree = foundTree;
                                this.ViewManager.SwitchToView(GetType(), Injector.IsParameter(PlotMeasurementType, "plotMeasurementType"));
                                this.Close();
                            }
                            else
                            {
                                // The same message goes to the tool tip label and to an
                                // information box.
                                _ToolTip.Set("There is no alternate data for this tree");
                                Msg.Info("There is no alternate data for this tree");
                            }
                        }));

            return true;
        }

        /// <summary>
        /// After AddNewTree, CurrentTree resolves to the new tree through the moved _InstanceId, so
        /// the new form opens on it. If AddNewTree refused because this is an earlier visit, the
        /// form reopens on the same tree.
        /// </summary>
        protected override bool OnF3()
        {
            AddNewTree(false);
            ViewManager.SwitchToView<FormTreeDetails>(Injector.IsParameter(CurrentTree.Id, "instanceId"), Injector.IsParameter(new TreeDetailVm().GetType().Name, "instanceType"));
            Close();

            return true;
        }

        /// <summary>
        /// Commits grid edits and saves, then leaves for the F5 target of the focused grid when a
        /// grid has focus, otherwise for the tree list positioned on this tree. The form closes in
        /// both cases.
        /// </summary>
        protected override bool OnF5()
        {
            CommitGridData();
            _WaitCursor.Wait();
            Save();
            if (FocusedMetadataGridView != null)
            {
                FocusedMetadataGridView.NavigateToF5View();
            }
            else
            {
                ViewManager.Select(DynamicView(_ViewMetadataProvider.ViewType("Tree Details List"), "Tree Details List", CurrentTree.Id, typeof(TreeDetailVm)));
            }
            Close();

            return true;
        }

        /// <summary>
        /// F8 steps to the previous tree of the same visit.
        /// </summary>
        protected override bool OnF8()
        {
            ShowAdjoiningTree(false);

            return true;
        }

        /// <summary>
        /// F9 steps to the next tree, and past the last tree of the current visit it adds one.
        /// </summary>
        protected override bool OnF9()
        {
            ShowAdjoiningTree(true);

            return true;
        }

        /// <summary>
        /// Log assessments are off for CMI-lite sites and for site purpose R.
        /// </summary>
        private bool IsLogAssessmentEnabledForSite
        {
            get { return !_DataGlobal.SitePurpose.Value.IsCmiLite() && _DataGlobal.SitePurpose != SitePurpose.R; }
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            // The diameter tool flag must be set on the metadata before PreOnLoad and base.OnLoad
            // apply it to the controls.
            if (PlotMeasurement.IsVariableRadius)
            {
                ((TreeDetailsViewMetadata)_Metadata).Diameter.HasTool = true;
            }
            PreOnLoad();

            // OnTextChanged acts only on a control whose Name is "Tree Extant Stance"; the stance
            // button is also wired straight to OnTreeExtantStanceChange below.
            _btnBrokenTop.TextChanged += OnTextChanged;
            _btnTreeExtantStance.TextChanged += OnTextChanged;
            _btnSiteTree.Click += OnShowSiteTree;
            // Asks for confirmation when the tree number box is left with pending edits.
            _tbNumber.Validating += OnNumberValidating;
            _btnTreeExtantStance.TextChanged += OnTreeExtantStanceChange;
            // The damages grid drives the loss indicator grid and its label, so it is wired to
            // them before the grids load.
            _dgvTreeDamages.TreeLossGrid = _dgvTreeLossIndicatorVms;
            _dgvTreeDamages.TreeLossGridLabel = _lblLossIndicator;



            base.OnLoad(sender, e);

            // Comment sources need CurrentTree's number and species, so they are built only when a
            // tree exists.
            if (CurrentTree != null)
            {
                SetupComments();
            }

            // These site-purpose settings are the starting state; the anomaly handler later
            // applies the same site rules combined with the anomaly code.
            _dgvTreeDamages.Enabled = !_DataGlobal.SitePurpose.Value.IsCmiLite();
            _dgvLogAssessments.Enabled = IsLogAssessmentEnabledForSite;
            _dgvTreeLossIndicatorVms.Enabled = LossIndicatorsEnabled;


            // Binding comes after base.OnLoad and the grid settings, then PostOnLoad runs on the
            // bound controls.
            BindSource();
            PostOnLoad();

            /* http://stackoverflow.com/questions/2216075/net-event-ordering-control-onload-paint-etc
             * onload executes before repaint and ui repaint is queued by using invoke
             */
            BeginInvoke(new Action(() =>
            {
                SetTreeNumberEnabled();
                SetFirstFocusedControl();
            }));


            // Goes through the overridden setter, which also keeps the sample tree button enabled.
            ReadOnly = CurrentTree.IsReadOnly;

            // The anomaly and stance rules run once by hand at load, and only for editable trees,
            // because read-only forms keep controls as ReadOnly set them.
            if (!ReadOnly)
            {
                _tbMeasurementMissingReason.TextChanged += OnMeasurementMissingReasonTextChanged;
                OnMeasurementMissingReasonTextChanged(null, EventArgs.Empty);
                OnTreeExtantStanceChange(this, EventArgs.Empty);
            }
            // Attached last, so text set by binding during load does not mark the species as
            // changed.
            _tbSpecies.TextChanged += OnSpeciesTextChanged;
        }

        private void SetTreeNumberEnabled()
        {
            // The tree number is locked for previous visits and for trees that also exist in the
            // re-measure visit.
            _tbNumber.ReadOnly = SiteVisitSequence != SiteVisitSequence.Current || CurrentTreeIsReMeasure;
        }
        
        /// <summary>
        /// Focus goes to the tagging sector when the number is locked, otherwise to the number with
        /// its text selected for overtyping.
        /// </summary>
        private void SetFirstFocusedControl()
        {
            if (_tbNumber.ReadOnly)
            {
                _tbTaggingSector.Focus();
            }
            else
            {
                _tbNumber.Focus();
                _tbNumber.SelectAll();
            }                       
        }

        /// <summary>
        /// Recomputes the enabled state of the grids and of every top-level control from the
        /// anomaly code, then clears tree properties for the code and, for "Z", hands off to
        /// _Global.
        /// </summary>
        private void OnMeasurementMissingReasonTextChanged(object sender, EventArgs e)
        {
            // Codes are compared upper-case, except the "D" check below, which reads the raw text.
            var code = _tbMeasurementMissingReason.Text.ToUpper();
            // Grids and most fields stay enabled only when an anomaly code is entered and it is
            // not "Z". An empty code counts as "no measurement" here.
            var isEnabled = !code.IsEmptyTreeAnomalyCode() && code != "Z";


            // Each grid needs both the anomaly rule and its own site rule, the same site rules
            // OnLoad used.
            _dgvLogAssessments.SetEnabled(isEnabled && IsLogAssessmentEnabledForSite);
            _dgvTreeDamages.SetEnabled(isEnabled && !_DataGlobal.SitePurpose.Value.IsCmiLite());
            _dgvTreeLossIndicatorVms.SetEnabled(isEnabled && LossIndicatorsEnabled);
            if (!isEnabled)
            {
                var meta = (TreeDetailsViewMetadata)_Metadata;
                // With the measurement disabled, only species, tagging sector and the anomaly box
                // stay enabled. Code "D" also keeps diameter, azimuth and distance. Grids are left
                // to the SetEnabled calls above.
                var enabledcontrols = new List<string>
                                {
                                    meta.Species.Property,
                                    meta.TaggingSectorNumber.Name,
                                    meta.MeasurementAnomaly.Name
                                };
                if (_tbMeasurementMissingReason.Text == "D")
                {
                    enabledcontrols.Add(meta.Diameter.Name);
                    enabledcontrols.Add(meta.Azimuth.Name);
                    enabledcontrols.Add(meta.Distance.Name);
                }

                // Matching is by control Name against the metadata entries' Name, or Property for
                // species, so a control whose Name differs is disabled here.
                Controls.Cast<Control>().ForEach(ctrl =>
                                                         {
                                                             if (!(ctrl is IMetadataGridView))
                                                                 ctrl.Enabled = enabledcontrols.Contains(ctrl.Name);
                                                         });
            }
            else
            {
                // Every top-level control other than a grid, labels included, is enabled; the
                // lines below then narrow a few of them again.
                Controls.Cast<Control>().ForEach(ctrl =>
                {
                    if (!(ctrl is IMetadataGridView))
                        ctrl.Enabled = isEnabled;
                });
            }

            // Planted also needs its own metadata to allow it.
            _btnPlanted.Enabled = _btnPlanted.Metadata.Enabled && isEnabled;

            // Crown class and height to live crown need both the general enable above and the
            // stance and anomaly rule; the stance handler applies the same rule on its own.
            _btnCrownClass.Enabled = _btnCrownClass.Enabled &&
                _DomainProcessor.TreeCrownClassEnabled(CurrentTree.TreeExtantStance, _tbMeasurementMissingReason.Text);
            _tbHeightToLiveCrown.Enabled = _tbHeightToLiveCrown.Enabled &&
                _DomainProcessor.TreeHeightToLiveCrownEnabled(CurrentTree.TreeExtantStance, _tbMeasurementMissingReason.Text);

            // Early tree properties are cleared for the new code before any Z-mode handling runs.
            _DomainProcessor.ClearEarlyTreePropertiesForMode(code, CurrentTree);

            // The previous value (UndoValue) is passed so Z-mode handling can compare or restore
            // it; the box is refreshed afterwards.
            if (code == "Z")
            {
                _Global.HandleZmodeChange(this, _tbMeasurementMissingReason.UndoValue, null, () => _tbMeasurementMissingReason.Refresh());
            }
        }


        private void OnNumberValidating(object sender, CancelEventArgs e)
        {
            // Declining the tree number change undoes every pending number edit, not just the
            // latest one, until the undo stack holds none for this box.
            if (_undoManager.HasUndoFor(_tbNumber))
            {
                if (!Msg.YN("Are you sure you want to change the tree number?"))
                {
                    do
                    {
                        OnCtrlZ();
                    } while (_undoManager.HasUndoFor(_tbNumber));
                }
            }
        }

        /// <summary>
        /// The list of trees to flag is taken before the save. Flagging runs after the save, and
        /// the save result is returned whatever the flagging does.
        /// </summary>
        protected override bool OnSave()
        {
            // Hide all the Trees being edited on this view by marking them as being validated
            // This way the save process on the TreeDetail will not update the User id for the tree to prevent marking them as
            // being edited on this view by other users (i.e. after a data merge).
            var alterableTreeDetails = TreeDetails.Where(td => td.ItemInTreeMustValidate()).ToList();

            // Saves by the plot measurement type of the tree held in _Global, passing null for the
            // second argument.
            var saveOk = _Global.SavePlotMeasurement(_Global.TreeDetail.PlotMeasurementType, null);

            if (alterableTreeDetails.Any())
            {
                PlotMeasurement.MustValidate = true;
                PlotMeasurement.TreeDetailVms.MustValidate = true;
                alterableTreeDetails.ForEach(mv => mv.SetTreeMustValidate(true));

                // Single throws unless exactly one plot cluster of this category carries the plot
                // measurement's id.
                _Global.PlotClusters[PlotMeasurement.Category].Single(pc => pc.Id == PlotMeasurement.Id).MustValidate = true;
            }

            return saveOk;
        }

        /// <summary>
        /// A click on the sample tree button follows the Ctrl-F5 path, including its anomaly check.
        /// </summary>
        private void OnShowSiteTree(object sender, EventArgs e)
        {
            OnCtrlF5();
        }

        /// <summary>
        /// Attached last in OnLoad, so only edits after loading report a species change for this
        /// tree and plot measurement.
        /// </summary>
        private void OnSpeciesTextChanged(object sender, EventArgs e)
        {
            _DomainProcessor.SetSpeciesWasChanged(CurrentTree, PlotMeasurement);
        }

        /// <summary>
        /// Shared by the broken top and stance buttons; only the stance name leads to any action.
        /// </summary>
        private void OnTextChanged(object sender, EventArgs e)
        {
            var control = (Control) sender;
            switch (control.Name)
            {
                case "Tree Extant Stance":
                {
                    OnTreeExtantStanceChange(sender, e);
                }
                    break;
            }
        }

        /// <summary>
        /// Uses the stance button's current text and the tree's stored anomaly, whereas the anomaly
        /// handler uses the stored stance and the anomaly box's text.
        /// </summary>
        private void OnTreeExtantStanceChange(object sender, EventArgs e)
        {
            _tbHeightToLiveCrown.Enabled = _DomainProcessor.TreeHeightToLiveCrownEnabled(_btnTreeExtantStance.Text, CurrentTree.MeasurementAnomaly);
            _btnCrownClass.Enabled = _DomainProcessor.TreeCrownClassEnabled(_btnTreeExtantStance.Text, CurrentTree.MeasurementAnomaly);
        }

        /// <summary>
        /// This form adds no checks of its own; it always reports success.
        /// </summary>
        protected override bool OnValidate()
        {
            return true;
        }

        /// <summary>
        /// Shows another tree in this same form. A null instance id keeps the current tree, or
        /// falls back to the plot's last tree when there is none.
        /// </summary>
        private void Reload(params InjectorParameter[] parameters)
        {
            // Both parameters must be present, or Single throws.
            var instanceId = (Guid?)parameters.Single(param => param.Name == "instanceId").Value;
            var instanceType = (string)parameters.Single(param => param.Name == "instanceType").Value;
            if (instanceId != null)
            {
                SetCurrentTree(instanceId.Value, instanceType);
            }
            else if (CurrentTree == null)
            {
                CurrentTree = TreeDetails.LastOrDefault();
            }

            // Rebinding is untracked and undo is cleared, so switching trees leaves no undo steps
            // that cross trees.
            BindUntracked(CurrentTree, BindSource);
            Refresh();
            _Undo.Clear();
            SetTreeNumberEnabled();
            SetFirstFocusedControl();
        }

        /// <summary>
        /// Resolves a tree from an id of the given type, then reselects the same tree object from
        /// the current visit's plot measurement list.
        /// </summary>
        public void SetCurrentTree(Guid instanceId, string instanceType)
        {
            // The id may belong to a log assessment, damage or loss indicator; the tree owning
            // that child is selected. Each lookup throws unless exactly one match exists.
            if (instanceType == typeof(LogAssessment).Name)
            {
                // The inner lookup is evaluated again for each tree tested, and its Single throws
                // unless exactly one log assessment carries the id.
                CurrentTree = AllTreeDetails.Single(treeDetail => AllTreeDetails.SelectMany(td => td.LogAssessments).Single(la => la.Id == instanceId).TreeMeasurementId == treeDetail.Id);
            }
            else if (instanceType == typeof(TreeDamage).Name)
            {
                CurrentTree = AllTreeDetails.Single(treeDetail => AllTreeDetails.SelectMany(td => td.TreeDamages).Single(la => la.Id == instanceId).TreeMeasurementId == treeDetail.Id);
            }
            else if (instanceType == typeof(TreeLossIndicatorVm).Name)
            {
                CurrentTree = AllTreeDetails.Single(treeDetail => AllTreeDetails.SelectMany(td => td.TreeLossIndicators).Single(la => la.Id == instanceId).TreeMeasurementId == treeDetail.Id);
            }
            else
            {
                // Any other type name, such as "TreeDetailVm", is taken as a tree id.
                _Global.SetTreeDetail(AllTreeDetails.Single(treeDetail => treeDetail.Id == instanceId));
            }

            PlotMeasurementType = CurrentTree.PlotMeasurementType;
            // Fill the TreeDetails collection with the requested visit sequence.
            var plotMeasurement = _DomainProcessor.PlotMeasurement(CurrentTree.PlotMeasurementId);
            plotMeasurement = _Global.PlotMeasurement(plotMeasurement.MeasurementType, SiteVisitSequence.Current, plotMeasurement.PlotNumber); 
            // Single throws unless the selected tree is in that current-visit plot measurement's
            // list.
            CurrentTree = _Global.SetTreeDetail(plotMeasurement.TreeDetailVms.Single(td => td.Id == CurrentTree.Id));
        }

        /// <summary>
        /// Runs base.SetMetadata first, then gives each label and its control the same metadata
        /// entry, so captions and editors describe the same field.
        /// </summary>
        protected override void SetMetadata()
        {
            base.SetMetadata();
            var meta = (TreeDetailsViewMetadata)_Metadata;
            this._btnSiteTree.SetMetadata(meta.TreeSiteTypes);
            _lblAzimuth.SetMetadata(meta.Azimuth);
            _tbAzimuth.SetMetadata(meta.Azimuth);
            _lblBarkRetention.SetMetadata(meta.BarkRetention);
            _tbBarkRetention.SetMetadata(meta.BarkRetention);
            _lblCrownCondition.SetMetadata(meta.CrownCondition);
            _tbCrownCondition.SetMetadata(meta.CrownCondition);
            _lblWoodCondition.SetMetadata(meta.WoodCondition);
            _tbWoodCondition.SetMetadata(meta.WoodCondition);
            _lblDistance.SetMetadata(meta.Distance);
            _tbDistance.SetMetadata(meta.Distance);
            _lblBrokenTop.SetMetadata(meta.IsBrokenTop);
            _btnBrokenTop.SetMetadata(meta.IsBrokenTop);
            _lblCrownClass.SetMetadata(meta.CrownClass);
            _btnCrownClass.SetMetadata(meta.CrownClass);
            _lblDiameter.SetMetadata(meta.Diameter);
            _tbDiameter.SetMetadata(meta.Diameter);
            _btnDiameterSource.SetMetadata(meta.DiameterSource);
            _lblDiameterSource.SetMetadata(meta.DiameterSource);
            _btnHeightSource.SetMetadata(meta.HeightSource);
            _lblHeightSource.SetMetadata(meta.HeightSource);
            // Both source labels are overridden after metadata is applied, so metadata text does
            // not replace them.
            _lblHeightSource.Text = _lblDiameterSource.Text = @"M/E";
            _lblHeightToLiveCrown.SetMetadata(meta.HeightToLiveCrown);
            _tbHeightToLiveCrown.SetMetadata(meta.HeightToLiveCrown);
            _lblIsResidual.SetMetadata(meta.ResidualCode);
            _btnIsResidual.SetMetadata(meta.ResidualCode);
            _lblIsWalkThrough.SetMetadata(meta.WalkthroughCode);
            _btnIsWalkThrough.SetMetadata(meta.WalkthroughCode);
            _lblPlanted.SetMetadata(meta.IsPlanted);
            _btnPlanted.SetMetadata(meta.IsPlanted);
            _lblNumber.SetMetadata(meta.Number);
            _tbNumber.SetMetadata(meta.Number);

            _lblIsOutOfPlot.SetMetadata(meta.IsOutOfPlot);
            _lblSpecies.SetMetadata(meta.Species);
            _tbSpecies.SetMetadata(meta.Species);
            _lblTotalHeight.SetMetadata(meta.TotalHeight);
            _tbTotalHeight.SetMetadata(meta.TotalHeight);
            _lblTreeExtantStance.SetMetadata(meta.TreeExtantStance);
            _btnTreeExtantStance.SetMetadata(meta.TreeExtantStance);
            _tbTaggingSector.SetMetadata(meta.TaggingSectorNumber);
            _lblTaggingSector.SetMetadata(meta.TaggingSectorNumber);
            _tbSiteSector.SetMetadata(meta.SiteSectorNumber);
            _lblSiteSector.SetMetadata(meta.SiteSectorNumber);

            _lblLogGrades.SetMetadata(meta.LogAssessments);
            _dgvLogAssessments.SetMetadata(meta.LogAssessments);
            _lblDamageAgents.SetMetadata(meta.TreeDamages);
            _dgvTreeDamages.SetMetadata(meta.TreeDamages);

            _lblLossIndicator.SetMetadata(meta.TreeLossIndicators);
            _dgvTreeLossIndicatorVms.SetMetadata(meta.TreeLossIndicators);

            _lblMeasurementMissingReason.SetMetadata(meta.MeasurementAnomaly);
            _tbMeasurementMissingReason.SetMetadata(meta.MeasurementAnomaly);
            _lblComments.SetMetadata(meta.Comments);
            _tbComments.SetMetadata(meta.Comments);
        }

        /// <summary>
        /// Rebuilt from scratch each time. The tree entry's suffix is, for example, " - Tree#: 7,
        /// Species: " followed by the tree's species value.
        /// </summary>
        private void SetupComments()
        {
            CommentSources.Clear();
            // Plot comments come first (order -1), then this tree's comments (order 0), labelled
            // with tree number and species.
            CommentSources.Add(new CommentSource(_COMMENT_PARENT_LABEL, _COMMENT_F4_BUTTON_LABEL, PlotMeasurement, string.Empty, -1));
            // The literals here match the tree detail label values.
            CommentSources.Add(new CommentSource("Tree Detail", "Tree Detail",
                                                 CurrentTree,
                                                 " - Tree#: " + CurrentTree.Number +
                                                 ", Species: " + CurrentTree.Species, 0));

        }

        /// <summary>
        /// Moves in one direction, skipping trees from other visits. Example: with trees [A visit
        /// 1, B visit 2, C visit 1] and A current, F9 skips B and opens C, while F8 reaches -1 and
        /// only sets the tool tip.
        /// </summary>
        private void ShowAdjoiningTree(bool showNextTree)
        {
            var treeIndex = TreeDetails.IndexOf(td => td == CurrentTree);
            var treeIncrement = showNextTree ? 1 : -1;
            treeIndex += treeIncrement;
            // Trees of other visits are skipped, so F8/F9 stay within the current tree's visit.
            // The loop stops at -1 or at Count when no same-visit tree remains in that direction.
            while (treeIndex < TreeDetails.Count && treeIndex > -1 && TreeDetails[treeIndex].SiteVisitId != CurrentTree.SiteVisitId)
            {
                treeIndex += treeIncrement;
            }
            if (treeIndex == -1)
            {
                _ToolTip.Set($"You are on the first tree of the {SiteVisitSequence} visit.");
            }
            else if ((treeIndex == TreeDetails.Count) && TreeDetails.Any())
            {
                if (SiteVisitSequence != SiteVisitSequence.Current)
                {
                    _ToolTip.Set($"You are on the last tree of the {SiteVisitSequence} visit.");
                }
                else
                {
                    // A placeholder last tree blocks adding another until it has been edited.
                    if (TreeDetails.Last().IsPlaceHolder)
                    {
                        _ToolTip.Set("Please edit the information for this tree before adding another.", ErrorType.Error);
                    }
                    else
                    {
                        AddNewTree(true);
                        ViewManager.SwitchToView<FormTreeDetails>(Injector.IsParameter(CurrentTree.Id, "instanceId"), Injector.IsParameter(new TreeDetailVm().GetType().Name, "instanceType"));
                        Close();
                    }
                }
            }
            else
            {
                CurrentTree = TreeDetails[treeIndex];
                ViewManager.SwitchToView<FormTreeDetails>(Injector.IsParameter(TreeDetails[treeIndex].Id, "instanceId"), Injector.IsParameter(new TreeDetailVm().GetType().Name, "instanceType"));
                Close();
            }
        }

        /// <summary>
        /// The status shown is built from _DataGlobal by TreeCommandActionHandler. The switch runs
        /// only when the base has not handled the chosen action, and actions not listed keep the
        /// base's handled value.
        /// </summary>
        protected override CommandAction ShowCommandForm(out bool handled, CommandFormStatus status)
        {
            CommandFormStatus commandFormStatus = new TreeCommandActionHandler().SetupCommandForm(_DataGlobal);

            var commandAction = base.ShowCommandForm(out handled, commandFormStatus);

            if (!handled)
            {
                switch (commandAction)
                {
                    case CommandAction.CannedNotes:
                        // Canned notes are appended to the tree's comments by ShowCannedNotes.
                        ShowCannedNotes();
                        handled = true;
                        break;

                    // Follows the same path as F3: insert next to the current tree, reopen the
                    // form on it, close this one.
                    case CommandAction.AddTree:
                        handled = true;
                        AddNewTree(false);
                        ViewManager.SwitchToView<FormTreeDetails>(Injector.IsParameter(CurrentTree.Id, "instanceId"), Injector.IsParameter(new TreeDetailVm().GetType().Name, "instanceType"));
                        Close();
                        break;

                    case CommandAction.DeleteTree:
                        // Delete is handled only when the plot has trees. Previous-visit and
                        // re-measure trees are refused, and the confirm dialog defaults to No.
                        handled = TreeDetails.Any();
                        if (!handled)
                            break;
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
                        DialogResult dlgResult = MessageBox.Show(@"Do you want to delete the current Tree?", "Tree Delete",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                        if (dlgResult != DialogResult.Yes)
                            break;
                        DeleteCurrentTree();
                        break;

                    case CommandAction.LeadingSpecies:
                        // A confirmed selection opens that tree's sample view, which saves and
                        // closes this form.
                        var selectFromMap =
                            Show<DlgLeadingSpecies>(Injector.IsParameter(CurrentTree.IsReadOnly, "isReadOnly"));
                        if (selectFromMap.DialogResult == DialogResult.OK)
                        {
                            ShowSampleTree(selectFromMap.SelectedTreeMeasurementInstanceId);
                        }
                        handled = true;
                        break;

                    case CommandAction.StemMap:
                        // The stem map is not offered for ground-call sites.
                        if (!_DataGlobal.SitePurpose.IsGroundCall())
                        {
                            // The stem map form is disposed as soon as Show returns.
                            var form = Show<FormStemMap>(Injector.IsParameter(PlotMeasurementType, "plotMeasurementType"));
                            form.Dispose();
                        }
                        handled = true;
                        break;

                    case CommandAction.UnmeasurableTreeData:
                        // Unmeasurable tree data is handled by the F12 key handler.
                        OnF12();
                        handled = true;
                        break;

                    case CommandAction.InOutCalc:
                        var dlg = Show<InOutCalcDlg>();
                        dlg.Dispose();
                        handled = true;
                        break;

                    // The function key commands reuse the key handlers, and handled takes their
                    // return value.
                    case CommandAction.F2:
                        handled = OnF2();
                        break;

                    case CommandAction.F3:
                        handled = OnF3();
                        break;

                    case CommandAction.F4:
                        handled = OnF4();
                        break;

                    case CommandAction.F5:
                        handled = OnF5();
                        break;

                    case CommandAction.EditNotes:
                        handled = true;
                        // Switches to the notes view without closing this form.
                        ViewManager.SwitchToView<FormTreeNotes>(Injector.IsParameter(CurrentTree.Id, "instanceId"), Injector.IsParameter(new TreeDetailVm().GetType().Name, "instanceType"));
                        break;

                    case CommandAction.F8:
                        handled = OnF8();
                        break;

                    case CommandAction.F9:
                        handled = OnF9();
                        break;
                }
            }

            return commandAction;
        }

        public override void ShowCommentsForm()
        {
            // Comments open only for an editable tree.
            if (CurrentTree != null && !CurrentTree.IsReadOnly)
            {
                // Passes the sources built in SetupComments and always the current visit sequence.
                Show<CommentsDlg>(Injector.IsParameter(CommentSources, "comments"),
                    Injector.IsParameter(CommentsTitleText, "commentsTitle"), Injector.IsParameter(SiteVisitSequence.Current, "siteVisitSequence"));
            }
        }

        private void ShowCannedNotes()
        {
            // Notes are appended with a leading space, and only for editable trees.
            if (ReadOnly || CurrentTree.IsReadOnly)
            {
                Msg.Info("Cannot edit notes for previous visits.");
                return;
            }

            var dlg = Show<CannedNoteDlg>();
            if (dlg.DialogResult == DialogResult.OK && CurrentTree != null && !dlg.SelectedNote.IsNullOrEmpty())
            {
                // Example: comments "abc" and note "xyz" give "abc xyz". Null comments give "
                // xyz", because C# concatenation treats null as empty.
                CurrentTree.Comments += " " + dlg.SelectedNote;
            }
        }

        /// <summary>
        /// Disposes the designer container when there is one, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout for a 640 by 480 borderless form. The three grids are wrapped in
        /// BeginInit and EndInit while their properties are set. KeyPreview is on, so the form sees
        /// key presses before the focused control, which the function key handlers depend on.
        /// </summary>
        private void InitializeComponent()
        {
            this._lblDamageAgents = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblNumber = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblSpecies = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblLogGrades = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblLossIndicator = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblMeasurementMissingReason = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._dgvTreeDamages = new SYDAFEN.Common.Grid.TreeDetail.TreeDamagesGrid();
            this._dgvLogAssessments = new SYDAFEN.Common.Grid.TreeDetail.LogAssessmentsGrid();
            this._dgvTreeLossIndicatorVms = new SYDAFEN.Common.Grid.TreeDetail.TreeLossIndicatorVmsGrid();
            this._btnSiteTree = new SYDAFEN.Common.UI.Buttons.MetadataButton();
            this._tbDistance = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._tbAzimuth = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._btnHeightSource = new SYDAFEN.Common.UI.Buttons.CodeButton();
            this._btnDiameterSource = new SYDAFEN.Common.UI.Buttons.CodeButton();
            this._btnTreeExtantStance = new SYDAFEN.Common.UI.Buttons.TreeStanceButton();
            this._tbHeightToLiveCrown = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._tbDiameter = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._tbTotalHeight = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._tbSpecies = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._tbNumber = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this.lbTooltip = new SYDAFEN.Common.UI.Labels.ToolTipLabel();
            this._btnIsWalkThrough = new SYDAFEN.Common.UI.Buttons.CodeButton();
            this._btnIsResidual = new SYDAFEN.Common.UI.Buttons.CodeButton();
            this._lblIsResidual = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblHeightToLiveCrown = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._btnBrokenTop = new SYDAFEN.Common.UI.Buttons.CodeButton();
            this._btnCrownClass = new SYDAFEN.Common.UI.Buttons.CodeButton();
            this._lblIsOutOfPlot = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblIsWalkThrough = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblTreeExtantStance = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblDiameterSource = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblDiameter = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblTotalHeight = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblHeightSource = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblCrownClass = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblAzimuth = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblDistance = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblBrokenTop = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._lblSiteSector = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbSiteSector = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblTaggingSector = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbTaggingSector = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._tbMeasurementMissingReason = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblComments = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbComments = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._tbBarkRetention = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblBarkRetention = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbCrownCondition = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblCrownCondition = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._tbWoodCondition = new SYDAFEN.Common.UI.Textboxes.MetadataTextBox();
            this._lblWoodCondition = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            this._btnPlanted = new SYDAFEN.Common.UI.Buttons.CodeButton();
            this._lblPlanted = new SYDAFEN.Common.UI.Labels.MetadataLabel();
            ((System.ComponentModel.ISupportInitialize)(this._dgvTreeDamages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._dgvLogAssessments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._dgvTreeLossIndicatorVms)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblNumber
            // 
            this._lblNumber.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblNumber.Location = new System.Drawing.Point(2, 37);
            this._lblNumber.Name = "_lblNumber";
            this._lblNumber.Size = new System.Drawing.Size(60, 24);
            this._lblNumber.Text = "Tree #";
            // 
            // _lblSpecies
            // 
            this._lblSpecies.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblSpecies.Location = new System.Drawing.Point(292, 36);
            this._lblSpecies.Name = "_lblSpecies";
            this._lblSpecies.Size = new System.Drawing.Size(64, 26);
            this._lblSpecies.Text = "Species";
            // 
            // _lblLossIndicator
            // 
            this._lblLossIndicator.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblLossIndicator.Location = new System.Drawing.Point(15, 184);
            this._lblLossIndicator.Name = "_lblLossIndicator";
            this._lblLossIndicator.Size = new System.Drawing.Size(220, 22);
            this._lblLossIndicator.Text = "Loss Indicators";
            // 
            // _dgvTreeLossIndicatorVms
            // 
            this._dgvTreeLossIndicatorVms.AllowF4 = false;
            this._dgvTreeLossIndicatorVms.AllowFocus = true;
            this._dgvTreeLossIndicatorVms.AllowUserToAddRows = false;
            this._dgvTreeLossIndicatorVms.AllowUserToDeleteRows = false;
            this._dgvTreeLossIndicatorVms.AutoGenerateColumns = false;
            this._dgvTreeLossIndicatorVms.AutoSize = false;
            this._dgvTreeLossIndicatorVms.AutoSizeColumnsMode = SYDAFEN.Mobile.Grid.Enums.DataGridViewAutoSizeColumnsMode.NotSet;
            this._dgvTreeLossIndicatorVms.BackColor = System.Drawing.Color.Black;
            this._dgvTreeLossIndicatorVms.CannotAddRows = false;
            this._dgvTreeLossIndicatorVms.CellPaintingHandled = false;
            this._dgvTreeLossIndicatorVms.ColumnHeadersHeight = 0;
            this._dgvTreeLossIndicatorVms.ContextMenuShowing = false;
            this._dgvTreeLossIndicatorVms.GotFocusThroughMouseClick = false;
            this._dgvTreeLossIndicatorVms.Initialized = false;
            this._dgvTreeLossIndicatorVms.InsertingRow = false;
            this._dgvTreeLossIndicatorVms.Location = new System.Drawing.Point(10, 212);
            this._dgvTreeLossIndicatorVms.MaxNumRowsInView = 0;
            this._dgvTreeLossIndicatorVms.MaxScrollingPanelColumnIndex = 0;
            this._dgvTreeLossIndicatorVms.Name = "_dgvTreeLossIndicatorVms";
            this._dgvTreeLossIndicatorVms.ReadOnly = false;
            this._dgvTreeLossIndicatorVms.RowHeadersVisible = false;
            this._dgvTreeLossIndicatorVms.RowHeight = 35;
            this._dgvTreeLossIndicatorVms.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this._dgvTreeLossIndicatorVms.ShowToolTips = false;
            this._dgvTreeLossIndicatorVms.Size = new System.Drawing.Size(220, 200);
            this._dgvTreeLossIndicatorVms.TabIndex = 21;
            this._dgvTreeLossIndicatorVms.TreeMeasurementId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this._dgvTreeLossIndicatorVms.TurboMode = false;
            this._dgvTreeLossIndicatorVms.Undoing = false;
            // 
            // _lblDamageAgents
            // 
            this._lblDamageAgents.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblDamageAgents.Location = new System.Drawing.Point(270, 184);
            this._lblDamageAgents.Name = "_lblDamageAgents";
            this._lblDamageAgents.Size = new System.Drawing.Size(170, 22);
            this._lblDamageAgents.Text = "Damage &Agents";
            // 
            // _dgvTreeDamages
            // 
            this._dgvTreeDamages.AllowF4 = false;
            this._dgvTreeDamages.AllowFocus = true;
            this._dgvTreeDamages.AllowUserToAddRows = false;
            this._dgvTreeDamages.AllowUserToDeleteRows = false;
            this._dgvTreeDamages.AutoGenerateColumns = false;
            this._dgvTreeDamages.AutoSize = false;
            this._dgvTreeDamages.AutoSizeColumnsMode = SYDAFEN.Mobile.Grid.Enums.DataGridViewAutoSizeColumnsMode.NotSet;
            this._dgvTreeDamages.BackColor = System.Drawing.Color.Black;
            this._dgvTreeDamages.CannotAddRows = false;
            this._dgvTreeDamages.CellPaintingHandled = false;
            this._dgvTreeDamages.ColumnHeadersHeight = 0;
            this._dgvTreeDamages.ContextMenuShowing = false;
            this._dgvTreeDamages.GotFocusThroughMouseClick = false;
            this._dgvTreeDamages.Initialized = false;
            this._dgvTreeDamages.InsertingRow = false;
            this._dgvTreeDamages.Location = new System.Drawing.Point(280, 212);
            this._dgvTreeDamages.MaxNumRowsInView = 0;
            this._dgvTreeDamages.MaxScrollingPanelColumnIndex = 0;
            this._dgvTreeDamages.Name = "_dgvTreeDamages";
            this._dgvTreeDamages.ReadOnly = false;
            this._dgvTreeDamages.RowHeadersVisible = false;
            this._dgvTreeDamages.RowHeight = 35;
            this._dgvTreeDamages.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this._dgvTreeDamages.ShowToolTips = false;
            this._dgvTreeDamages.Size = new System.Drawing.Size(100, 200);
            this._dgvTreeDamages.TabIndex = 22;
            this._dgvTreeDamages.TreeMeasurementId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this._dgvTreeDamages.TurboMode = false;
            this._dgvTreeDamages.Undoing = false;
            // 
            // _lblLogGrades
            // 
            this._lblLogGrades.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblLogGrades.Location = new System.Drawing.Point(450, 184);
            this._lblLogGrades.Name = "_lblLogGrades";
            this._lblLogGrades.Size = new System.Drawing.Size(280, 22);
            this._lblLogGrades.Text = "Net Factor     Edit Row(F8) ";
            // 
            // _dgvLogAssessments
            // 
            this._dgvLogAssessments.AllowF4 = false;
            this._dgvLogAssessments.AllowFocus = true;
            this._dgvLogAssessments.AllowUserToAddRows = false;
            this._dgvLogAssessments.AllowUserToDeleteRows = false;
            this._dgvLogAssessments.AutoGenerateColumns = false;
            this._dgvLogAssessments.AutoSize = false;
            this._dgvLogAssessments.AutoSizeColumnsMode = SYDAFEN.Mobile.Grid.Enums.DataGridViewAutoSizeColumnsMode.NotSet;
            this._dgvLogAssessments.BackColor = System.Drawing.Color.Black;
            this._dgvLogAssessments.CannotAddRows = false;
            this._dgvLogAssessments.CellPaintingHandled = false;
            this._dgvLogAssessments.ColumnHeadersHeight = 0;
            this._dgvLogAssessments.ContextMenuShowing = false;
            this._dgvLogAssessments.GotFocusThroughMouseClick = false;
            this._dgvLogAssessments.Initialized = false;
            this._dgvLogAssessments.InsertingRow = false;
            this._dgvLogAssessments.Location = new System.Drawing.Point(440, 212);
            this._dgvLogAssessments.MaxNumRowsInView = 0;
            this._dgvLogAssessments.MaxScrollingPanelColumnIndex = 0;
            this._dgvLogAssessments.Name = "_dgvLogAssessments";
            this._dgvLogAssessments.ReadOnly = false;
            this._dgvLogAssessments.RowHeadersVisible = false;
            this._dgvLogAssessments.RowHeight = 35;
            this._dgvLogAssessments.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this._dgvLogAssessments.ShowToolTips = false;
            this._dgvLogAssessments.Size = new System.Drawing.Size(230, 200);
            this._dgvLogAssessments.TabIndex = 23;
            this._dgvLogAssessments.TreeMeasurementId = new System.Guid("00000000-0000-0000-0000-000000000000");
            this._dgvLogAssessments.TurboMode = false;
            this._dgvLogAssessments.Undoing = false;
            // 
            // _btnSiteTree
            // 
            this._btnSiteTree.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this._btnSiteTree.Location = new System.Drawing.Point(275, 121);
            this._btnSiteTree.Name = "_btnSiteTree";
            this._btnSiteTree.Size = new System.Drawing.Size(215, 54);
            this._btnSiteTree.TabIndex = 18;
            this._btnSiteTree.Tag = "sitetreebutton";
            this._btnSiteTree.Text = "Ctrl-F5 Sample (TL)";
            // 
            // _tbDistance
            // 
            this._tbDistance.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbDistance.Location = new System.Drawing.Point(571, 137);
            this._tbDistance.MaxLength = 3;
            this._tbDistance.Name = "_tbDistance";
            this._tbDistance.Size = new System.Drawing.Size(60, 38);
            this._tbDistance.TabIndex = 20;
            this._tbDistance.Tag = "stemhorizontaldist";
            // 
            // _tbAzimuth
            // 
            this._tbAzimuth.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbAzimuth.Location = new System.Drawing.Point(507, 137);
            this._tbAzimuth.MaxLength = 3;
            this._tbAzimuth.Name = "_tbAzimuth";
            this._tbAzimuth.Size = new System.Drawing.Size(55, 38);
            this._tbAzimuth.TabIndex = 19;
            this._tbAzimuth.Tag = "stemazimuth";
            // 
            // _btnHeightSource
            // 
            this._btnHeightSource.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._btnHeightSource.Location = new System.Drawing.Point(7, 136);
            this._btnHeightSource.Name = "_btnHeightSource";
            this._btnHeightSource.Size = new System.Drawing.Size(32, 38);
            this._btnHeightSource.TabIndex = 13;
            this._btnHeightSource.Tag = "lengthme";
            this._btnHeightSource.Text = "?";
            // 
            // _btnDiameterSource
            // 
            this._btnDiameterSource.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._btnDiameterSource.Location = new System.Drawing.Point(507, 64);
            this._btnDiameterSource.Name = "_btnDiameterSource";
            this._btnDiameterSource.Size = new System.Drawing.Size(32, 38);
            this._btnDiameterSource.TabIndex = 9;
            this._btnDiameterSource.Tag = "dbhme";
            this._btnDiameterSource.Text = "?";
            // 
            // _btnTreeExtantStance
            // 
            this._btnTreeExtantStance.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._btnTreeExtantStance.Location = new System.Drawing.Point(365, 64);
            this._btnTreeExtantStance.Name = "_btnTreeExtantStance";
            this._btnTreeExtantStance.Size = new System.Drawing.Size(56, 38);
            this._btnTreeExtantStance.TabIndex = 7;
            this._btnTreeExtantStance.Tag = "livedead";
            this._btnTreeExtantStance.Text = "?";
            // 
            // _tbHeightToLiveCrown
            // 
            this._tbHeightToLiveCrown.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbHeightToLiveCrown.Location = new System.Drawing.Point(105, 134);
            this._tbHeightToLiveCrown.MaxLength = 3;
            this._tbHeightToLiveCrown.Name = "_tbHeightToLiveCrown";
            this._tbHeightToLiveCrown.Size = new System.Drawing.Size(48, 38);
            this._tbHeightToLiveCrown.TabIndex = 15;
            this._tbHeightToLiveCrown.Tag = "heighttolivecrown";
            // 
            // _tbDiameter
            // 
            this._tbDiameter.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbDiameter.Location = new System.Drawing.Point(430, 64);
            this._tbDiameter.MaxLength = 4;
            this._tbDiameter.Name = "_tbDiameter";
            this._tbDiameter.Size = new System.Drawing.Size(68, 38);
            this._tbDiameter.TabIndex = 8;
            this._tbDiameter.Tag = "treedbh";
            // 
            // _tbTotalHeight
            // 
            this._tbTotalHeight.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbTotalHeight.Location = new System.Drawing.Point(569, 64);
            this._tbTotalHeight.MaxLength = 4;
            this._tbTotalHeight.Name = "_tbTotalHeight";
            this._tbTotalHeight.Size = new System.Drawing.Size(62, 38);
            this._tbTotalHeight.TabIndex = 12;
            this._tbTotalHeight.Tag = "treelength";
            // 
            // _tbSpecies
            // 
            this._tbSpecies.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbSpecies.Location = new System.Drawing.Point(292, 64);
            this._tbSpecies.MaxLength = 4;
            this._tbSpecies.Name = "_tbSpecies";
            this._tbSpecies.Size = new System.Drawing.Size(64, 38);
            this._tbSpecies.TabIndex = 6;
            this._tbSpecies.Tag = "treespecies";
            // 
            // _tbNumber
            // 
            this._tbNumber.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbNumber.Location = new System.Drawing.Point(3, 64);
            this._tbNumber.MaxLength = 3;
            this._tbNumber.Name = "_tbNumber";
            this._tbNumber.Size = new System.Drawing.Size(60, 38);
            this._tbNumber.TabIndex = 0;
            this._tbNumber.Tag = "treenumber";
            // 
            // lbTooltip
            // 
            this.lbTooltip.BackColor = System.Drawing.Color.Black;
            this.lbTooltip.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.lbTooltip.ForeColor = System.Drawing.Color.White;
            this.lbTooltip.Location = new System.Drawing.Point(0, 0);
            this.lbTooltip.Name = "lbTooltip";
            this.lbTooltip.Size = new System.Drawing.Size(640, 34);
            // 
            // _btnIsWalkThrough
            // 
            this._btnIsWalkThrough.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._btnIsWalkThrough.Location = new System.Drawing.Point(113, 64);
            this._btnIsWalkThrough.Name = "_btnIsWalkThrough";
            this._btnIsWalkThrough.Size = new System.Drawing.Size(32, 38);
            this._btnIsWalkThrough.TabIndex = 2;
            this._btnIsWalkThrough.Tag = "cmiwalkthroughflag";
            this._btnIsWalkThrough.Text = "?";
            // 
            // _btnIsResidual
            // 
            this._btnIsResidual.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._btnIsResidual.Location = new System.Drawing.Point(68, 64);
            this._btnIsResidual.Name = "_btnIsResidual";
            this._btnIsResidual.Size = new System.Drawing.Size(32, 38);
            this._btnIsResidual.TabIndex = 1;
            this._btnIsResidual.Tag = "cmiresidualflag";
            this._btnIsResidual.Text = "?";
            // 
            // _lblIsResidual
            // 
            this._lblIsResidual.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblIsResidual.Location = new System.Drawing.Point(65, 36);
            this._lblIsResidual.Name = "_lblIsResidual";
            this._lblIsResidual.Size = new System.Drawing.Size(38, 26);
            this._lblIsResidual.Text = "Res. Wlk.";
            // 
            // _lblHeightToLiveCrown
            // 
            this._lblHeightToLiveCrown.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblHeightToLiveCrown.Location = new System.Drawing.Point(104, 107);
            this._lblHeightToLiveCrown.Name = "_lblHeightToLiveCrown";
            this._lblHeightToLiveCrown.Size = new System.Drawing.Size(58, 24);
            this._lblHeightToLiveCrown.Text = "Ht/Lc";
            // 
            // _btnBrokenTop
            // 
            this._btnBrokenTop.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._btnBrokenTop.Location = new System.Drawing.Point(185, 134);
            this._btnBrokenTop.Name = "_btnBrokenTop";
            this._btnBrokenTop.Size = new System.Drawing.Size(32, 38);
            this._btnBrokenTop.TabIndex = 16;
            this._btnBrokenTop.Tag = "brokentreeflag";
            this._btnBrokenTop.Text = "?";
            // 
            // _btnCrownClass
            // 
            this._btnCrownClass.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._btnCrownClass.Location = new System.Drawing.Point(48, 136);
            this._btnCrownClass.Name = "_btnCrownClass";
            this._btnCrownClass.Size = new System.Drawing.Size(39, 38);
            this._btnCrownClass.TabIndex = 14;
            this._btnCrownClass.Tag = "crownclass";
            this._btnCrownClass.Text = "?";
            // 
            // _lblIsOutOfPlot
            // 
            this._lblIsOutOfPlot.Font = new System.Drawing.Font("Segoe UI Semibold", 8.75F, System.Drawing.FontStyle.Bold);
            this._lblIsOutOfPlot.ForeColor = System.Drawing.Color.Red;
            this._lblIsOutOfPlot.Location = new System.Drawing.Point(180, 3);
            this._lblIsOutOfPlot.Name = "_lblIsOutOfPlot";
            this._lblIsOutOfPlot.Size = new System.Drawing.Size(280, 27);
            this._lblIsOutOfPlot.Text = "TREE IS OUT OF PLOT";
            this._lblIsOutOfPlot.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _lblIsWalkThrough
            // 
            this._lblIsWalkThrough.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblIsWalkThrough.Location = new System.Drawing.Point(109, 36);
            this._lblIsWalkThrough.Name = "_lblIsWalkThrough";
            this._lblIsWalkThrough.Size = new System.Drawing.Size(36, 26);
            this._lblIsWalkThrough.Text = "Wlk.";
            // 
            // _lblTreeExtantStance
            // 
            this._lblTreeExtantStance.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblTreeExtantStance.Location = new System.Drawing.Point(365, 36);
            this._lblTreeExtantStance.Name = "_lblTreeExtantStance";
            this._lblTreeExtantStance.Size = new System.Drawing.Size(64, 26);
            this._lblTreeExtantStance.Text = "L/d,S/f";
            // 
            // _lblDiameterSource
            // 
            this._lblDiameterSource.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblDiameterSource.Location = new System.Drawing.Point(507, 36);
            this._lblDiameterSource.Name = "_lblDiameterSource";
            this._lblDiameterSource.Size = new System.Drawing.Size(32, 26);
            this._lblDiameterSource.Text = "m/e";
            // 
            // _lblDiameter
            // 
            this._lblDiameter.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblDiameter.Location = new System.Drawing.Point(430, 36);
            this._lblDiameter.Name = "_lblDiameter";
            this._lblDiameter.Size = new System.Drawing.Size(68, 26);
            this._lblDiameter.Text = "DBH";
            // 
            // _lblTotalHeight
            // 
            this._lblTotalHeight.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblTotalHeight.Location = new System.Drawing.Point(569, 36);
            this._lblTotalHeight.Name = "_lblTotalHeight";
            this._lblTotalHeight.Size = new System.Drawing.Size(62, 26);
            this._lblTotalHeight.Text = "Len";
            // 
            // _lblHeightSource
            // 
            this._lblHeightSource.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblHeightSource.Location = new System.Drawing.Point(7, 108);
            this._lblHeightSource.Name = "_lblHeightSource";
            this._lblHeightSource.Size = new System.Drawing.Size(32, 26);
            this._lblHeightSource.Text = "m/e";
            // 
            // _lblCrownClass
            // 
            this._lblCrownClass.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblCrownClass.Location = new System.Drawing.Point(48, 108);
            this._lblCrownClass.Name = "_lblCrownClass";
            this._lblCrownClass.Size = new System.Drawing.Size(39, 26);
            this._lblCrownClass.Text = "CC";
            // 
            // _lblAzimuth
            // 
            this._lblAzimuth.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblAzimuth.Location = new System.Drawing.Point(507, 108);
            this._lblAzimuth.Name = "_lblAzimuth";
            this._lblAzimuth.Size = new System.Drawing.Size(55, 26);
            this._lblAzimuth.Text = "Azim.";
            // 
            // _lblDistance
            // 
            this._lblDistance.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblDistance.Location = new System.Drawing.Point(571, 108);
            this._lblDistance.Name = "_lblDistance";
            this._lblDistance.Size = new System.Drawing.Size(60, 26);
            this._lblDistance.Text = "H.Dist";
            // 
            // _lblBrokenTop
            // 
            this._lblBrokenTop.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblBrokenTop.Location = new System.Drawing.Point(184, 108);
            this._lblBrokenTop.Name = "_lblBrokenTop";
            this._lblBrokenTop.Size = new System.Drawing.Size(90, 24);
            this._lblBrokenTop.Text = "Brkn Tp Value";
            // 
            // _lblSiteSector
            // 
            this._lblSiteSector.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblSiteSector.Location = new System.Drawing.Point(191, 36);
            this._lblSiteSector.Name = "_lblSiteSector";
            this._lblSiteSector.Size = new System.Drawing.Size(49, 24);
            this._lblSiteSector.Text = "Ht/Lc";
            // 
            // _tbSiteSector
            // 
            this._tbSiteSector.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbSiteSector.Location = new System.Drawing.Point(192, 63);
            this._tbSiteSector.MaxLength = 3;
            this._tbSiteSector.Name = "_tbSiteSector";
            this._tbSiteSector.Size = new System.Drawing.Size(48, 38);
            this._tbSiteSector.TabIndex = 5;
            this._tbSiteSector.Tag = "heighttolivecrown";
            // 
            // _lblTaggingSector
            // 
            this._lblTaggingSector.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblTaggingSector.Location = new System.Drawing.Point(192, 36);
            this._lblTaggingSector.Name = "_lblTaggingSector";
            this._lblTaggingSector.Size = new System.Drawing.Size(49, 24);
            this._lblTaggingSector.Text = "Ht/Lc";
            // 
            // _tbTaggingSector
            // 
            this._tbTaggingSector.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbTaggingSector.Location = new System.Drawing.Point(193, 63);
            this._tbTaggingSector.MaxLength = 3;
            this._tbTaggingSector.Name = "_tbTaggingSector";
            this._tbTaggingSector.Size = new System.Drawing.Size(48, 38);
            this._tbTaggingSector.TabIndex = 4;
            this._tbTaggingSector.Tag = "heighttolivecrown";
            // 
            // _tbMeasurementMissingReason
            // 
            this._tbMeasurementMissingReason.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbMeasurementMissingReason.Location = new System.Drawing.Point(10, 436);
            this._tbMeasurementMissingReason.MaxLength = 1;
            this._tbMeasurementMissingReason.Multiline = true;
            this._tbMeasurementMissingReason.Name = "_tbMeasurementMissingReason";
            this._tbMeasurementMissingReason.Size = new System.Drawing.Size(36, 38);
            this._tbMeasurementMissingReason.TabIndex = 52;
            this._tbMeasurementMissingReason.Tag = "wildappearance";
            this._tbMeasurementMissingReason.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // _lblMeasurementMissingReason
            // 
            this._lblMeasurementMissingReason.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblMeasurementMissingReason.Location = new System.Drawing.Point(4, 406);
            this._lblMeasurementMissingReason.Name = "_lblMeasurementMissingReason";
            this._lblMeasurementMissingReason.Size = new System.Drawing.Size(68, 22);
            this._lblMeasurementMissingReason.Text = "Wildlife";
            // 
            // _lblComments
            // 
            this._lblComments.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblComments.Location = new System.Drawing.Point(273, 415);
            this._lblComments.Name = "_lblComments";
            this._lblComments.Size = new System.Drawing.Size(60, 80);
            this._lblComments.Text = "Comments";
            // 
            // _tbComments
            // 
            this._tbComments.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbComments.Location = new System.Drawing.Point(338, 406);
            this._tbComments.MaxLength = 1;
            this._tbComments.Multiline = true;
            this._tbComments.Name = "_tbComments";
            this._tbComments.Size = new System.Drawing.Size(300, 68);
            this._tbComments.TabIndex = 1125;
            this._tbComments.Text = "Comments";
            this._tbComments.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // _tbBarkRetention
            // 
            this._tbBarkRetention.AllowFocus = true;
            this._tbBarkRetention.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbBarkRetention.Location = new System.Drawing.Point(80, 436);
            this._tbBarkRetention.MaxLength = 1;
            this._tbBarkRetention.Name = "_tbBarkRetention";
            this._tbBarkRetention.Size = new System.Drawing.Size(36, 38);
            this._tbBarkRetention.TabIndex = 1121;
            this._tbBarkRetention.Tag = "BarkSection";
            // 
            // _lblBarkRetention
            // 
            this._lblBarkRetention.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lblBarkRetention.Location = new System.Drawing.Point(75, 406);
            this._lblBarkRetention.Name = "_lblBarkRetention";
            this._lblBarkRetention.Size = new System.Drawing.Size(68, 26);
            this._lblBarkRetention.TabIndex = 1120;
            this._lblBarkRetention.Text = "Bark";
            // 
            // _tbCrownCondition
            // 
            this._tbCrownCondition.AllowFocus = true;
            this._tbCrownCondition.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbCrownCondition.Location = new System.Drawing.Point(155, 436);
            this._tbCrownCondition.MaxLength = 1;
            this._tbCrownCondition.Name = "_tbCrownCondition";
            this._tbCrownCondition.Size = new System.Drawing.Size(36, 38);
            this._tbCrownCondition.TabIndex = 1123;
            this._tbCrownCondition.Tag = "wildappearance";
            // 
            // _lblCrownCondition
            // 
            this._lblCrownCondition.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lblCrownCondition.Location = new System.Drawing.Point(140, 406);
            this._lblCrownCondition.Name = "_lblCrownCondition";
            this._lblCrownCondition.Size = new System.Drawing.Size(80, 26);
            this._lblCrownCondition.TabIndex = 1122;
            this._lblCrownCondition.Text = "Crown";
            // 
            // _tbWoodCondition
            // 
            this._tbWoodCondition.AllowFocus = true;
            this._tbWoodCondition.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._tbWoodCondition.Location = new System.Drawing.Point(220, 436);
            this._tbWoodCondition.MaxLength = 1;
            this._tbWoodCondition.Name = "_tbWoodCondition";
            this._tbWoodCondition.Size = new System.Drawing.Size(39, 38);
            this._tbWoodCondition.TabIndex = 1124;
            // 
            // _lblWoodCondition
            // 
            this._lblWoodCondition.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._lblWoodCondition.Location = new System.Drawing.Point(210, 406);
            this._lblWoodCondition.Name = "_lblWoodCondition";
            this._lblWoodCondition.Size = new System.Drawing.Size(60, 26);
            this._lblWoodCondition.TabIndex = 1122;
            this._lblWoodCondition.Text = "Wood";
            // 
            // _btnPlanted
            // 
            this._btnPlanted.AllowFocus = true;
            this._btnPlanted.Codes = null;
            this._btnPlanted.CodeText = null;
            this._btnPlanted.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._btnPlanted.HotKeyMap = null;
            this._btnPlanted.Location = new System.Drawing.Point(155, 64);
            this._btnPlanted.LookupCodes = null;
            this._btnPlanted.Name = "_btnPlanted";
            this._btnPlanted.Size = new System.Drawing.Size(32, 38);
            this._btnPlanted.TabIndex = 3;
            this._btnPlanted.Tag = "plantedFlag";
            this._btnPlanted.Text = "?";
            // 
            // _lblPlanted
            // 
            this._lblPlanted.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this._lblPlanted.Location = new System.Drawing.Point(151, 36);
            this._lblPlanted.Name = "_lblPlanted";
            this._lblPlanted.Size = new System.Drawing.Size(36, 26);
            this._lblPlanted.Text = "Plnt";
            // 
            // FormTreeDetails
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.ControlBox = false;
            this.Controls.Add(this._btnPlanted);
            this.Controls.Add(this._lblPlanted);
            this.Controls.Add(this._tbComments);
            this.Controls.Add(this._lblComments);
            this.Controls.Add(this._tbMeasurementMissingReason);
            this.Controls.Add(this._lblSiteSector);
            this.Controls.Add(this._tbSiteSector);
            this.Controls.Add(this._lblTaggingSector);
            this.Controls.Add(this._tbTaggingSector);
            this.Controls.Add(this._lblIsOutOfPlot);
            this.Controls.Add(this._btnCrownClass);
            this.Controls.Add(this._btnBrokenTop);
            this.Controls.Add(this._lblBrokenTop);
            this.Controls.Add(this._lblHeightToLiveCrown);
            this.Controls.Add(this._lblIsResidual);
            this.Controls.Add(this._btnIsWalkThrough);
            this.Controls.Add(this._btnIsResidual);
            this.Controls.Add(this.lbTooltip);
            this.Controls.Add(this._btnSiteTree);
            this.Controls.Add(this._tbDistance);
            this.Controls.Add(this._tbAzimuth);
            this.Controls.Add(this._btnHeightSource);
            this.Controls.Add(this._btnDiameterSource);
            this.Controls.Add(this._btnTreeExtantStance);
            this.Controls.Add(this._dgvTreeLossIndicatorVms);
            this.Controls.Add(this._dgvLogAssessments);
            this.Controls.Add(this._dgvTreeDamages);
            this.Controls.Add(this._tbHeightToLiveCrown);
            this.Controls.Add(this._tbDiameter);
            this.Controls.Add(this._lblMeasurementMissingReason);
            this.Controls.Add(this._lblLossIndicator);
            this.Controls.Add(this._lblLogGrades);
            this.Controls.Add(this._lblSpecies);
            this.Controls.Add(this._lblDamageAgents);
            this.Controls.Add(this._tbTotalHeight);
            this.Controls.Add(this._tbSpecies);
            this.Controls.Add(this._tbNumber);
            this.Controls.Add(this._lblNumber);
            this.Controls.Add(this._lblIsWalkThrough);
            this.Controls.Add(this._lblTreeExtantStance);
            this.Controls.Add(this._lblDiameterSource);
            this.Controls.Add(this._lblDiameter);
            this.Controls.Add(this._lblTotalHeight);
            this.Controls.Add(this._lblHeightSource);
            this.Controls.Add(this._lblCrownClass);
            this.Controls.Add(this._lblAzimuth);
            this.Controls.Add(this._lblDistance);
            this.Controls.Add(this._tbBarkRetention);
            this.Controls.Add(this._lblBarkRetention);
            this.Controls.Add(this._tbWoodCondition);
            this.Controls.Add(this._lblWoodCondition);
            this.Controls.Add(this._tbCrownCondition);
            this.Controls.Add(this._lblCrownCondition);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "FormTreeDetails";
            ((System.ComponentModel.ISupportInitialize)(this._dgvTreeDamages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._dgvLogAssessments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._dgvTreeLossIndicatorVms)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
