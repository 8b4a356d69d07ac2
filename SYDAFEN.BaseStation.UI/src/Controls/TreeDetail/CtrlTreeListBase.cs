/*
 * Shows the trees of one plot measurement, or of every plot in a site visit, in a grid, and
 * handles the function keys and command-form actions for that list. The constructor settles which
 * plot type and plot number to show. OnLoad then resolves the plot measurement, picks the tree
 * collection for the current display mode, binds it to the grid, sorts it and writes the row
 * counter label. PlotNumber, PlotId, CurrentTree and the display flags are kept in the shared
 * global object, so setting them here also changes what other views read. The grid, the counter
 * label and insert and delete are virtual members that subclasses can override.
 */
#region Using Directives

using System;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.BaseStation.Grid.Core;
using SYDAFEN.BaseStation.UI.Controls.Core;
using SYDAFEN.BaseStation.UI.Dialogs.Tool;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Grid.TreeDetail;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.EventAggregator.ActiveView;
using SYDAFEN.Common.Processor.Tool;
using SYDAFEN.Common.Processor.Validation.Core;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.Metadata.View.TreeDetail;
using SYDAFEN.Common.UI.Controller.Core;
using SYDAFEN.Common.UI.Dialogs.Tool;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Forms.Command;
using SYDAFEN.Common.UI.Forms.Comments;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.Utility.BaseClass;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.Site;
using PlotMeasurementKind = SYDAFEN.Common.Domain.Enum.PlotMeasurementType;

#endregion

namespace SYDAFEN.BaseStation.UI.Controls.TreeDetail
{
  #region Using Directives

  #endregion

  /// <summary>
  /// Base for tree list views. The grid is only ever bound to the TreeDetails property, so a row
  /// index in the grid equals an index in that collection.
  /// </summary>
  public class CtrlTreeListBase : CommandedToggleControl
  {
    #region Constructors

    /// <summary>
    /// Assigns no plot measurement type, so PlotMeasurementType stays null until someone sets it.
    /// </summary>
    public CtrlTreeListBase()
    {
    }

    protected CtrlTreeListBase(IDomainProcessor domainProcessor,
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
                               PlotMeasurementType? plotMeasurementType,
                               int? plotNumber,
                               SiteVisitSequence? siteVisitSequence,
                               Guid? instanceId,
                               string instanceType)
      : base(domainProcessor,
             dataGlobal,
             global,
             waitCursor,
             toolTipChange,
             validator,
             lookupCache,
             viewMetadataProvider,
             activeView,
             undo,
             viewMappingProvider,
             commandControllerProvider,
             siteVisitSequence,
             instanceId,
             instanceType)
    {
      // An explicit plot type wins, and the plot number passed with it is taken as it stands, even
      // when it is null.
      if (plotMeasurementType != null)
      {
        PlotMeasurementType = plotMeasurementType.Value;
        PlotNumber = plotNumber;
      }
      else
      {
        // With no explicit type, the type comes from the tree that the instance id names.
        // SingleOrDefault throws if two trees share that id.
        if (_InstanceId != null)
        {
          TreeDetailVm treeDetail = AllTreeDetails.SingleOrDefault(delegate(TreeDetailVm td)
                                                                     {
                                                                       return td.Id == _InstanceId.Value;
                                                                     });

          // If no tree matches the id, the view falls back to the TM plot type.
          PlotMeasurementType = treeDetail?.PlotMeasurementType ?? PlotMeasurementKind.TM;
        }
        else if (_DataGlobal.SitePurpose.HasCenterTreePlot())
        {
          // Sites with a center tree plot default to TM and leave PlotNumber unset.
          PlotMeasurementType = PlotMeasurementKind.TM;
        }
        else
        {
          // Otherwise the first plot of the first tree plot cluster of the current visit is used,
          // even when the view itself was opened for another visit sequence. First throws if there
          // are no clusters.
          PlotClusterVm plotCluster = _Global.GetTreePlotClusters(SiteVisitSequence.Current)
                             .First()
                             .Value.First();

          PlotMeasurementType = plotCluster.MeasurementType;
          PlotNumber = plotCluster.PlotNumber;
        }
      }
    }

    #endregion

    protected int? PlotNumber
    {
      get => _plotNumber;
      // The chained assignment stores the number both here and in the global TreePlotNumber, so
      // other views see the plot this view is on.
      set => _plotNumber = _Global.TreePlotNumber = value;
    }

    protected Guid? PlotId
    {
      get => _plotId;
      // Like PlotNumber, this writes through to the global TreePlotId.
      set => _plotId = _Global.TreePlotId = value;
    }

    /// <summary>
    /// The full tree list from the global state, not limited to this view's plot.
    /// </summary>
    protected IIdSelfTrackingCollection<TreeDetailVm> AllTreeDetails => _Global.TreeDetails;

    /// <summary>
    ///   A reference to the current TreeDetail in the grid.
    /// </summary>
    public TreeDetailVm CurrentTree
    {
      get => _Global.TreeDetail;

      set => _Global.TreeDetail = value;
    }

    /// <summary>
    ///   The grid that is displaying the trees.
    /// </summary>
    protected virtual TreeDetailsGrid Grid { get; }

    /// <summary>
    ///   A reference to the PlotMeasurement that this tree belongs to.
    /// </summary>
    protected PlotMeasurement PlotMeasurement
    {
      get
      {
        // For ground calls opened on a tree with no plot number yet, the number is taken from that
        // tree's plot measurement. Single throws unless exactly one tree has the id.
        if (PlotNumber == null && _DataGlobal.SitePurpose.IsGroundCall() && _InstanceId != null)
        {
          TreeDetailVm treeDetail = _Global.TreeDetails.Single(delegate(TreeDetailVm td)
                                                       {
                                                         return td.Id == _InstanceId;
                                                       });

          PlotMeasurement plotMeasurement = _DomainProcessor.PlotMeasurement(treeDetail.PlotMeasurementId);

          PlotNumber = plotMeasurement.PlotNumber;
        }

        // The measurement is looked up once and cached. Nothing in this class clears the cache, so
        // later changes to PlotNumber or PlotMeasurementType do not change it.
        if (_plotMeasurement == null)
        {
          _plotMeasurement = PlotMeasurementType.HasValue ? _Global.PlotMeasurementNoCreate(PlotMeasurementType.Value, SiteVisitSequence, PlotNumber) : null;

          // An empty tree list on the measurement is filled from the global trees whose
          // PlotMeasurementId matches. OnlyShowSiteTrees is cleared during the query and put back
          // afterwards, so the global flag is unchanged when the getter returns.
          if (_plotMeasurement != null && !_plotMeasurement.TreeDetailVms.Any())
          {
            bool showTreesForAllPlots = _Global.OnlyShowSiteTrees;
            _Global.OnlyShowSiteTrees               = false;
            _plotMeasurement.TreeDetailVms          = _Global.TreeDetails.Where(td => td.PlotMeasurementId == _plotMeasurement.Id).ToIdSelfTrackingCollection(false);
            _Global.OnlyShowSiteTrees                     = showTreesForAllPlots;
          }
        }

        PlotMeasurement plotMeasurementInstance = _plotMeasurement;

        // PlotId is only filled once, from the first measurement that resolves, and is never
        // overwritten here.
        if (!PlotId.HasValue && plotMeasurementInstance != null)
        {
          PlotId = plotMeasurementInstance.PlotId;
        }

        return plotMeasurementInstance;
      }
    }

    public PlotMeasurementType? PlotMeasurementType { get; set; }

    /// <summary>
    ///   The label that displays which plot type is being displayed.
    /// </summary>
    protected virtual Label RowCountLabel => null;

    /// <summary>
    /// Resolved from the injector the first time it is needed and reused after that.
    /// </summary>
    protected SiteTreeCandidateCalculator SiteTreeCandidateCalculator => _siteTreeCandidateCalculator ?? (_siteTreeCandidateCalculator = Injector.Resolve<SiteTreeCandidateCalculator>());

    protected IIdSelfTrackingCollection<TreeDetailVm> TreeDetails
    {
      // Lazily defaults to the plot measurement's own list. OnLoad and SortGrid replace it, so
      // after loading it holds the filtered and sorted copy the grid is bound to.
      get => _treeDetails ?? (_treeDetails = PlotMeasurement.TreeDetailVms);
      set => _treeDetails = value;
    }

    #region Protected Methods

    /// <summary>
    /// Returns true, meaning "handled". ShowCommandForm passes this result on as its handled flag.
    /// </summary>
    protected virtual bool DeleteTree()
    {
      return true;
    }

    private void InnerUpdateTreeCountText()
    {
      if (RowCountLabel == null)
      {
        return;
      }

      // In all-plots mode the label says ALL; otherwise it names the plot category of the current
      // type for this site purpose.
      string plotCategoryText = _Global.ShowTreesForAllPlots ? "ALL" : PlotMeasurementType.Value.GetPlotCategory(_DataGlobal.SitePurpose).Name();

      if (TreeDetails == null)
      {
        RowCountLabel.Text = plotCategoryText;
      }
      else
      {
        // Counts distinct TreeIds, so several rows for the same tree count as one. Rows with
        // TreeIds A, A, B, C give a total of 3.
        int total = TreeDetails.Select(td => td.TreeId).Distinct().Count();

        if (CurrentTree != null)
        {
          // The place is the number of distinct trees before the first row of the current tree,
          // plus one. With rows A, A, B, C and C current, TakeWhile keeps A, A, B: two distinct
          // trees, so the place is 3 and the label reads place 3 of 3 through the loaded format
          // string.
          int place = TreeDetails.TakeWhile(tree => tree.TreeId != CurrentTree.TreeId).Select(tree => tree.TreeId).Distinct().Count() + 1;

          RowCountLabel.Text = string.Format(_RowCounterFormatString, place, total);
        }
        else
        {
          if (Grid.CurrentRow == null)
          {
            RowCountLabel.Text = plotCategoryText;
          }
          else if (TreeDetails.Count() > Grid.CurrentRow.Index)
          {
            RowCountLabel.Text = string.Format(_RowCounterFormatString, total, total);
          }
        }
      }

      // The suffix is added after every branch above, so views of the previous visit are marked
      // even when only the category name is shown.
      if (SiteVisitSequence == SiteVisitSequence.Previous)
      {
        RowCountLabel.Text += " Previous";
      }
    }

    /// <summary>
    /// Returns true, meaning "handled". Subclasses override it to insert a tree and report whether
    /// they did.
    /// </summary>
    protected virtual bool InsertTree()
    {
      return true;
    }

    protected void JumpToTree(DataGridView dgv)
    {
      // Jumping is offered only in single-plot, full-list mode, and only when at least one tree
      // belongs to the current site visit.
      if (_Global.ShowTreesForAllPlots ||
          _Global.OnlyShowSiteTrees ||
          _Global.TreeDetails.All(delegate(TreeDetailVm td)
                                  {
                                    return td.SiteVisitId != _Global.SiteVisitId;
                                  }))
      {
        return;
      }

      int columnIndex = dgv.CurrentCell.ColumnIndex;

      JumpDlg dlg = Show<JumpDlg>(PlotMeasurementType.IsParameter("plotMeasurementType"));

      if (dlg.DialogResult == DialogResult.OK)
      {
        // BeginInvoke runs the jump after the dialog's message handling has finished. The column
        // is read again at that point, so the cell stays in whatever column is current then.
        BeginInvoke(new Action(delegate
                               {
                                 JumpToTree(dgv, dlg.SelectedTreeMeasurementId, dgv.CurrentCell.ColumnIndex);
                               }));
      }
    }

    protected void JumpToTree(DataGridView dgv,
                              Guid        treeMeasurementInstanceId,
                              int         columnIndex)
    {
      // Finds the row whose TreeMeasurementId matches. This relies on the grid rows being in
      // TreeDetails order.
      int rowIndex = TreeDetails.IndexOf(delegate(TreeDetailVm td)
                                         {
                                           Guid? id = td.TreeMeasurementId;
                                           return id != null && id.GetValueOrDefault() == treeMeasurementInstanceId;
                                         });

      dgv.CurrentCell = dgv[columnIndex, rowIndex];
    }

    /// <summary>
    /// Ctrl+F1 to Ctrl+F5 switch the same view type to the TM, AuxN, AuxE, AuxS and AuxW plots.
    /// They only do so on sites with auxiliary plots and when that plot is not already shown, and
    /// they always report the key as handled.
    /// </summary>
    protected override bool OnCtrlF1()
    {
      if (_DataGlobal.SitePurpose.HasAuxiliaryPlots())
      {
        if (PlotMeasurementType != PlotMeasurementKind.TM)
        {
          ViewManager.SwitchToView(GetType(), PlotMeasurementKind.TM.IsParameter("plotMeasurementType"));
        }
      }

      return true;
    }

    protected override bool OnCtrlF2()
    {
      if (_DataGlobal.SitePurpose.HasAuxiliaryPlots())
      {
        if (PlotMeasurementType != PlotMeasurementKind.AuxN)
        {
          ViewManager.SwitchToView(GetType(), PlotMeasurementKind.AuxN.IsParameter("plotMeasurementType"));
        }
      }

      return true;
    }

    protected override bool OnCtrlF3()
    {
      if (_DataGlobal.SitePurpose.HasAuxiliaryPlots())
      {
        if (PlotMeasurementType != PlotMeasurementKind.AuxE)
        {
          ViewManager.SwitchToView(GetType(), PlotMeasurementKind.AuxE.IsParameter("plotMeasurementType"));
        }
      }

      return true;
    }

    protected override bool OnCtrlF4()
    {
      if (_DataGlobal.SitePurpose.HasAuxiliaryPlots())
      {
        if (PlotMeasurementType != PlotMeasurementKind.AuxS)
        {
          ViewManager.SwitchToView(GetType(), PlotMeasurementKind.AuxS.IsParameter("plotMeasurementType"));
        }
      }

      return true;
    }

    protected override bool OnCtrlF5()
    {
      if (_DataGlobal.SitePurpose.HasAuxiliaryPlots())
      {
        if (PlotMeasurementType != PlotMeasurementKind.AuxW)
        {
          ViewManager.SwitchToView(GetType(), PlotMeasurementKind.AuxW.IsParameter("plotMeasurementType"));
        }
      }

      return true;
    }

    protected override void OnLoad(object      sender,
                                   EventArgs   e)
    {
      // The order matters: the grid gets its plot type and measurement and runs its own load
      // before any data is bound. Reading PlotMeasurement here also fills PlotNumber and PlotId
      // when they can be resolved.
      base.OnLoad(sender, e);

      Grid.PlotMeasurementType = PlotMeasurementType;
      Grid.PlotMeasurement     = PlotMeasurement;

      Grid.OnLoad();

      // The counter format depends on the plot type and number, so it is loaded after both are
      // settled. InnerUpdateTreeCountText needs it.
      _RowCounterFormatString = _DomainProcessor.TreeCounterStringFormat(PlotMeasurementType, PlotNumber);

      Guid? siteVisitId = _Global.GetSiteVisitId(SiteVisitSequence);

      SiteVisitSequence                    siteVisitSequence = SiteVisitSequence;
      PlotMeasurement plotMeasurement       = PlotMeasurement;

      if (!_Global.ShowTreesForAllPlots)
      {
        // ?? binds tighter than ?:, so the empty fallback applies only to the non-candidate
        // branch, when the plot's tree list is null. Candidate selection always uses the
        // calculator's result. In site-tree mode the list is narrowed to site trees of this view's
        // visit.
        TreeDetails = _Global.SelectingSiteTreeCandidates
                        ? SiteTreeCandidateCalculator.GetTreeDetails()
                        : (_Global.OnlyShowSiteTrees ? PlotMeasurement.TreeDetailVms.Where(td => td.SiteVisitId == siteVisitId && td.IsSiteTree).ToIdSelfTrackingCollection(false) : PlotMeasurement.TreeDetailVms) ??
                          new IdSelfTrackingCollection<TreeDetailVm>();
      }
      else
      {
        // In all-plots mode the rows come from every plot in the global list, limited to this
        // view's visit. Site-tree mode keeps site trees only; otherwise placeholder and deleted
        // trees are dropped.
        TreeDetails = _Global.OnlyShowSiteTrees
                        ? _Global.TreeDetails.Where(td => td.SiteVisitId == siteVisitId && td.IsSiteTree).ToIdSelfTrackingCollection(false)
                        : _Global.TreeDetails.Where(td => td.SiteVisitId == siteVisitId && !td.IsPlaceHolder && !td.IsDeleted).ToIdSelfTrackingCollection(false);
      }

      // The cast requires the collection to be the concrete IdSelfTrackingCollection type. Each
      // branch above produces one through ToIdSelfTrackingCollection or the constructor.
      Grid.BindSource((IdSelfTrackingCollection<TreeDetailVm>)TreeDetails);

      if (!_Global.OnlyShowSiteTrees)
      {
        // Toggling the sort by header double-click is only wired when the tagging sector column is
        // visible. Programmatic sort mode stops the grid from sorting the column itself, so
        // SortGrid stays in control.
        if ((_Metadata as TreeDetailsListViewMetadata).TaggingSectorNumber.IsVisible.Value)
        {
          Grid.Columns[0].SortMode = DataGridViewColumnSortMode.Programmatic;

          Grid.ColumnHeaderMouseDoubleClick += Grid_ColumnHeaderMouseDoubleClick;
        }
      }

      SortGrid();

      InnerUpdateTreeCountText();
    }

    private void Grid_ColumnHeaderMouseDoubleClick(object                     sender,
                                                   DataGridViewCellMouseEventArgs e)
    {
      if (e.ColumnIndex == 0)
      {
        // The toggle is stored globally, so the chosen order also applies to other tree lists that
        // call SortGrid.
        _Global.SortTreesByNumberOnly = !_Global.SortTreesByNumberOnly;

        DataGridViewRow currentRow = Grid.CurrentRow;

        if (currentRow != null)
        {
          // The tree is remembered before sorting because re-binding moves rows. After sorting,
          // the same tree is selected again in the first column.
          Guid id = (currentRow.DataBoundItem as TreeDetailVm).TreeMeasurementId.Value;

          SortGrid();

          JumpToTree(Grid, id, 0);
        }
        else
        {
          SortGrid();
        }
      }
    }

    private void SortGrid()
    {
      _WaitCursor.Wait();

      // Number-only mode orders by plot type, then tree number. The other mode puts the sort
      // sector number between them. In both, read-only rows (0) come before editable rows (1) for
      // the same number.
      if (_Global.SortTreesByNumberOnly)
      {
        TreeDetails = TreeDetails.OrderBy(
                                          delegate(TreeDetailVm td)
                                          {
                                            return td.PlotMeasurementType.Order();
                                          })
                                 .ThenBy(
                                         delegate(TreeDetailVm td)
                                         {
                                           return td.Number;
                                         })
                                 .ThenBy(
                                         delegate(TreeDetailVm c)
                                         {
                                           return c.IsReadOnly ? 0 : 1;
                                         })
                                 .ToIdSelfTrackingCollection(false);
      }
      else
      {
        TreeDetails = TreeDetails.OrderBy(
                                          delegate(TreeDetailVm td)
                                          {
                                            return td.PlotMeasurementType.Order();
                                          })
                                 .ThenBy(
                                         delegate(TreeDetailVm td)
                                         {
                                           return td.SortSectorNumber;
                                         })
                                 .ThenBy(
                                         delegate(TreeDetailVm td)
                                         {
                                           return td.Number;
                                         })
                                 .ThenBy(
                                         delegate(TreeDetailVm c)
                                         {
                                           return c.IsReadOnly ? 0 : 1;
                                         })
                                 .ToIdSelfTrackingCollection(false);
      }

      // The sorted result is a new collection, so the grid is bound again to it.
      Grid.BindSource((IdSelfTrackingCollection<TreeDetailVm>)TreeDetails);

      Grid.Columns[0].HeaderCell.SortGlyphDirection =
        _Global.SortTreesByNumberOnly
          ? SortOrder.Ascending
          : SortOrder.None;

      _WaitCursor.Default();

      if (TreeDetails.Any())
      {
        // A trailing ^ on the first column's label marks number-only sorting. The label is only
        // touched when there are rows.
        Grid.Columns[0].HeaderText = Grid.Metadata.Columns.First().Label + (_Global.SortTreesByNumberOnly ? "^" : string.Empty);
      }
    }

    protected void SetupCommentsParent()
    {
      // Registers the plot measurement as the parent comment source, labelled Plot Measurement,
      // with Plot Meas. as its F4 button label.
      CommentSources.Add(new CommentSource(_COMMENT_PARENT_LABEL,
                                           _COMMENT_F4_BUTTON_LABEL,
                                           PlotMeasurement,
                                           string.Empty,
                                           -1));
    }

    protected override CommandAction ShowCommandForm(out bool                       handled,
                                                     CommandFormStatus              status = null)
    {
      // If no status is supplied, a tree-specific command form status is built for this site. Only
      // actions the base did not handle are dispatched below.
      CommandAction action = base.ShowCommandForm(out handled, status ?? new TreeCommandActionHandler().SetupCommandForm(_DataGlobal));

      if (!handled)
      {
        // Records this view type as the current view before acting on the chosen command.
        _Global.CurrentView = GetType();

        switch (action)
        {
          case CommandAction.CannedNotes:
            ShowCannedNotes();
            handled = true;
            break;

          case CommandAction.Insert:
            // For insert, delete and the F-key actions, the handled flag is whatever the called
            // method returns. Actions not listed keep the base's false value.
            handled = InsertTree();
            break;

          case CommandAction.Delete:
            handled = DeleteTree();
            break;

          case CommandAction.CommentList:
            handled = true;
            // Opens the notes view for the current tree by passing its Id and the TreeDetailVm
            // type name as the instance parameters.
            ViewManager.SwitchToView<CtrlTreeNotes>(
              Injector.IsParameter(CurrentTree.Id, "instanceId"),
              Injector.IsParameter(typeof(TreeDetailVm).Name, "instanceType"));
            break;

          case CommandAction.StemMap:
            {
              // The stem map is skipped for ground calls, but the action is still reported as
              // handled. The dialog gets the current tree list and the current TreeId, or null
              // when no tree is selected.
              if (!_DataGlobal.SitePurpose.IsGroundCall())
              {
                Guid? currentTreeId = _Global.TreeDetail == null ? null : new Guid?(_Global.TreeDetail.TreeId);

                Show<StemMapDlg>(TreeDetails.IsParameter("treeDetails"), currentTreeId.IsParameter("currentTreeId"), false.IsParameter("useAll")).Dispose();
              }

              handled = true;
            }
            break;

          case CommandAction.Tally:
            OnF12();
            handled = true;
            break;

          case CommandAction.NullValue:
            handled = OnF2();
            break;

          case CommandAction.OtherDataExists:
            handled = OnF3();
            break;

          case CommandAction.NullValue2:
            handled = OnF9();
            break;

          case CommandAction.HasAuxiliaryPlots:
            handled = OnF4();
            break;

          case CommandAction.OrganonAllowed:
            handled = OnF5();
            break;

          case CommandAction.JumpToTree:
            handled = OnF6();
            break;
        }
      }

      return action;
    }

    private void ShowCannedNotes()
    {
      // Nothing is done when the grid has no current row.
      if (Grid.CurrentRow == null)
      {
        return;
      }

      // Read-only rows are refused with a message, so notes are only added to editable trees.
      if (Grid.CurrentRow.ReadOnly)
      {
        Msg.Info("Cannot edit notes for previous visits.");

        return;
      }

      CannedNoteDlg dlg = Show<CannedNoteDlg>();

      if (dlg.DialogResult == DialogResult.OK && CurrentTree != null)
      {
        if (!dlg.SelectedNote.IsNullOrEmpty())
        {
          // The note is appended after a space. Comments "Broken top" plus note "Leaning" give
          // "Broken top Leaning". Empty comments yield a leading space.
          CurrentTree.Comments = CurrentTree.Comments + " " + dlg.SelectedNote;
        }
      }
    }

    protected override void ShowCommentsForm()
    {
      // No comments dialog is shown without a current tree or for a read-only one.
      if (CurrentTree == null || CurrentTree.IsReadOnly)
      {
        return;
      }

      // The dialog always gets the Current visit sequence, even in a view of the previous visit.
      Show<CommentsDlg>(
        CommentSources.IsParameter("comments"),
        CommentsTitleText.IsParameter("commentsTitle"),
        SiteVisitSequence.Current.IsParameter("siteVisitSequence"));

    }

    protected void ShowTreeDetailList()
    {
      // Opens the tree details list view at the current tree, or with no id when there is none,
      // for this view's plot type.
      ViewManager.Select(DynamicView(_ViewMetadataProvider.ViewType("Tree Details List"),
                                     "Tree Details List",
                                     _Global.TreeDetail?.Id,
                                     typeof(TreeDetailVm),
                                     PlotMeasurementType.IsParameter("plotMeasurementType")));
    }

    protected void UpdateTreeCountText()
    {
      // Queued with BeginInvoke so the counter is updated on the control's thread, after the event
      // now being handled has finished.
      BeginInvoke(new Action(InnerUpdateTreeCountText));
    }

    #endregion

    #region Protected Constants

    /// <summary>
    /// Label of the parent comment source registered by SetupCommentsParent.
    /// </summary>
    protected const string _COMMENT_PARENT_LABEL    = "Plot Measurement";
    protected const string _COMMENT_CURRENT_LABEL   = "Tree Measurement";
    protected const string _COMMENT_F5_BUTTON_LABEL = "Tree Meas.";
    protected const string _COMMENT_F4_BUTTON_LABEL = "Plot Meas.";

    #endregion

    /// <summary>
    /// Cache behind the PlotMeasurement property. It is filled on first read and not cleared in
    /// this class.
    /// </summary>
    private PlotMeasurement _plotMeasurement;
    private SiteTreeCandidateCalculator                      _siteTreeCandidateCalculator;
    /// <summary>
    /// Backing store for TreeDetails. It holds whichever filtered, sorted collection the grid was
    /// last bound to.
    /// </summary>
    private IIdSelfTrackingCollection<TreeDetailVm> _treeDetails;
    private int? _plotNumber;
    private Guid? _plotId;

    /// <summary>
    /// Loaded in OnLoad. The counter text cannot be built correctly before loading.
    /// </summary>
    private string _RowCounterFormatString;
  }
}
