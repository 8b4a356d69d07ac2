namespace SYDAFEN.BaseStation.UI.Controls.TreeDetail
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    using SYDAFEN.Common.Domain.Data;
    using SYDAFEN.Common.Domain.Enum;
    using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
    using SYDAFEN.Common.Grid.TreeDetail;
    using SYDAFEN.Common.UI.Controller.Core;
    using SYDAFEN.Common.UI.Forms;
    using SYDAFEN.Common.UI.Forms.Command;
    using SYDAFEN.Common.UI.Forms.Comments;
    using SYDAFEN.Common.UI.Grid.Events;
    using SYDAFEN.Common.UI.Labels;
    using SYDAFEN.Common.UI.Panels;
    using SYDAFEN.Common.UI.Textboxes;
    using SYDAFEN.Common.Utility.DependencyInjection;
    using SYDAFEN.Common.Utility.Extensions;
    using SYDAFEN.Common.Utility.Tracking;

    using Ninject;

    using Msg = SYDAFEN.Common.UI.Textboxes.Msg;

    public class CtrlTreeDetailsList : CtrlTreeListBase
    {
        #region Fields

        /// <summary>
        /// The stem map read only list.
        /// </summary>
        private IEnumerable<DataGridViewColumn> _stemMapReadOnlyList;

        /// <summary>
        /// The is enabled stem map entry.
        /// </summary>
        private bool _isEnabledStemMapEntry;

        private SYDAFEN.Common.ViewModel.Model.Site.GcHeaderNavVm _header;

        private MetadataTextBox _tbNotes;

        private readonly IContainer components = null;

        private TreeDetailsGrid _dgvTreeDetails;

        private MetadataLabel _lblTreeNotes;

        private BasePanel _pnlBottom;

        private MetadataLabel _lblCtrlA;

        private MetadataLabel _lblCtrlG;

        private MetadataLabel _lblCtrlAStatus;

        private Label _lblPlotInfo;

        #endregion

        #region Constructors and Destructors

        public CtrlTreeDetailsList()

        {
            this.InitializeComponent();
        }

        /// <summary>
        /// For the container: the registry names the last five arguments.
        /// </summary>
        public CtrlTreeDetailsList(
            SYDAFEN.Common.Processor.Core.IDomainProcessor domainProcessor,
            SYDAFEN.Common.Domain.Core.IDataGlobal dataGlobal,
            SYDAFEN.Common.Processor.Data.IGlobal global,
            SYDAFEN.Common.UI.EventAggregator.WaitCursor.IWaitCursor waitCursor,
            SYDAFEN.Common.UI.EventAggregator.ToolTip.IToolTipChange toolTipChange,
            SYDAFEN.Common.Processor.Validation.Core.IValidator validator,
            SYDAFEN.Common.Domain.LookUp.ILookupCache lookupCache,
            SYDAFEN.Common.Processor.View.Metadata.Core.IViewMetadataProvider viewMetadataProvider,
            SYDAFEN.Common.Processor.EventAggregator.ActiveView.IActiveView activeView,
            SYDAFEN.Common.UI.EventAggregator.UndoRedo.IUndo undo,
            SYDAFEN.Common.Processor.View.Core.IViewMappingProvider viewMappingProvider,
            ICommandControllerProvider commandControllerProvider,
            PlotMeasurementType? plotMeasurementType,
            int? plotNumber,
            SiteVisitSequence? siteVisitSequence,
            Guid? instanceId,
            string instanceType)
            : base(domainProcessor, dataGlobal, global, waitCursor, toolTipChange, validator, lookupCache, viewMetadataProvider,
                   activeView, undo, viewMappingProvider, commandControllerProvider, plotMeasurementType, plotNumber, siteVisitSequence,
                   instanceId, instanceType)
        {
        }

        #endregion

        #region Public Properties

        public override bool CanShowComments => true;

        public override string CommentsTitleText => "Tree Measurement Comments";

        public override IEnumerable<Guid> InstanceIds => this.TreeDetails.SelectMany(td => td.InstanceIds);

        public override string View => "Tree Details List";

        #endregion

        #region Properties

        protected override TreeDetailsGrid Grid
        {
            get
            {
                return this._dgvTreeDetails;
            }
        }

        private Common.Processor.View.Metadata.View.TreeDetail.TreeDetailsListViewMetadata Metadata
        {
            get
            {
                return (Common.Processor.View.Metadata.View.TreeDetail.TreeDetailsListViewMetadata)this._Metadata;
            }
        }

        protected override Label RowCountLabel
        {
            get
            {
                return this._lblPlotInfo;
            }
        }

        protected override Color ReadOnlyBackColor
        {
            get
            {
                if (!this._Global.OnlyShowSiteTrees)
                {
                    return base.ReadOnlyBackColor;
                }

                return Common.Processor.View.Core.Theme.NormalBackColor;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Deletes the tree.
        /// </summary>
        protected override bool DeleteTree()
        {
            var canDeleteRows = this._dgvTreeDetails.CanDeleteRow(this._dgvTreeDetails.CurrentRow.Index);
            var canDelete = this._dgvTreeDetails.Collection.Any() && this._dgvTreeDetails.CurrentRow.Index < this._dgvTreeDetails.Rows.Count - 1 && canDeleteRows;
            if (canDelete
                && MessageBox.Show(
                    "Do you want to delete the current Tree?",
                    "Tree Delete.",
                    MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                var treeNId = ((TreeDetailVm)this._dgvTreeDetails.CurrentRow.DataBoundItem).TreeId;
                var tree =
                    this._dgvTreeDetails.Collection.Single(td => td.SiteVisitId == this._Global.SiteVisitId && td.TreeId == treeNId);
                this._dgvTreeDetails.Remove(tree);
                this._dgvTreeDetails.Invalidate();

                this._dgvTreeDetails.PlotCluster.SetDirty("MeasurementStatus", this._dgvTreeDetails.PlotCluster.MeasurementStatus);
            }

            return canDelete || !canDeleteRows;
        }

        /// <summary>
        /// Gets the previous item in the collection in relation to the selected item.
        /// </summary>
        /// <param name="vm"> The view model of the selected item. </param>
        /// <returns> <see cref="TreeDetailVm"/>. </returns>
        private TreeDetailVm GetPreviousFromCurrentOrViceVersa(TreeDetailVm vm)
        {
            var seq = this._Global.GetSiteVisitSequence(vm.SiteVisitId);
            if (seq == SiteVisitSequence.Current)
            {
                var idx = this.TreeDetails.ToList().IndexOf(vm);
                return idx < 1 ? default(TreeDetailVm) : this.TreeDetails[idx - 1];
            }
            else if (seq == SiteVisitSequence.Previous)
            {
                var idx = this.TreeDetails.ToList().IndexOf(vm);
                return idx > this.TreeDetails.Count - 2 ? default(TreeDetailVm) : this.TreeDetails[idx + 1];
            }

            return default(TreeDetailVm);
        }

        protected override void Initialize()
        {
            this.InitializeComponent();
            base.Initialize();
        }

        /// <summary>
        /// Inserts a new tree directly above the current tree row (ctrl + i)
        /// </summary>
        /// <param name="colIndex"> The column index </param>
        /// <param name="rowIndex"> The row index. </param>
        private void InsertNewTree(int colIndex, int rowIndex)
        {
            var vm = new TreeDetailVm();
            if(this._DataGlobal.SitePurpose.IsGroundCall())
            {
                vm.LocationForAgeCalc = this._header.VriHeaderVm.SiCalcLocationCode;
            }

            this._dgvTreeDetails.Insert(rowIndex, vm);
            this._dgvTreeDetails.CurrentCell = this._dgvTreeDetails[colIndex, rowIndex];
            this.Invalidate();
        }

        /// <summary>
        /// Inserts a new tree at the first row, starting from the current one, that does not hold a read-only tree.
        /// Unless the current site visit is an establishment visit, the new tree is inserted one row further down,
        /// and at the end when read-only trees run to the end of the grid.
        /// </summary>
        /// <returns>
        /// Always true.
        /// </returns>
        protected override bool InsertTree()
        {
            var colIndex = this._dgvTreeDetails.CurrentCell.ColumnIndex;
            var rowIndex = this._dgvTreeDetails.CurrentRow.Index;
            for (var vm = (TreeDetailVm)this._dgvTreeDetails.Rows[rowIndex].DataBoundItem;
                rowIndex < this._dgvTreeDetails.Rows.Count && vm != null && vm.IsReadOnly;
                ++rowIndex, vm = rowIndex < this._dgvTreeDetails.Rows.Count ? (TreeDetailVm)this._dgvTreeDetails.Rows[rowIndex].DataBoundItem : null)
            {
            }

            if (!this._Global.IsCurrentSiteVisitEstablishment && rowIndex < this._dgvTreeDetails.Collection.Count)
            {
                ++rowIndex;
            }

            this.InsertNewTree(colIndex, rowIndex);
            return true;
        }

        protected override bool OnAltF6()
        {
            if (this._dgvTreeDetails.ReadOnly)
            {
                return true;
            }

            if (this._dgvTreeDetails.CurrentCell != null)
            {
                var rowIdx = this._dgvTreeDetails.CurrentCell.RowIndex;
                var colIdx = this._dgvTreeDetails.CurrentCell.ColumnIndex;
                var td = (TreeDetailVm)this._dgvTreeDetails.Rows[rowIdx].DataBoundItem;
                while (rowIdx > 0 && (td.IsReadOnly || td.MeasurementAnomaly == "D"))
                {
                    --rowIdx;
                    if (rowIdx == 0 || this._dgvTreeDetails.Rows[rowIdx].DataBoundItem == null)
                    {
                        return true;
                    }

                    td = (TreeDetailVm)this._dgvTreeDetails.Rows[rowIdx].DataBoundItem;
                }

                this._dgvTreeDetails.CurrentCell = this._dgvTreeDetails[colIdx, rowIdx];
            }

            var col = this._dgvTreeDetails.CurrentCell == null
                          ? -1
                          : this._dgvTreeDetails.Metadata.Columns.First(c => c.Index == this._dgvTreeDetails.CurrentCell.ColumnIndex)
                              .Section.Value;
            var section = this.Metadata.FirstSectionInGroup(col);
            this._dgvTreeDetails.AdvanceToNextSection(false, null, section);
            return true;
        }

        private void OnBindExternalControls(object sender, BindExternalControlsArgs<TreeDetailVm> e)
        {
            var bindSource = new BindingSource { DataSource = e.Item };

            if (this._DataGlobal.SitePurpose.IsGroundCall())
            {
                e.Item.LocationForAgeCalc = this._header.VriHeaderVm.SiCalcLocationCode;
            }

            this._tbNotes.Bind(bindSource);
        }

        protected override bool OnCtrlA()
        {
            if (!this._Global.OnlyShowSiteTrees && !this._DataGlobal.SitePurpose.IsGroundCall())
            {
                if (!this._dgvTreeDetails.InStemMapEntryMode)
                {
                    if (this.CurrentTree == null || this.CurrentTree.IsReadOnly || !this.CurrentTree.MeasurementAnomaly.IsNullOrEmpty()
                        && "HN".Contains(this.CurrentTree.MeasurementAnomaly))
                    {
                        // Selected Tree has no stem map.
                        Msg.Bang(
                            "This tree's stem map is disabled.  Select a tree with available stem map to switch to Stem Map Mode.");
                        return true;
                    }
                }

                this._dgvTreeDetails.InStemMapEntryMode = this._isEnabledStemMapEntry = !this._isEnabledStemMapEntry;
                if (this._isEnabledStemMapEntry)
                {
                    this.SetStemMapReadonlyFields();
                }
                else
                {
                    this.ResetStemMapReadonlyFields();
                }

                this._dgvTreeDetails.Refresh();
                this._dgvTreeDetails.FirstDisplayedScrollingColumnIndex = this._dgvTreeDetails.CurrentCell.ColumnIndex;
            }

            return true;
        }

        protected override bool OnCtrlF5()
        {
            if(!this._DataGlobal.SitePurpose.IsGroundCall() && !this.CurrentTree.MeasurementAnomaly.IsEmptyTreeAnomalyCode())
            {
                this.SwitchToTreeView("Sample Tree");
            }

            return true;
        }

        protected override bool OnCtrlG()
        {
            this.JumpToTree(this._dgvTreeDetails);
            return true;
        }

        protected override bool OnEsc()
        {
            if( this._Global.OnlyShowSiteTrees = this._Global.SelectingSiteTreeCandidates)
            {
                this._Global.TreeDetails.ForEach(td => td.CanSetTopHeightTree = td.CanSetSiteTypeForTree = false);
                this._Global.SelectingSiteTreeCandidates = false;

                // trees have been opened for candidate selection.
                this.ShowTreeDetailList();
            }
            else if(Msg.YN(
                $"Are you sure you want to leave the screen?"))
            {
                base.OnEsc();
            }

            return true;
        }

        protected override bool OnF10()
        {
            if (this._Global.ShowTreesForAllPlots ||
                (this._Global.OnlyShowSiteTrees && !this._Global.SelectingSiteTreeCandidates && !this._DataGlobal.SitePurpose.IsGroundCall()))
            {
                var session = this.ToggledSequence;

                var hasPriorVisitData = !this._Global.IsCurrentSiteVisitEstablishment;
                if (hasPriorVisitData && session == SiteVisitSequence.Previous && !this._Global.ShowTreesForAllPlots)
                {
                    hasPriorVisitData = this._Global.GetTreePlotClusters(SiteVisitSequence.Previous).Keys
                        .Contains(this.PlotMeasurement.Category);
                }

                if (!hasPriorVisitData)
                {
                    this._ToolTip.Set("There is no data For a prior visit.", ErrorType.Warning, true);
                }
                else
                {
                    this.ViewManager.SwitchToView(
                        this.GetType(),
                        session.IsParameter("siteVisitSequence"),
                        this.PlotMeasurement.PlotNumber.IsParameter("plotNumber"),
                        this.PlotMeasurement.MeasurementType.IsParameter("plotMeasurementType"));
                }
            }

            return true;
        }

        protected override bool OnF5()
        {
            if (this.Grid.CurrentRow == null)
            {
                return true;
            }

            if (this.SiteVisitSequence == SiteVisitSequence.Current && !this._DataGlobal.SitePurpose.IsGroundCall())
            {
                this.SwitchToTreeView("Tree Details");
            }

            return true;
        }

        protected override bool OnF4()
        {
            if (this._tbNotes.Focused)
            {
                this.AdvanceToNextSection(false, null);
            }

            return true;
        }

        protected override bool OnF6()
        {
            if (this._dgvTreeDetails.ReadOnly || this._isEnabledStemMapEntry)
            {
                return true;
            }

            this.BeginInvoke(
                new Action(
                    () =>
                        {
                            this._dgvTreeDetails.EndCurrentCellEdit();
                            if (!this.ReadOnly && !this._DataGlobal.SitePurpose.IsGroundCall() && this._dgvTreeDetails.CurrentCell != null)
                            {
                                var rowIdx = this._dgvTreeDetails.CurrentCell.RowIndex;
                                var colIdx = this._dgvTreeDetails.CurrentCell.ColumnIndex;
                                var td = (TreeDetailVm)this._dgvTreeDetails.Rows[rowIdx].DataBoundItem;
                                if (td != null)
                                {
                                    bool success = true;
                                    while (success && (td.IsReadOnly || td.MeasurementAnomaly == "D"))
                                    {
                                        ++rowIdx;
                                        success = rowIdx != this._dgvTreeDetails.Rows.Count
                                                  && this._dgvTreeDetails.Rows[rowIdx].DataBoundItem != null;
                                        if (success)
                                        {
                                            td = (TreeDetailVm)this._dgvTreeDetails.Rows[rowIdx].DataBoundItem;
                                        }
                                    }

                                    if (success)
                                    {
                                        this._dgvTreeDetails.CurrentCell = this._dgvTreeDetails[colIdx, rowIdx];
                                        var col = this._dgvTreeDetails.CurrentCell == null
                                                      ? -1
                                                      : this.Metadata.TreeDetailsListGrid.Columns.First(c => c.Index == this._dgvTreeDetails.CurrentCell.ColumnIndex).Section.Value;
                                        var section = this.Metadata.LastSectionInGroup(col);
                                        this._dgvTreeDetails.AdvanceToNextSection(false, null, section);
                                        this._dgvTreeDetails.BeginEdit(true);
                                    }
                                }
                            }
                        }));
            return true;
        }

        private void OnItemDeletedUnbindTreeNotes(object sender, RowEventArgs e)
        {
            this._tbNotes.UnBind();
            this._tbNotes.Text = null;
            this._tbNotes.Enabled = false;
        }

        protected override void OnLoad(object sender, EventArgs e)
        {
            _WaitCursor.Wait();
            this.PreOnLoad();
            base.OnLoad(sender, e);

            if(this.PlotMeasurementType.Value.IsAuxiliaryTreePlotMeasurement())
            {
                (this._dgvTreeDetails.Columns["DistanceTarget"] as SYDAFEN.BaseStation.Grid.Core.Column.CodeButtonColumn).SetNullable(true);
            }

            this._dgvTreeDetails.ToolTip = this._ToolTip;
            ((Common.Processor.View.Metadata.View.TreeDetail.TreeDetailsViewMetadata) this._Metadata).DistanceTarget.IsVisible =
                this.PlotMeasurement.IsVariableRadius;
            this._dgvTreeDetails.BindExternalControls += this.OnBindExternalControls;
            this._dgvTreeDetails.ItemAdded += this.OnBindExternalControls;
            this._dgvTreeDetails.ItemDeleted += this.OnItemDeletedUnbindTreeNotes;
            this.SetupCommentsParent();

            this._dgvTreeDetails.AllowUserToAddRows = !this._Global.OnlyShowSiteTrees && !this._Global.SelectingSiteTreeCandidates;
            this.ReadOnly = (this._Global.OnlyShowSiteTrees && !this._Global.SelectingSiteTreeCandidates);
            this._dgvTreeDetails.RowEnter += this.OnRowEnter;

            if (this._DataGlobal.SitePurpose.IsGroundCall())
            {
                this.Grid.OcularLayerVms = this._DomainProcessor.OcularLayerVms(this._Global.CalibrationCall);
                this._header = this._Global.GcHeaderVm(SiteVisitSequence.Current);
                if (this._header.VriHeaderVm.SiCalcLocationCode != "I" && this._header.VriHeaderVm.SiCalcLocationCode != "C")
                {
                    Msg.Warn("Location in Header is not set.  Age calculations will be skipped!");
                }

                this.TreeDetails.ForEach(t => t.LocationForAgeCalc = this._header.VriHeaderVm.SiCalcLocationCode);
                this._dgvTreeDetails.UpdateInOut();
            }

            this.PostOnLoad();
            _WaitCursor.Default();
        }

        /// <summary>
        /// Handles the RowEnter event.
        /// </summary>
        /// <param name="sender"> The sender. </param>
        /// <param name="e"> The e. </param>
        private void OnRowEnter(object sender, DataGridViewCellEventArgs e)
        {
            var prevIdx = e.RowIndex;
            this.CurrentTree = (TreeDetailVm)this._dgvTreeDetails.Rows[e.RowIndex].DataBoundItem;
            if (this.CurrentTree != null)
            {
                var plotMeasurement = this._DomainProcessor.PlotMeasurement(this.CurrentTree.PlotMeasurementId);
                if (plotMeasurement != null)
                {
                    this.PlotNumber = plotMeasurement.PlotNumber;
                    this.PlotId = this.CurrentTree.PlotId;
                }
            }

            this.UpdateTreeCountText();

            if(prevIdx >= 0 && this.SiteVisitSequence == SiteVisitSequence.Current && this._dgvTreeDetails.RowCount > 0)
            {
                var tree = this._dgvTreeDetails.Rows[prevIdx].DataBoundItem as TreeDetailVm;
                if (tree != null)
                {
                    this._tbNotes.Enabled = !tree.IsReadOnly;
                    var seq = this._Global.GetSiteVisitSequence(tree.SiteVisitId);
                    var commentSource =
                        this.CommentSources.SingleOrDefault(x => x.Commented is TreeDetailVm);

                    if(commentSource == null)
                    {
                        commentSource = new CommentSource(
                            _COMMENT_CURRENT_LABEL,
                            _COMMENT_F5_BUTTON_LABEL,
                            tree,
                            $" - Tree#: {tree.Number}, Species: {tree.Species}");
                        if (seq == SiteVisitSequence.Current || seq == SiteVisitSequence.Previous)
                        {
                            if (seq == SiteVisitSequence.Current)
                            {
                                commentSource.PreviousVisitCommented = this.GetPreviousFromCurrentOrViceVersa(tree);
                            }
                            else
                            {
                                commentSource.PreviousVisitCommented = tree;
                                commentSource.Commented = this.GetPreviousFromCurrentOrViceVersa(tree);
                                commentSource.InitialDisplayIsPreviousVisitComments = true;
                            }
                        }

                        this.CommentSources.Add(commentSource);
                    }
                    else
                    {
                        commentSource.Commented = tree;
                        commentSource.DataDescription = $" - Tree#: {tree.Number}, Species: {tree.Species}";
                        if (seq == SiteVisitSequence.Current || seq == SiteVisitSequence.Previous)
                        {
                            if (seq == SiteVisitSequence.Current)
                            {
                                commentSource.PreviousVisitCommented = this.GetPreviousFromCurrentOrViceVersa(tree);
                                commentSource.InitialDisplayIsPreviousVisitComments = false;
                            }
                            else
                            {
                                commentSource.PreviousVisitCommented = tree;
                                commentSource.Commented = this.GetPreviousFromCurrentOrViceVersa(tree);
                                commentSource.InitialDisplayIsPreviousVisitComments = true;
                            }
                        }
                    }
                }
                else
                {
                    this._tbNotes.Enabled = false;
                }
            }
        }

        protected override void OnVisibleChanged(object sender, EventArgs e)
        {
            base.OnVisibleChanged(sender, e);
            if (this.Visible)
            {
                this._dgvTreeDetails.CurrentCell = null;
                var showAll = !this._Global.OnlyShowSiteTrees;
                this._dgvTreeDetails.Rows.Cast<DataGridViewRow>().Where(row => row.DataBoundItem != null)
                    .ForEach(row => row.Visible = showAll || ((TreeDetailVm)row.DataBoundItem).IsSiteTree);

                if (!showAll)
                {
                    var editableSiteTreeRows = this._dgvTreeDetails.Rows.Cast<DataGridViewRow>().Where(
                        row => row.DataBoundItem != null && row.Visible && !row.ReadOnly
                               && ((TreeDetailVm)row.DataBoundItem).IsSiteTree).ToList();
                    foreach (var siteTreeRow in editableSiteTreeRows)
                    {
                        var treeId = ((TreeDetailVm)siteTreeRow.DataBoundItem).TreeId;
                        this._dgvTreeDetails.Rows.Cast<DataGridViewRow>().Where(
                            row => row.DataBoundItem != null && row.Visible && row.ReadOnly
                                   && ((TreeDetailVm)row.DataBoundItem).TreeId == treeId)
                            .ForEach(row => row.Visible = false);
                    }
                }

                if (this._dgvTreeDetails.Rows.Count > 0)
                {
                    var visibleRows = this._dgvTreeDetails.Rows.Cast<DataGridViewRow>()
                        .Where(row => row.Visible && row.DataBoundItem != null);
                    if (visibleRows.Any())
                    {
                        this._dgvTreeDetails.CurrentCell = visibleRows.First().Cells.Cast<DataGridViewCell>().First();
                    }
                }
            }
        }

        protected override void SetMetadata()
        {
            base.SetMetadata();
            var metadata = this.Metadata;
            this._tbNotes.SetMetadata(metadata.Comments);
            this._lblTreeNotes.SetMetadata(metadata.Comments);
            this._lblCtrlA.SetMetadata(metadata.CtrlA);
            this._lblCtrlAStatus.SetMetadata(metadata.CtrlAStatus);
            this._lblCtrlA.SetMetadata(metadata.CtrlA);
            this._lblCtrlG.SetMetadata(metadata.CtrlG);
            this._lblCtrlG.Visible = !this._Global.OnlyShowSiteTrees;
            this._lblCtrlA.Visible = !this._Global.OnlyShowSiteTrees && !this._DataGlobal.SitePurpose.IsGroundCall();
            this._dgvTreeDetails.SetMetadata(metadata.TreeDetailsListGrid);
        }

        public void ResetStemMapReadonlyFields()
        {
            this._dgvTreeDetails.SetColumnReadonly(false, this._dgvTreeDetails.Columns.Cast<DataGridViewColumn>().Except(this._stemMapReadOnlyList));
            this._dgvTreeDetails.Rows.Cast<DataGridViewRow>().ForEach(row => this._dgvTreeDetails.SetRowCellsEnabledState(row.Index, null));
            this._dgvTreeDetails.MustColorRows = true;
            this._dgvTreeDetails.Invalidate();
            this._lblCtrlAStatus.Text = string.Empty;
        }

        public void SetStemMapReadonlyFields()
        {
            if (this._stemMapReadOnlyList == null)
            {
                this._stemMapReadOnlyList = this._dgvTreeDetails.GetReadonlyColumns().ToList();
            }

            var unused = this._dgvTreeDetails.Columns.Cast<DataGridViewColumn>().Where(
                col =>
                col.ReadOnly == false && col.DataPropertyName != "Azimuth" && col.DataPropertyName != "Distance"
                && col.DataPropertyName != "SlopeDistance" && col.DataPropertyName != "Slope").ToList();
            if (unused.Any())
            {
                if (this._dgvTreeDetails.CurrentCell.OwningColumn.DataPropertyName != "Azimuth")
                {
                    this._dgvTreeDetails.CurrentCell = this._dgvTreeDetails["Azimuth", this._dgvTreeDetails.CurrentRow.Index];
                }

                this._dgvTreeDetails.SetColumnReadonly(true, unused);

                this._dgvTreeDetails.MustColorRows = true;
                this._dgvTreeDetails.Invalidate();
                this._lblCtrlAStatus.Text = "On";
            }
        }

        /// <summary>
        /// Shows the Command Form dialog.
        /// </summary>
        /// <param name="handled"> set to true if one of the commands has been processed by the dialog. </param>
        /// <param name="status"> The status. </param>
        /// <returns> The <see cref="CommandAction"/>. </returns>
        protected override CommandAction ShowCommandForm(out bool handled, CommandFormStatus status = null)
        {
            var cfs = new CommandFormStatus();
            if (this._DataGlobal.SitePurpose.Value.IsCmiLite())
            {
                cfs.AddStatus("F6", false);
            }

            var selectedAction = base.ShowCommandForm(out handled, cfs);
            if (!handled)
            {
                this._Global.CurrentView = this.GetType();
                switch (selectedAction)
                {
                    case CommandAction.InsertTree:
                        var colIndex = this._dgvTreeDetails.CurrentCell.ColumnIndex;
                        var rowIndex = this._dgvTreeDetails.CurrentRow.Index;
                        this.InsertNewTree(colIndex, rowIndex);
                        handled = true;
                        break;

                    case CommandAction.DeleteTree:
                        handled = this._dgvTreeDetails.Collection.Any()
                                  && this._dgvTreeDetails.CurrentRow.Index < this._dgvTreeDetails.Rows.Count - 1
                                  && this._dgvTreeDetails.CanDeleteRow(this._dgvTreeDetails.CurrentRow.Index);
                        if (handled
                            && MessageBox.Show("Do you want to delete the current Tree?", "Tree Delete.", MessageBoxButtons.YesNo)
                            == DialogResult.Yes)
                        {
                            var treeNumber = (int)this._dgvTreeDetails.CurrentRow.Cells[0].Value;
                            var tree =
                                this._dgvTreeDetails.Collection.Single(
                                    td => td.SiteVisitId == this._Global.SiteVisitId && td.Number == treeNumber);
                            this._dgvTreeDetails.Remove(tree);
                            this._dgvTreeDetails.Invalidate();

                            this._dgvTreeDetails.PlotCluster.SetDirty("MeasurementStatus", this._dgvTreeDetails.PlotCluster.MeasurementStatus);
                        }

                        break;

                    case CommandAction.FindTree:
                        var dlg = Show<Dialogs.Tool.CmiLeadingSpeciesListDlg>(_dgvTreeDetails.ReadOnly.IsParameter("isReadOnly"));
                        if (dlg.DialogResult == DialogResult.OK)
                        {
                            if (this._Global.OnlyShowSiteTrees)
                            {
                                this.CurrentTree = this.TreeDetails.FirstOrDefault(
                                    td => td.Id == dlg.SelectedTreeMeasurementInstanceId);
                                if (this.CurrentTree == null)
                                {
                                    this._Global.OnlyShowSiteTrees = false;
                                    this.CurrentTree = this._Global.TreeDetails.First(
                                        td => td.Id == dlg.SelectedTreeMeasurementInstanceId);
                                    this._Global.OnlyShowSiteTrees = true;
                                }
                            }
                            else
                            {
                                this.JumpToTree(
                                    this._dgvTreeDetails,
                                    dlg.SelectedTreeMeasurementInstanceId,
                                    this._dgvTreeDetails.CurrentCell.ColumnIndex);
                            }

                            this.BeginInvoke(new Action(() => this.OnCtrlF5()));
                        }

                        handled = true;
                        break;

                    case CommandAction.InOutCalculation:
                        this.Show<Dialogs.Tool.InOutCalcDlg>().Dispose();
                        handled = true;
                        break;

                    case CommandAction.FindMissedReMeasureTree:
                        this.BeginInvoke(
                            new Action(
                                () =>
                                    {
                                        string message =
                                            this._DomainProcessor.MissedReMeasureTreeInfo(
                                                this.PlotMeasurement,
                                                out var tallyCount);
                                        if (message == null)
                                        {
                                            Msg.Info("There are no missed re-measure trees in this plot.");
                                        }
                                        else if (Msg.YN(message))
                                        {
                                            var placeholder =
                                                this.TreeDetails.First(td => td.IsPlaceHolder);
                                            this.JumpToTree(
                                                this._dgvTreeDetails,
                                                placeholder.TreeMeasurementId.Value,
                                                1);
                                        }
                                    }));
                        handled = true;
                        break;

                    case CommandAction.F2:
                        handled = this.OnF2();
                        break;

                    case CommandAction.F3:
                        handled = this.OnF3();
                        break;

                    case CommandAction.F4:
                        handled = this.OnF4();
                        break;

                    case CommandAction.F5:
                        handled = this.OnF5();
                        break;

                    case CommandAction.F6:
                        handled = this.OnF6();
                        break;

                    case CommandAction.F11:
                        handled = this.OnF11();
                        break;

                    case CommandAction.F12:
                        handled = this.OnF12();
                        break;
                }
            }

            return selectedAction;
        }

        /// <summary>
        /// Switches to a tree view.
        /// </summary>
        /// <param name="viewName"> Name of the view, currently one of: Tree Details, Sample Tree. </param>
        private void SwitchToTreeView(string viewName)
        {
            if (!this._DataGlobal.SitePurpose.IsGroundCall())
            {
                if (this._dgvTreeDetails.CurrentRow.DataBoundItem == null)
                {
                    Msg.Info(
                        $"Please enter sector# before proceeding to the {(viewName == "Sample Tree" ? "Sample Tree" : "Tree Details")} form.");
                    return;
                }

                this.BeginInvoke(
                    new Action(
                        () =>
                            {
                                if (this._dgvTreeDetails.Rows.Cast<DataGridViewRow>().Any(row => row.DataBoundItem != null))
                                {
                                    if (this.CurrentTree == null)
                                    {
                                        // This is to handle the user pressing ctrl +F6 and next immediately F5.the CurrentTree is not yet
                                        // updated (by RowEnter event) thus a place holder always get opened
                                        this._Global.TreeDetail = (TreeDetailVm)this._dgvTreeDetails.Rows.Cast<DataGridViewRow>().Last(
                                            row => row.DataBoundItem != null).DataBoundItem;
                                    }

                                    if (this._Global.LogAssessment != null)
                                    {
                                        this.ViewManager.Select(
                                            this.DynamicView(
                                                this._ViewMetadataProvider.ViewType("Tree Details"),
                                                "Tree Details",
                                                this._Global.LogAssessment.Id,
                                                typeof(LogAssessment)));
                                    }
                                    else if (this._Global.TreeDamage != null)
                                    {
                                        this.ViewManager.Select(
                                            this.DynamicView(
                                                this._ViewMetadataProvider.ViewType("Tree Details"),
                                                "Tree Details",
                                                this._Global.TreeDamage.Id,
                                                typeof(TreeDamage)));
                                    }
                                    else if (this._Global.TreeLossIndicator != null)
                                    {
                                        this.ViewManager.Select(
                                            this.DynamicView(
                                                this._ViewMetadataProvider.ViewType("Tree Details"),
                                                "Tree Details",
                                                this._Global.TreeLossIndicator.Id,
                                                typeof(TreeLossIndicatorVm)));
                                    }
                                    else
                                    {
                                        this.ViewManager.Select(
                                            this.DynamicView(
                                                this._ViewMetadataProvider.ViewType(viewName),
                                                viewName,
                                                this.CurrentTree.Id,
                                                typeof(TreeDetailVm)));
                                    }
                                }
                            }));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.components?.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this._dgvTreeDetails = new TreeDetailsGrid();
            this._pnlBottom = new BasePanel();
            this._lblCtrlAStatus = new MetadataLabel();
            this._lblCtrlA = new MetadataLabel();
            this._lblCtrlG = new MetadataLabel();
            this._tbNotes = new MetadataTextBox();
            this._lblTreeNotes = new MetadataLabel();
            this._lblPlotInfo = new Label();
            ((ISupportInitialize)this._dgvTreeDetails).BeginInit();
            this._pnlBottom.SuspendLayout();
            this.SuspendLayout();

            // _dgvTreeDetails
            this._dgvTreeDetails.AllowUserToResizeColumns = false;
            this._dgvTreeDetails.AllowUserToResizeRows = false;
            this._dgvTreeDetails.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this._dgvTreeDetails.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            this._dgvTreeDetails.CodeContextMenuShowing = false;
            this._dgvTreeDetails.CurrentSection = null;
            this._dgvTreeDetails.EditMode = DataGridViewEditMode.EditOnEnter;
            this._dgvTreeDetails.OcularLayerVms = null;
            this._dgvTreeDetails.Location = new Point(3, 28);
            this._dgvTreeDetails.Name = "_dgvTreeDetails";
            this._dgvTreeDetails.PlotMeasurement = null;
            this._dgvTreeDetails.Size = new Size(1358, 1023);
            this._dgvTreeDetails.TabIndex = 0;
            this._dgvTreeDetails.Undoing = false;

            // _pnlBottom
            this._pnlBottom.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this._pnlBottom.Controls.Add(this._lblCtrlAStatus);
            this._pnlBottom.Controls.Add(this._lblCtrlA);
            this._pnlBottom.Controls.Add(this._lblCtrlG);
            this._pnlBottom.Controls.Add(this._tbNotes);
            this._pnlBottom.Controls.Add(this._lblTreeNotes);
            this._pnlBottom.Location = new Point(0, 1052);
            this._pnlBottom.Name = "_pnlBottom";
            this._pnlBottom.Size = new Size(1368, 54);
            this._pnlBottom.TabIndex = 2;

            // _lblCtrlAStatus
            this._lblCtrlAStatus.Font = new Font("Segoe UI", 11.25F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this._lblCtrlAStatus.Location = new Point(824, 8);
            this._lblCtrlAStatus.Name = "_lblCtrlAStatus";
            this._lblCtrlAStatus.Size = new Size(81, 19);
            this._lblCtrlAStatus.TabIndex = 19;
            this._lblCtrlAStatus.Text = "Off";

            // _lblCtrlA
            this._lblCtrlA.Font = new Font("Segoe UI", 11.25F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this._lblCtrlA.Location = new Point(657, 8);
            this._lblCtrlA.Name = "_lblCtrlA";
            this._lblCtrlA.Size = new Size(166, 20);
            this._lblCtrlA.TabIndex = 18;
            this._lblCtrlA.Text = "CtrlA-Stem Map Entry";

            // _lblCtrlG
            this._lblCtrlG.Font = new Font("Segoe UI", 11.25F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this._lblCtrlG.Location = new Point(657, 30);
            this._lblCtrlG.Name = "_lblCtrlG";
            this._lblCtrlG.Size = new Size(133, 19);
            this._lblCtrlG.TabIndex = 17;
            this._lblCtrlG.Text = "CtrlG-Jump";

            // _tbNotes
            this._tbNotes.AllowFocus = true;
            this._tbNotes.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this._tbNotes.Location = new Point(105, 3);
            this._tbNotes.Name = "_tbNotes";
            this._tbNotes.ScrollBars = ScrollBars.Both;
            this._tbNotes.Size = new Size(550, 50);
            this._tbNotes.TabIndex = 16;

            // _lblTreeNotes
            this._lblTreeNotes.Font = new Font("Segoe UI", 11.25F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this._lblTreeNotes.Location = new Point(3, 8);
            this._lblTreeNotes.Name = "_lblTreeNotes";
            this._lblTreeNotes.Size = new Size(102, 45);
            this._lblTreeNotes.TabIndex = 0;
            this._lblTreeNotes.Text = "Tree Notes:";
            this._lblTreeNotes.TextAlign = ContentAlignment.TopRight;

            // _lblPlotInfo
            this._lblPlotInfo.AutoSize = true;
            this._lblPlotInfo.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this._lblPlotInfo.Location = new Point(0, 6);
            this._lblPlotInfo.Name = "_lblPlotInfo";
            this._lblPlotInfo.Size = new Size(200, 16);
            this._lblPlotInfo.TabIndex = 4;
            this._lblPlotInfo.Text = "";

            // CtrlTreeDetailsList
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = Color.White;
            this.Controls.Add(this._lblPlotInfo);
            this.Controls.Add(this._pnlBottom);
            this.Controls.Add(this._dgvTreeDetails);
            this.Name = "CtrlTreeDetailsList";
            this.Size = new Size(1388, 1166);
            ((ISupportInitialize)this._dgvTreeDetails).EndInit();
            this._pnlBottom.ResumeLayout(false);
            this._pnlBottom.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
