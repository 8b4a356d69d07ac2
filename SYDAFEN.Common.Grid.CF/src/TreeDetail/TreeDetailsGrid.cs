/*
 * Drives a tree-measurement data-entry grid bound to a self-tracking collection of TreeDetailVm
 * rows, deciding per row and per cell which cells may be edited and how rows are coloured.
 * Entering a row or cell publishes the tree, and the damage, loss-indicator or log-assessment item
 * under the cell, to the shared Global state that dialogs and validation read. Changing a cell
 * value re-runs the enable rules for that row, which depend on the visit sequence, the measurement
 * anomaly code, stance, damage codes and whether the site is a ground call. Child columns for
 * loss, damage and logs are grouped by property-name prefix in OnLoad, and
 * SetRowDamageLossLogsEnabledState relies on that grouping already being in place. Enter opens
 * calculator dialogs for some columns, F4 walks between column sections, and adding or deleting
 * rows keeps Global.TreeDetails, the paged trees and the plot cluster's MeasurementStatus in step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Data;
using SYDAFEN.Common.Domain.Enum;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Domain.Tool;
using SYDAFEN.Common.Domain.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.Data.TreeListPager;
using SYDAFEN.Common.Processor.Tool.SampleTreeCalculator;
using SYDAFEN.Common.Processor.Validation.Rule.ViewModel.TreeDetail;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.Core;
using SYDAFEN.Common.UI.Dialogs.Core;
using SYDAFEN.Common.UI.Dialogs.Tool;
using SYDAFEN.Common.UI.Extensions;
using SYDAFEN.Common.UI.Forms;
using SYDAFEN.Common.UI.Menus;
using SYDAFEN.Common.UI.Textboxes;
using SYDAFEN.Common.Utility.Configuration;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Common.ViewModel.Model.GroundCall;
using SYDAFEN.Common.ViewModel.Model.Site;
using SYDAFEN.Common.ViewModel.Tool;
using SYDAFEN.Mobile.Grid.Cells;
using SYDAFEN.Mobile.Grid.Columns;
using SYDAFEN.Mobile.Grid.Core;
using SYDAFEN.Mobile.Grid.Events.Arguments;
using SYDAFEN.Mobile.Grid.Row;
using SYDAFEN.Common.Utility.DependencyInjection;
using DataGridViewCell = SYDAFEN.Mobile.Grid.Cells.DataGridViewCell;
using DataGridViewCellEventArgs = SYDAFEN.Mobile.Grid.Events.Arguments.DataGridViewCellEventArgs;
using DataGridViewColumn = SYDAFEN.Mobile.Grid.Columns.DataGridViewColumn;
using DataGridViewRowsAddedEventArgs = SYDAFEN.Mobile.Grid.Events.Arguments.DataGridViewRowsAddedEventArgs;
using DataGridViewRow = SYDAFEN.Mobile.Grid.Row.DataGridViewRow;

namespace SYDAFEN.Common.Grid.TreeDetail
{
    /// <summary>
    /// Rows are TreeDetailVm items; rows from earlier visits are marked read-only in RowBackColor,
    /// and most editing logic acts only on rows whose SiteVisitId is the current visit.
    /// </summary>
    public class TreeDetailsGrid : SelfTrackingGridView<IdSelfTrackingCollection<TreeDetailVm>, TreeDetailVm>
    {
        #region Constants
        /// <summary>
        /// These prefixes are matched with StartsWith against column DataPropertyName values; child
        /// columns end in a single digit (for example DamageAgent2) that OnCellEnter parses to pick
        /// the matching child item.
        /// </summary>
        private const string _LOG_ASSESSMENT_PROPERTY_PREFIX = "LogAssessment";
        /// <summary>
        /// OnEnterKey matches this name with Contains rather than StartsWith.
        /// </summary>
        private const string _PERCENT_SOUND_BASE_NAME = "PercentSound";
        private const string _TREE_LOSS_INDICATOR_PROPERTY_PREFIX = "TreeLossIndicator";
        private const string _DAMAGE_PROPERTY_PREFIX = "DamageAgent";
        private const string _DAMAGE_SEVERITY_PROPERTY_PREFIX = "SeverityRatingValue";
        private const string _TAGGING_SECTOR_PROPERTY = "TaggingSectorNumber";
        private const string _SPECIES_PROPERTY = "Species";
        private const string _ANOMALY_PROPERTY = "MeasurementAnomaly";
        #endregion

        #region Member Variables

        /// <summary>
        /// Filled in SetMetadata from TreeDetailVmMetadata and used as cell name indexers for the
        /// crown class and height-to-live-crown cells.
        /// </summary>
        private string _colCcName, _colHtToLcName;
        /// <summary>
        /// Damage code held when a damage agent cell is entered; it is written back into the editor
        /// when the user declines clearing damage and loss for code "O".
        /// </summary>
        private string _prevDamageCode;
        /// <summary>
        /// Cached by the PlotCluster getter on first read; nothing in this class resets it, so
        /// later changes to PlotMeasurement do not re-resolve it.
        /// </summary>
        private PlotClusterVm _plotCluster;

        /// <summary>
        /// True when the entered cell may be edited (or the whole grid is read-only); false makes
        /// OnCellEnter push focus one column left.
        /// </summary>
        protected bool _EnteredCell;
        /// <summary>
        /// Index of the first unfrozen column, set in OnLoad; value changes in columns before it do
        /// not trigger a full row enable refresh in OnCellValueChanged.
        /// </summary>
        protected int _StartColIndex;

        /// <summary>
        /// Lazy cache for IsGroundCall; null until first read.
        /// </summary>
        private bool? _isGroundCall;
        private string _firstSectionFirstColumnName;
        private SampleTreeCalculator _leadingSpeciesCalculator;
        /// <summary>
        /// Cell and value handed from the net factor dialog to SetPercentSound, which writes the
        /// value and then resets these to null and 100.
        /// </summary>
        public DataGridViewCell _PercentSoundCell;
        public int _PercentSound;
        /// <summary>
        /// Guard held while damage and loss are being replaced for code "O"; it is cleared by the
        /// SetCurrentCell callback, and while it is set the damage-agent branch of
        /// OnCellValueChanged does nothing.
        /// </summary>
        private bool _updatingDamageCode;
        private ISettings _settings;
        /// <summary>
        /// When true, SetRowCellsEnabledState returns at once, leaving every cell's enabled state
        /// as it is.
        /// </summary>
        public bool _SuppressSetRowCellEnabledState;
        /// <summary>
        /// Anomaly code captured when the anomaly cell is entered or selected, so declining a
        /// change to "Z" can restore it.
        /// </summary>
        private string _curAnomalyCode;
        /// <summary>
        /// Backing field of ChildColumns; SetRowDamageLossLogsEnabledState indexes this field
        /// directly, so ChildColumns must already have been read (InitChildGroups in OnLoad does
        /// so).
        /// </summary>
        private Dictionary<ChildColumnName, ChildGroup> _childColumns;

        #endregion

        #region Overrides


        /// <summary>
        /// Keys of the three child column groups kept in ChildColumns.
        /// </summary>
        private enum ChildColumnName
        {
            Loss,
            Damage,
            Logs
        }

        /// <summary>
        /// How SetRowChildCellsEnabledState treats a group: Normal enables filled groups plus the
        /// next empty one, DisableAll disables every cell, DisableAllButFirst disables every cell
        /// and then re-enables the group's first column.
        /// </summary>
        private enum TreeColumnGroupState
        {
            Normal,
            DisableAll,
            DisableAllButFirst
        }

        /// <summary>
        /// Built once on first read; each group lists its prefixes and has five item slots, and the
        /// damage group has two prefixes so each damage slot spans an agent column and a severity
        /// column.
        /// </summary>
        private Dictionary<ChildColumnName, ChildGroup> ChildColumns
        {
            get
            {
                return _childColumns ?? (_childColumns = new Dictionary<ChildColumnName, ChildGroup>
                {
                    {
                        ChildColumnName.Loss, new ChildGroup
                        {
                            ColumnPrefix = new[] {_TREE_LOSS_INDICATOR_PROPERTY_PREFIX},
                            NumGroups = 5
                        }
                    },
                    {
                        ChildColumnName.Damage, new ChildGroup
                        {
                            ColumnPrefix = new[] {_DAMAGE_PROPERTY_PREFIX, _DAMAGE_SEVERITY_PROPERTY_PREFIX},
                            NumGroups = 5
                        }
                    },
                    {
                        ChildColumnName.Logs, new ChildGroup
                        {
                            ColumnPrefix = new[] {_LOG_ASSESSMENT_PROPERTY_PREFIX},
                            NumGroups = 5
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Must run after the grid columns exist, because the ranges are computed from the current
        /// visible columns; OnLoad calls it after base.OnLoad.
        /// </summary>
        private void InitChildGroups()
        {
            ChildColumns.ForEach(cc => InitChildGroup(cc.Value));
        }

        private void InitChildGroup(ChildGroup cg)
        {
            // Takes visible columns whose property name starts with any of the group's prefixes;
            // the Reverse makes First() the last match and Last() the first. Example: visible
            // damage columns 20 to 29 give StartIndex 20, EndIndex 29 and NumProperties 10.
            var childColumns = (from col in Columns.Cast<DataGridViewColumn>()
                               where cg.ColumnPrefix.Any(prefix => col.Visible && col.DataPropertyName.StartsWith(prefix))
                               select col).Reverse().ToList();
            cg.NumProperties = childColumns.Count();

            if (cg.NumProperties > 0)
            {
                cg.StartIndex = childColumns.Last().Index;
                cg.EndIndex = childColumns.First().Index;
            }
            else
            {
                // A StartIndex of -1 marks a group with no visible columns, and
                // SetRowChildCellsEnabledState returns early for it.
                cg.StartIndex = cg.EndIndex = -1;
            }
        }

        /// <summary>
        /// Describes the run of visible columns for one child group, filled by InitChildGroup.
        /// </summary>
        private class ChildGroup
        {
            public ChildGroup()
            {
                Columns = new List<DataGridViewColumn>();
            }

            public int NumColumns { get; set; }

            public string[] ColumnPrefix { get; set; }

            public int[] Index { get; set; }

            /// <summary>
            /// Contains the columns that have the same column prefix (like DamageAgent), but are 
            /// different variations of damage (1, 2 ... 5) (only the visible one's).
            /// </summary>
            /// <value>
            /// The columns.
            /// </value>
            public List<DataGridViewColumn> Columns { get; set; }

            public int FirstIndex
            {
                get
                {
                    return Index.Length - 1;
                }
            }

            public int NumGroups { get; set; }
            public int NumProperties { get; set; }

            /// <summary>
            /// Integer division of counted columns by slots: 10 damage columns over 5 slots gives 2
            /// cells per slot, 5 loss columns gives 1.
            /// </summary>
            public int PropertiesPerGroup
            {
                get
                {
                    return NumProperties / NumGroups;
                }
            }

            /// <summary>
            /// Inclusive column bounds of the group, or -1 for both when it has no visible columns.
            /// </summary>
            public int StartIndex { get; set; }
            public int EndIndex { get; set; }
       }

        /// <summary>
        /// Acts only when no cell is given or the given cell belongs to this group, and only on
        /// rows of the current visit. In Normal state the visible cells are split into slots from
        /// right to left; a slot is enabled once it or any slot to its right holds a value, and the
        /// leftmost still-empty slot is then re-enabled so the next item can be entered. Example
        /// with five damage slots where slots 1 and 2 are filled: slots 5, 4 and 3 are disabled,
        /// slots 2 and 1 enabled, then slot 3 re-enabled, leaving 1 to 3 editable.
        /// </summary>
        private void SetRowChildCellsEnabledState(int rowIndex, ChildGroup childGroup, DataGridViewCell changedCell, 
            TreeColumnGroupState groupState, bool forceRefreshFromBindings)
        {
            if (childGroup.StartIndex < 0)
            {
                return;
            }

            // The OwningColumn visibility check keeps hidden columns from counting as members of
            // the group.
            if (changedCell == null || childGroup.ColumnPrefix.Any(prefix => changedCell.OwningColumn.Visible && changedCell.OwningColumn.DataPropertyName.StartsWith(prefix)))
            {
                var firstCell = Rows[rowIndex].Cells[childGroup.StartIndex];
                var treeDetailVm = (TreeDetailVm)Rows[rowIndex].DataBoundItem;

                // Issue 1580, this code should not apply to read-only visits
                if (!(treeDetailVm is null) && treeDetailVm.SiteVisitId == Global.GetSiteVisitId(SiteVisitSequence.Current))
                {
                    var enabled = false;

                    // reverse so we work with the right most (highest) group first.
                    var cells = Rows[rowIndex].Cells.Cast<DataGridViewCell>().Skip(childGroup.StartIndex).Where(cell => cell.ColumnIndex <= childGroup.EndIndex && cell.OwningColumn.Visible).Reverse().ToList();
                    var startingCell = Rows[rowIndex].Cells[childGroup.StartIndex];
                    var propertiesPerGroup = childGroup.PropertiesPerGroup;
                    IEnumerable<DataGridViewCell> lastGroupCells = null;

                    var foreColor = RowForeColor(rowIndex);
                    var backColor = RowBackColor(rowIndex);

                    if (groupState != TreeColumnGroupState.Normal)
                    {
                        // With forceRefreshFromBindings each cell's value is also cleared and its
                        // control refreshed.
                        cells.ForEach(cell =>
                        {
                            ToggleCellEnabledState(cell, false, foreColor, backColor);
                            if (forceRefreshFromBindings)
                            {
                                cell.Value = null;
                                cell.Control.Refresh(); // to get the value from binding later with binding after grid cell lose current status)     
                            }
                        });
                        // startingCell is the group's lowest-index column, for example the first
                        // damage agent cell that holds the "O" code.
                        if (groupState == TreeColumnGroupState.DisableAllButFirst)
                        {
                            // NOTE!! Hack to keep focus on last cell (controls writes null to it)
                            ToggleCellEnabledState(startingCell, true, foreColor, backColor);
                        }
                    }
                    else
                    {
                        // lastGroupCells ends up holding the last slot processed while enabled was
                        // still false, which is the leftmost empty slot to the right of any filled
                        // one, or the first slot when none is filled.
                        while (cells.Any())
                        {
                            var groupCells = cells.Take(propertiesPerGroup).ToList();
                            cells = cells.Skip(propertiesPerGroup).ToList();
                            enabled = enabled || groupCells.Any(cell => cell.Value != null);

                            groupCells.ForEach(cell => ToggleCellEnabledState(cell, enabled, foreColor, backColor));

                            if (!enabled)
                            {
                                lastGroupCells = groupCells;
                            }
                        }

                        if (lastGroupCells != null)
                        {
                            lastGroupCells.ForEach(cell => ToggleCellEnabledState(cell, true, foreColor, backColor));
                        }
                    }
                }
            }

            // Queued so it runs after the enable changes above; an editable, visible editor with a
            // bound row and blank text is bound again to the row item, and a text box in the
            // current cell gets all its text selected.
            BeginInvoke(new Action(() =>
            {
                if (changedCell != null &&
                    !changedCell.ReadOnly &&
                    changedCell.Control != null &&
                    changedCell.Control.Visible &&
                    changedCell.OwningRow.DataBoundItem != null &&
                    changedCell.Control.Text.IsNullOrWhiteSpace())
                {
                    ((IBind)changedCell.Control).Bind(changedCell.OwningRow.DataBoundItem);
                    if (CurrentCell.Control is TextBox tb) tb.SelectAll();
                }
            }));
        }
        /// <summary>
        /// Without a current cell, or when coming from the parent, focus goes to the top-left cell.
        /// Otherwise the next section is found whose columns include one visible in row 0 and
        /// editable in the current row, focus moves to its first visible editable cell in the same
        /// row, and when a section offers no such cell the method calls itself from that section.
        /// Returns true in every path, so the key is always reported handled.
        /// </summary>
        public override bool AdvanceToNextSection(bool fromParent, object obj, int? fromSection)
        {
            if (fromParent || CurrentCell == null)
            {
                if (RowCount > 0)
                {
                    CurrentCell = this[0, 0];
                }
            }
            else
            {
                // Rows of earlier visits are read-only in an editable grid; navigation from them
                // is refused with a message instead of moving.
                if (CurrentCell.OwningRow.ReadOnly && !ReadOnly)
                {
                    BeginInvoke(new Action(() => Msg.Info("Use the current visit's row to advance to next section (F4/F6).")));
                    return true;
                }

                // fromSection lets the recursive calls below continue from a section other than
                // CurrentSection.
                var currentSection = fromSection ?? CurrentSection;
                var nextSectionNumber = NextSectionNumber(currentSection);

                if (nextSectionNumber != null)
                {
                    var rowIndex = 0;
                    if (CurrentCell != null)
                    {
                        rowIndex = CurrentCell.RowIndex;
                    }

                    // Members of the next section whose cell in the current row is editable; when
                    // the whole grid is read-only every member counts.
                    var nextSectionMemberCols = EnabledSectionMembers
                           .Where(sm => sm.Section == nextSectionNumber).Cast<ColumnMetadata>()
                           .Where(col => !CurrentRow.Cells[col.Index].ReadOnly || ReadOnly)
                           .ToList();

                    // Visibility is tested on row 0, so a section is only accepted when one of its
                    // columns is visible in the first row.
                    while (!nextSectionMemberCols.Any(sm => this[sm.Index, 0].Visible))  // get next section!
                    {
                        nextSectionNumber = NextSectionNumber(nextSectionNumber);

                        nextSectionMemberCols = EnabledSectionMembers
                            .Where(sm => sm.Section == nextSectionNumber).Cast<ColumnMetadata>()
                            .Where(col => !CurrentRow.Cells[col.Index].ReadOnly || ReadOnly)
                            .ToList();
                    }

                    if (nextSectionNumber != null)
                    {
                        // If we are at the first section again, start at first cell (loop) and NOT on the last tab stop read only, BUT unfrozen, column.
                        if (nextSectionNumber == SectionMin)
                        {
                            var firstCol = SectionMembers.Cast<ColumnMetadata>().First(member => member.FirstSectionFirstFocus && member.IsVisible)
                                           ?? SectionMembers.Cast<ColumnMetadata>().First(member => member.FirstSectionFirstFocus && member.IsVisible);

                            // Returning to the first section lands on the column flagged
                            // FirstSectionFirstFocus in the same row, and CurrentSection is set
                            // from that column.
                            CurrentCell = this[firstCol.Name, rowIndex];
                            CurrentSection = firstCol.Section;
                        }
                        else if (nextSectionMemberCols.Any())
                        {
                            // Focus on the first visible, editable and unfrozen cell in the next section.
                            // If there are no unfrozen columns in the section (possible but improbable), focus on first
                            // frozen, visible and editable cell in found column.

                            CurrentCell = this[(nextSectionMemberCols.First(sm => this[sm.Index, 0].Visible)).Index, rowIndex];
                            // Join pairs the section's columns with the current row's cells by
                            // column index in column order, then picks the first visible cell that
                            // is editable, or any visible one when the grid is read-only.
                            var nextCell = nextSectionMemberCols
                                    .Join(CurrentRow.Cells.Cast<DataGridViewCell>(), column => column.Index,
                                        cell => cell.ColumnIndex, (column, cell) => cell)
                                    .FirstOrDefault(cell => cell.Visible && (!cell.ReadOnly || ReadOnly));

                            if (nextCell != null)
                            {
                                if (!nextCell.OwningColumn.Frozen)
                                {
                                    // Only unfrozen target columns are scrolled into the first
                                    // displayed position.
                                    FirstDisplayedScrollingColumnIndex = nextCell.ColumnIndex;
                                }
                                // Deferred so it replaces the interim CurrentCell assignment above
                                // after the current key handling has finished.
                                BeginInvoke(new Action(() => CurrentCell = nextCell));
                            }
                            else // Ran out of columns or visible columns in current comma block so move to F6 next comma block:
                            {
                                // Move to the next section (this was the last col in the current block).
                                AdvanceToNextSection(false, null, nextSectionNumber);
                            }
                        }
                        else  // give up and set it to the first! Don't know how we get here. We should never hit this.
                        {
                            // Focuses the section's first member column in the same row and
                            // advances again from CurrentSection.
                            CurrentCell = this[((ColumnMetadata)SectionMembers.First(sm => sm.Section == nextSectionNumber)).Index, rowIndex];
                            AdvanceToNextSection(false, null);
                        }
                    }
                }
            }
            return true;
        }

        #endregion

        public TreeDetailsGrid()
        {
            // ISettings is resolved once from the injector when the grid is built.
            _settings = Injector.Resolve<ISettings>();
        }

        /// <summary>
        /// Column names for crown class and height to live crown are read from TreeDetailVmMetadata
        /// after the base metadata is applied.
        /// </summary>
        public override void SetMetadata(GridMetadata metadata)
        {
            base.SetMetadata(metadata);

            var treeMetadata = new ViewModel.Metadata.TreeDetail.TreeDetailVmMetadata();
            _colCcName = treeMetadata.CrownClass.Name;
            _colHtToLcName = treeMetadata.HeightToLiveCrown.Name;
        }

        /// <summary>
        /// In stem-map entry mode, rows whose tree has anomaly "N" or "H" cannot be selected, on
        /// top of the base rule.
        /// </summary>
        public override bool RowCanBeSelected(int row)
        {
            bool selected = base.RowCanBeSelected(row) &&
                   (!InStemMapEntryMode || ((this.Rows[row].DataBoundItem as TreeDetailVm).MeasurementAnomaly != "N" && (this.Rows[row].DataBoundItem as TreeDetailVm).MeasurementAnomaly != "H"));
            return selected;
        }

        /// <summary>
        /// Used when an entered cell is read-only; because the move fires OnCellEnter again, focus
        /// keeps stepping left until it reaches an editable cell, column 0 or a hidden neighbour.
        /// </summary>
        private void SetCurrentCellToPrevious(DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex > 0 && this[e.ColumnIndex - 1, e.RowIndex].Visible)
                CurrentCell = this[e.ColumnIndex - 1, e.RowIndex];
        }

        /// <summary>
        /// Created from DataGlobal by GetCalculatorForSampleType on first use and kept for the
        /// grid's lifetime.
        /// </summary>
        protected SampleTreeCalculator LeadingSpeciesCalculator
        {
            get
            {
                return _leadingSpeciesCalculator ?? (_leadingSpeciesCalculator = SampleTreeCalculator.GetCalculatorForSampleType(DataGlobal));
            }
        }
        /// <summary>
        /// Read from DataGlobal.SitePurpose on first use and cached in _isGroundCall.
        /// </summary>
        private bool IsGroundCall
        {
            get
            {
                return _isGroundCall ?? (_isGroundCall = DataGlobal.SitePurpose.IsGroundCall()).Value;
            }
        }

        public OcularLayerVmCollection OcularLayerVms
        {
            get; set;
        }

        /// <summary>
        /// Children of the tree held in Global.TreeDetail, which row and cell entry keep pointing
        /// at the current row; null when no tree is set.
        /// </summary>
        private IIdSelfTrackingCollection<LogAssessment> LogAssessments
        {
            get
            {
                return Global.TreeDetail == null ? null : Global.TreeDetail.LogAssessments;
            }
        }

        public GridMetadata Metadata
        {
            get
            {
                return _Metadata;
            }
        }

        /// <summary>
        /// The in/out calculator must get the plot cluster's parameters before every tree
        /// recomputes its out-of-plot state, so the two steps stay in this order.
        /// </summary>
        public void UpdateInOut()
        {
            ((IInOutCalculatorPlotParameters)Injector.Resolve<IInOutCalculator>()).UpdatePlotParameters(PlotCluster);
            Collection.ForEach(td => td.SetIsOutOfPlot());
        }

        /// <summary>
        /// Resolved once from the current visit's plot clusters by PlotMeasurement category and
        /// plot number; First throws when no cluster has that number.
        /// </summary>
        public PlotClusterVm PlotCluster
        {
            get
            {
                if (_plotCluster == null && PlotMeasurement != null)
                {
                    _plotCluster = PlotClusters[PlotMeasurement.Category].First(pc => pc.PlotNumber == PlotMeasurement.PlotNumber);
                }
                return _plotCluster;
            }
        }

        /// <summary>
        /// Read on every access from the current visit's tree plot clusters, grouped by plot
        /// category.
        /// </summary>
        private IDictionary<PlotCategory, IdSelfTrackingCollection<PlotClusterVm>> PlotClusters
        {
            get
            {
                return Global.GetTreePlotClusters(SiteVisitSequence.Current);
            }
        }

        public PlotMeasurement PlotMeasurement
        {
            get; set;
        }

        public PlotMeasurementType? PlotMeasurementType
        {
            get; set;
        }

        private IIdSelfTrackingCollection<TreeDamage> TreeDamages
        {
            get
            {
                return Global.TreeDetail == null ? null : Global.TreeDetail.TreeDamages;
            }
        }

        private IIdSelfTrackingCollection<TreeLossIndicatorVm> TreeLossIndicators
        {
            get
            {
                return Global.TreeDetail == null ? null : Global.TreeDetail.TreeLossIndicators;
            }
        }

        /// <summary>
        /// Species, tagging sector and anomaly are always allowed; anomaly "D" adds diameter and
        /// the location fields. SetRowCellsEnabledState leaves only these columns enabled when
        /// IsEmptyTreeAnomalyCode holds for the row.
        /// </summary>
        private List<string> AnomalyAllowedProperties(string anomaly)
        {
            var allowed = new List<string> { _SPECIES_PROPERTY, _TAGGING_SECTOR_PROPERTY, _ANOMALY_PROPERTY };
            if (anomaly == "D")
            {
                allowed.Add("Diameter");
                allowed.Add("Azimuth");
                allowed.Add("Slope");
                allowed.Add("SlopeDistance");
            }
            return allowed;
        }

        /// <summary>
        /// Moves the insertion point up past rows from earlier visits. Example: rows 0 to 2 are the
        /// current visit and rows 3 to 5 a previous one; an insert at 6 checks rows 5, 4 and 3 and
        /// returns 3, so the new tree lands after the current visit's rows.
        /// </summary>
        protected override int AdjustedInsertIndex(int rowIndex)
        {
            while (rowIndex > 0 && Global.GetSiteVisitSequence(((TreeDetailVm)Rows[rowIndex - 1].DataBoundItem).SiteVisitId) != SiteVisitSequence.Current)
            {
                rowIndex--;
            }
            return rowIndex;
        }

        /// <summary>
        /// Runs on a worker thread: it waits 200 ms without blocking the UI thread, then marshals
        /// the write of the value and the editor text through Invoke and resets the hand-off
        /// fields.
        /// </summary>
        private void SetPercentSound()
        {
            Thread.Sleep(200);

            this.Invoke(new Action(() =>
            {
                _PercentSoundCell.Value = _PercentSound;
                if (_PercentSoundCell.Control is TextBox && _PercentSoundCell.Visible)
                {
                    ((TextBox)_PercentSoundCell.Control).Text = _PercentSound.ToString(CultureInfo.InvariantCulture);
                    ((TextBox)_PercentSoundCell.Control).SelectAll();
                }

                _PercentSoundCell = null;
                _PercentSound = 100;
            }));
        }

        /// <summary>
        /// Focus and the form's F4 handling are switched off while moving, and switched back on in
        /// a queued action that runs after the deferred CurrentCell change queued by
        /// AdvanceToNextSection; the parent form must be a MetadataForm or the cast throws.
        /// </summary>
        protected override bool OnF4()
        {
            SetAllowFocus(false);
            MetadataForm form = (MetadataForm)this.GetParentForm();
            form.AllowF4 = false;

            bool handled = AdvanceToNextSection(false, null);

            BeginInvoke(new Action(() =>
            {
                Focus();
                SetAllowFocus(true);
                form.AllowF4 = true;
            }));
           
            return handled;
        }
                
        /// <summary>
        /// Row indexes at or past RowCount return false untouched; otherwise the row is coloured
        /// and, when the grid is editable, its cell enable rules are applied again.
        /// </summary>
        public override bool ColorRow(int rowIndex)
        {
            
            bool colored = rowIndex < RowCount;
            if (colored)
            {
                colored = InnerColorRow(rowIndex);
                if (!ReadOnly)
                {
                    SetRowCellsEnabledState(rowIndex, null);
                }               
            }
            return colored;
        }

        /// <summary>
        /// Only displayed cells are restyled: read-only cells get the disabled colour when their
        /// column metadata is read-only or the row itself is editable, cells of the current row get
        /// the focus colour unless they already show the error colour, and all others get the row
        /// colour. SetCellEnabled then applies the per-column dependency rules.
        /// </summary>
        private bool InnerColorRow(int rowIndex)
        {
            var colored = base.ColorRow(rowIndex);
            if (!ReadOnly)
            {
                if (colored)
                {
                    var backColor = RowBackColor(rowIndex);

                    var row = Rows[rowIndex];
                    var foreColor = RowForeColor(rowIndex);

                    row.Cells.Cast<DataGridViewCell>().ForEach(cell =>
                    {
                        if (cell.Displayed)
                        {
                            cell.Style.BackColor =
                                (!ReadOnly && cell.ReadOnly &&
                                (((ControlMetadata)cell.OwningColumn).ReadOnly || !cell.OwningRow.ReadOnly))
                                    ? Theme.DisabledBackColor
                                    : CurrentRow != null && cell.RowIndex == CurrentRow.Index
                                        ? (cell.Style.BackColor == Theme.ErrorBackColor
                                            ? Theme.ErrorBackColor
                                            : Theme.FocusBackColor)
                                        : backColor;

                            SetCellEnabled(cell.ColumnIndex, cell.RowIndex, foreColor, backColor);
                        }
                    });
                }
            }
            return colored;
        }
        /// <summary>
        /// Besides the base rule, a row cannot be deleted when the row above it is read-only; row 0
        /// is exempt, and a refusal shows a message.
        /// </summary>
        public override bool CanDeleteRow(int rowIndex)
        {
            var canDel = base.CanDeleteRow(rowIndex);
            canDel = canDel && (rowIndex < 1 || !Rows[rowIndex - 1].DataBoundItem.AsSelfTracking().IsReadOnly);
            if (!canDel)
            {
                MessageBox.Show("Cannot delete re-measure tree.");
            }
            return canDel;
        }

        /// <summary>
        /// Scrolls so the chosen row has three rows above it when it is past row 3 and not near the
        /// end. Example: RowCount 50 and 10 view rows give a bound of 50 - 7 = 43, so rows 4 to 42
        /// move the view origin and row 43 onward leave it as it is.
        /// </summary>
        public override DataGridViewCell CurrentCell
        {
            get
            {
                return base.CurrentCell;
            }
            set
            {
                if (value != null && value.RowIndex > 3)
                {
                    if (value.RowIndex < RowCount - (ViewRows.Count - 3))
                        SetViewOrigin(value.RowIndex - 3, true);
                }

                base.CurrentCell = value;
            }
        }
        /// <summary>
        /// Global.SetTreeDetail runs for every entered cell, before the current-visit check, so
        /// dialogs and rules always see the entered row's tree.
        /// </summary>
        protected override void OnCellEnter(object sender, DataGridViewCellEventArgs e)
        {
            base.OnCellEnter(sender, e);
            var treeDetailVm = (TreeDetailVm)Rows[e.RowIndex].DataBoundItem;

            Global.SetTreeDetail(treeDetailVm);

            if (treeDetailVm != null && treeDetailVm.SiteVisitId == Global.GetSiteVisitId(SiteVisitSequence.Current))
            {
                var cell = this[e.ColumnIndex, e.RowIndex];
                // When the cell is read-only, focus is pushed left in a queued call and the child
                // globals are left unchanged.
                _EnteredCell = ReadOnly || !cell.ReadOnly;
                if (!_EnteredCell)
                {
                    BeginInvoke(new Action<DataGridViewCellEventArgs>(SetCurrentCellToPrevious), e);
                    return;
                }

                string dataPropertyName = Columns[e.ColumnIndex].DataPropertyName;
                if (dataPropertyName == _ANOMALY_PROPERTY)
                {
                    // Kept so that declining the Z mode change can restore it.
                    _curAnomalyCode = treeDetailVm.MeasurementAnomaly;
                }

                bool isSeverity = dataPropertyName.StartsWith(_DAMAGE_SEVERITY_PROPERTY_PREFIX);
                bool isDamage = dataPropertyName.StartsWith(_DAMAGE_PROPERTY_PREFIX);

                if (isDamage || isSeverity)
                {
                    // The single trailing digit of the property name is the child index; an index
                    // at or past the child count (an empty slot) sets the global item to null.
                    char index = dataPropertyName.Last();
                    int damageIndex = int.Parse(index.ToString());
                    Global.TreeDamage = TreeDamages != null && damageIndex < TreeDamages.Count ? TreeDamages[damageIndex] : null;
                    Global.LogAssessment = null;
                    Global.TreeLossIndicator = null;

                    if (isDamage)
                    {
                        _prevDamageCode = this[e.ColumnIndex, e.RowIndex].Value == null ? null : this[e.ColumnIndex, e.RowIndex].Value.ToString();
                    }

                    // The severity hint reads the damage agent from the column directly to the
                    // left, so each severity column must sit just right of its agent column.
                    if (isSeverity && this[e.ColumnIndex - 1, e.RowIndex].Value != null)
                    {
                        ToolTip.Set(string.Format("Valid Ratings:{0}", LookupCache.DamageAgentAllowedValuesDescription(this[e.ColumnIndex - 1, e.RowIndex].Value.ToString(),
                                                                                                        DataGlobal.SitePurpose.Value)));
                    }
                }
                else if (dataPropertyName.StartsWith(_TREE_LOSS_INDICATOR_PROPERTY_PREFIX))
                {
                    char index = dataPropertyName.Last();
                    int itemIndex = int.Parse(index.ToString());
                    Global.TreeLossIndicator = itemIndex < TreeLossIndicators.Count ? TreeLossIndicators[itemIndex] : null;
                    Global.LogAssessment = null;
                    Global.TreeDamage = null;
                }
                else if (dataPropertyName.StartsWith(_LOG_ASSESSMENT_PROPERTY_PREFIX))
                {
                    int itemIndex = int.Parse(dataPropertyName.Last().ToString());
                    Global.LogAssessment = LogAssessments != null && itemIndex < LogAssessments.Count ? LogAssessments[itemIndex] : null;
                    Global.TreeDamage = null;
                    Global.TreeLossIndicator = null;
                }
                else
                {
                    Global.LogAssessment = null;
                    Global.TreeDamage = null;
                    Global.TreeLossIndicator = null;
                }
            }
        }

        /// <summary>
        /// A read-only cell, or a grid showing only site trees, counts as handled with no action.
        /// Dialogs are opened in queued calls so the Enter key handling finishes first, and any
        /// column not handled here falls through to the base Enter behaviour.
        /// </summary>
        public override bool OnEnterKey()
        {
            if (CurrentCell == null) return false;
            bool handled = CurrentCell.ReadOnly || Global.OnlyShowSiteTrees;
            if (!handled)
            {
                var currentCellRowIndex = CurrentCell.RowIndex;
                var dataPropertyName = Columns[CurrentCell.ColumnIndex].DataPropertyName;

                switch (dataPropertyName)
                {
                    case "AgeCorrection":
                        handled = true;
                        BeginInvoke(new Action(() => Injector.Resolve<AgeCorrectionDlg>().ShowDialog()));
                        break;
                    case "Diameter":
                        handled = true;
                        // Diameter is marked handled even on fixed-radius plots, so the base Enter
                        // handling does not run for it there.
                        if (!PlotCluster.IsVariableRadius) break;
                        BeginInvoke(new Action(() => {
                            var dlg = Injector.Resolve<IInOutCalcDlg>();
                            dlg.ShowDialog();
                            OnOutOfPlotChanged(CurrentCell.RowIndex);
                        }));
                        break;
                    case "RemainingBarkPercent":
                        handled = true;
                        BeginInvoke(new Action(() =>
                        {
                            if (this[currentCellRowIndex].Diameter != null)
                            {
                                ((IDialog)Injector.Resolve<IRemainingBarkCalcDlg>()).ShowDialog();
                            }
                            else
                            {
                                ToolTip.Set("Enter DBH before calculating Remaining Bark %.", ErrorType.Warning);
                            }
                        }));
                        break;
                    case "HeightToLiveCrown":
                    case "TotalHeight":
                        handled = true;
                        BeginInvoke(new Action(() =>
                        {
                            // The dialog is opened read-only when the current row's tree is
                            // read-only.
                            var isReadOnly = CurrentRow.Index >= 0 && ((TreeDetailVm)Collection[CurrentRow.Index]).IsReadOnly;
                            Injector.Resolve<HeightCalcDlg>(Injector.IsParameter(isReadOnly, "isReadOnly")).ShowDialog();
                        }));
                        break;
                    default:
                        // Required to work with user defined grid columns: "PercentSound1" etc (9801840)
                        if (dataPropertyName.Contains(_PERCENT_SOUND_BASE_NAME))
                        {
                            handled = true;
                            BeginInvoke(new Action(() =>
                            {
                                // Same single-digit suffix as in OnCellEnter; a slot with no log
                                // assessment yet gets a placeholder with PercentSound 100.
                                int itemIndex = Convert.ToInt32(dataPropertyName.Last().ToString());
                                var logAssessment = itemIndex < LogAssessments.Count
                                    ? LogAssessments[itemIndex]
                                    : new LogAssessment { PercentSound = 100 };

                                if (logAssessment.Length != null && logAssessment.Length > 0)
                                {
                                    var isReadOnly = Global.TreeDetail != null && Global.TreeDetail.IsReadOnly;
                                    var dlg = Injector.Resolve<INetFactorDlg>(Injector.IsParameter(logAssessment, "logAssessment"),
                                                        Injector.IsParameter(isReadOnly, "isReadOnly"));

                                    dlg.ShowDialog();

                                    // ShowDialog is modal, so the result is known here; the
                                    // write-back to the cell is done by SetPercentSound on a
                                    // separate thread.
                                    _PercentSoundCell = CurrentCell;
                                    _PercentSound = dlg.PercentSound;

                                    var t = new Thread(SetPercentSound);
                                    t.Start();
                                }
                                else
                                {
                                    const string msg = "Enter log length to calculate Net Factor.";
                                    ToolTip.Set(msg, ErrorType.Warning, false);
                                    Common.UI.Textboxes.Msg.Warn(msg);
                                }
                            }));
                        }
                        break;
                }
                if (!handled)
                {
                    handled = base.OnEnterKey();
                }
            }
            return handled;
        }
        #region Commits, deletes, and save updates

        /// <summary>
        /// After the base commit, the current row's log assessments are put back in sequence unless
        /// the metadata is read-only.
        /// </summary>
        public override bool Commit()
        {
            var success = base.Commit();
            if (CurrentCell != null && !Metadata.ReadOnly)
                EnsureCurrentRowLogSequence(CurrentCell.RowIndex);

            return success;
        }

        /// <summary>
        /// Any item change marks the plot cluster's MeasurementStatus dirty so it is saved and
        /// revalidated with the trees.
        /// </summary>
        protected override void OnItemChanged(int index, TreeDetailVm item)
        {
            base.OnItemChanged(index, item);
            if (PlotCluster != null)
            {
                PlotCluster.SetDirty("MeasurementStatus", PlotCluster.MeasurementStatus);
            }
        }

        protected override void OnItemAdded(int index, TreeDetailVm item)
        {
            #region Tree Detail VM setup

            // The new item is initialised from the collection before base.OnItemAdded runs.
            Global.InitializeTreeDetailVm(PlotMeasurementType, Collection, index, item);
            #endregion
            #region Grid Stuff

            base.OnItemAdded(index, item);

            Global.TreeDetails.Add(item);
            // The list is rebuilt and reassigned sorted newest visit first, then by measurement
            // type, tagging sector and tree number.
            Global.TreeDetails = Global.TreeDetails.OrderByDescending(vm => Global.GetSiteVisitSequence(vm.SiteVisitId))
                // The InitializeTreeDeatilVm method above ruins the sorting.
                .ThenBy(vm => vm.PlotMeasurementType)
                .ThenBy(vm => vm.TaggingSectorNumber)
                .ThenBy(vm => vm.Number)
                .ToIdSelfTrackingCollection();

            #endregion
            #region Determine Dominant/CoDominant

            LeadingSpeciesCalculatorInstanceRule.Recalculate = true;

            #endregion

            Global.SetTreeDetail(item);
            PlotCluster.SetDirty("MeasurementStatus", PlotCluster.MeasurementStatus);

            // Walks up from the row above past rows whose TreeId matches the new item, to find the
            // earlier tree passed to the paging processor; prev stays null for an insert at row 0.
            TreeDetailVm prev = null;
            if (index > 0)
            {
                int prevIndex = index - 1;
                do
                {
                    prev = (TreeDetailVm)Rows[prevIndex--].DataBoundItem;
                } while (prevIndex > 0 && prev.TreeId == item.TreeId);
            }

            DomainProcessor.AddPagedTree(prev, item);
        }

        /// <summary>
        /// Deleting a tree forces the leading-species ranking to be recalculated and marks
        /// MeasurementStatus dirty.
        /// </summary>
        protected override void OnItemDeleted(int index)
        {
            base.OnItemDeleted(index);

            LeadingSpeciesCalculatorInstanceRule.Recalculate = true;

            PlotCluster.SetDirty("MeasurementStatus", PlotCluster.MeasurementStatus);
        }

        protected override void DeleteCurrentRow()
        {
            var curRow = CurrentCell.RowIndex;
            var curCol = CurrentCell.ColumnIndex;

            var treeNumber = (int)CurrentRow.Cells[0].Value;

            // The paged tree is removed while the row's bound item is still reachable, before the
            // base delete removes it.
            DomainProcessor.RemovePagedTree(CurrentRow.DataBoundItem as TreeDetailVm);

            base.DeleteCurrentRow();

            // Steps up one row when the remembered index now equals the last row index and more
            // than one row remains, then restores focus in the same column.
            if (curRow == Rows.Count() - 1 && Rows.Count() > 1)
                curRow--;

            CurrentCell = Rows[curRow].Cells[curCol];
        }
        #endregion
        #region EventHandlers

        /// <summary>
        /// Metadata is adjusted before base.OnLoad so the changes are in place when it runs.
        /// Variable-radius plots give Diameter a tool (Enter opens the in/out dialog), make the
        /// tagging sector column visible and hide DistanceTarget.
        /// </summary>
        public override void OnLoad()
        {
            if (PlotMeasurement != null && PlotMeasurement.IsVariableRadius)
            {
                Metadata.Columns.First(c => c.Property == "Diameter").HasTool = true;

                var col = Metadata.Columns.SingleOrDefault(c => c.Property == _TAGGING_SECTOR_PROPERTY);
                if (col != null && col.ColumnVisibility != ColumnVisibility.Normal)
                {
                    col.ColumnVisibility = ColumnVisibility.Normal;
                }

                Metadata.Columns.Single(c => c.Property == "DistanceTarget").ColumnVisibility = ColumnVisibility.Hidden;
                _firstSectionFirstColumnName = _SPECIES_PROPERTY;
            }

            _firstSectionFirstColumnName = IsGroundCall ? _SPECIES_PROPERTY : _TAGGING_SECTOR_PROPERTY;

            base.OnLoad();

            // The first unfrozen column bounds which value changes trigger a full row enable
            // refresh.
            var startCol = Columns.Cast<DataGridViewColumn>().FirstOrDefault(col => !col.Frozen);
            _StartColIndex = startCol == null ? 0 : startCol.Index;

            if (Global.SelectingSiteTreeCandidates)
            {
                AllowUserToAddRows = false;
                AllowUserToDeleteRows = false;
            }

            // Child group ranges are computed from the columns base.OnLoad has just created.
            InitChildGroups();

            if (Global.SelectingSiteTreeCandidates)
            {
                // In site-tree candidate mode, each tree's SetLeadingSpeciesType becomes "Y" when
                // any of its leading, second or other species flags is true and "N" otherwise.
                BeginInvoke(new Action(() =>
                {
                    Collection.ForEach(td =>
                    {
                        td.SetLeadingSpeciesType = (td.IsOtherTree ?? false) ||
                                                   (td.IsSecondSpeciesTree ?? false) ||
                                                   (td.IsLeadingSpeciesTree ?? false)
                                                       ? "Y"
                                                       : "N";
                    });
                }));
            }
        }

        /// <summary>
        /// Acts only when the tree reports an out-of-plot change: the row is recoloured, the flag
        /// cleared, and when the tree is now out of plot and is not an out-of-plot sample tree, the
        /// validation results from NonOutBvrsForTree are removed.
        /// </summary>
        private void OnOutOfPlotChanged(int rowIndex)
        {
            var tree = Rows[rowIndex].DataBoundItem as TreeDetailVm;
            var td = (tree);
            if (td != null && tree.IsOutOfPlotChanged)
            {
                this.ColorRow(rowIndex);
                td.IsOutOfPlotChanged = false;
                if (td.IsOutOfPlot.IsTrue() && !tree.IsOutOfPlotSampleTree)
                {
                    Global.NonOutBvrsForTree(tree).ForEach(v => Global.ValidationResults.Remove(v));
                }
            }
        }
        /// <summary>
        /// Resequencing is only done when the row's log assessment collection is dirty.
        /// </summary>
        private void EnsureCurrentRowLogSequence(int rowIndex)
        {
            var row = Rows[rowIndex].DataBoundItem as TreeDetailVm;
            if (row != null && row.LogAssessments != null && row.LogAssessments.AsSelfTracking().IsDirty)
            {
                DomainProcessor.EnsureCorrectLogSequence(row.LogAssessments);
            }
        }

        /// <summary>
        /// Issue#9802180: originaly we color row when ColorRow, and ior RowLeave, after validate we done.
        /// But now we allowUserToResizeRows = false, RowLeave is not occurs after click another tree
        /// so we put save code from RowLeave to RowEnter. At RowLeave we have to activate the setting
        /// of bind source and get the location in collection, but since RowLeave will not occur, we put
        /// these code to RowEnter, is set global tree first, since when set Global validate rule will get
        /// the global tree as subject.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnRowLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Nothing is saved when the metadata is read-only or a row is being deleted.
            if (!Metadata.ReadOnly
                && !_DeletingItem)
            {
                var tree = Rows[e.RowIndex].DataBoundItem as TreeDetailVm;
                if (tree != null)
                {
                    // Fix for 9802046: Prune the invalid log assessments for the row and ensure
                    // that the current row's log assessment collection is sequential.
                    EnsureCurrentRowLogSequence(e.RowIndex);

                    // A tree flagged MustSave triggers a save of the whole parent form, after
                    // which the tree, plot cluster and plot measurement are flagged for
                    // validation.
                    if (tree.MustSave)
                    {
                        this.GetParentForm().Save();
                        GC.Collect();
                        tree.MustValidate = true;
                        if (tree.MustValidate)
                        {
                            PlotCluster.MustValidate = true;
                            PlotMeasurement.MustValidate = true;
                            tree.SetTreeMustValidate(true);
                        }
                    }
                }
            }

            base.OnRowLeave(sender, e);
        }
        /// <summary>
        /// The global tree is set before enabling cells because the enable rules read Global state.
        /// </summary>
        protected override void OnRowEnter(object sender, DataGridViewCellEventArgs e)
        {
            base.OnRowEnter(sender, e);

            Global.SetTreeDetail((TreeDetailVm)Rows[e.RowIndex].DataBoundItem);

            SetRowCellsEnabledState(e.RowIndex, null);
        }


        protected override void OnRowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            base.OnRowsAdded(sender, e);
            // Runs only once every metadata column exists in the grid; with a BrokenTopValue
            // column, each editable tree's RemainingBarkPercent cell is enabled only when its
            // diameter has a value.
            if (ColumnCount == _Metadata.Columns.Count)
            {
                if (_Metadata.Columns.Any(col => col.Name == "BrokenTopValue"))
                {
                    Rows.Cast<DataGridViewRow>().Take(Collection.Count).ForEach(row =>
                    {
                        var foreClr = RowForeColor(row.Index);
                        var backClr = RowBackColor(row.Index);

                        var tree = Collection[row.Index];
                        if (!tree.IsReadOnly)
                        {
                            ToggleCellEnabledState(this["RemainingBarkPercent", row.Index], tree.Diameter != null, foreClr, backClr);
                        }
                    });
                }
            }
            EndCurrentCellEdit();
            // For an empty or placeholder row, the enable state of the row above (or row 0) is
            // refreshed in a queued call after the insert completes.
            if (Rows[e.RowIndex].DataBoundItem == null || Rows[e.RowIndex].DataBoundItem.AsSelfTracking().IsPlaceHolder)
            {
                if (e.RowIndex >= 0)
                {
                    // Needed to properly enable/disable cells in row after pressing the Ins key.
                    BeginInvoke(new Action(() => SetRowCellsEnabledState((e.RowIndex == 0) ? 0 : e.RowIndex - 1, null)));
                }
            }
        }

        #endregion

        #region Color, Cell, and Column properties & Control visibility, and enabled and Readonly

        private Color InnerRowBackColor(SiteVisitSequence siteVisitSequence, TreeDetailVm treeDetailVm, Color defaultRowColor)
        {
            var currSeqBackClr = defaultRowColor;
            if (treeDetailVm != null)
            {
                switch (siteVisitSequence)
                {
                    case SiteVisitSequence.Previous:
                        currSeqBackClr = Theme.PreviousSequenceBackColor;
                        break;
                    case SiteVisitSequence.Current:
                        if (treeDetailVm.IsAOutOfPlotTree ||
                        (DataGlobal.SitePurpose.IsGroundCall() && (treeDetailVm.CrownClass == "I" || treeDetailVm.CrownClass == "S")) ||
                        (DataGlobal.SitePurpose.IsPsp() == false && treeDetailVm.IsInvalidTaggingSectorAzimuth))
                        {
                            currSeqBackClr = treeDetailVm.IsSiteTree
                                                 ? Theme.OutOfPlotTreeAndSiteTreeBackColor
                                                 : Theme.OutOfPlotTreeBackColor;
                        }
                        else
                        {
                            currSeqBackClr = treeDetailVm.IsSiteTree ? Theme.SiteTreeBackColor : defaultRowColor;
                        }
                        break;
                    default:
                        currSeqBackClr = Theme.OldestSequenceBackColor;
                        break;
                }
            }
            return currSeqBackClr;
        }

        /// <summary>
        /// The current row and the placeholder row keep CurrentSequenceBackColor. For other rows
        /// this also sets the row's ReadOnly flag to true for earlier visits, so colouring a row
        /// updates its editability.
        /// </summary>
        protected override Color RowBackColor(int rowIndex)
        {
            var backColor = Theme.CurrentSequenceBackColor;

            // Set color for all rows.
            if (CurrentCell == null || (CurrentCell.RowIndex != rowIndex && Rows[rowIndex].DataBoundItem != null))
            {
                var siteVm = (TreeDetailVm)Rows[rowIndex].DataBoundItem;

                var siteVistSeq = siteVm == null ? SiteVisitSequence.Current : Global.GetSiteVisitSequence(siteVm.SiteVisitId);
                Rows[rowIndex].ReadOnly = siteVistSeq != SiteVisitSequence.Current;

                if (Global.ShowTreesForAllPlots && !Global.OnlyShowSiteTrees)
                {
                    backColor = InnerRowBackColor(siteVistSeq, siteVm, Theme.ReadOnlyBackColor);
                }
                else
                {
                    backColor = base.RowBackColor(rowIndex);

                    if (!ReadOnly)
                    {
                        backColor = InnerRowBackColor(siteVistSeq, siteVm, Theme.CurrentSequenceBackColor);
                    }
                }
            }

            return backColor;
        }

        /// <summary>
        /// Rows flagged out of plot, site tree, invalid azimuth or I/S crown class get
        /// ReverseForeColor, except the current row and rows of earlier visits, which keep the
        /// normal colour.
        /// </summary>
        protected override Color RowForeColor(int rowIndex)
        {
            var foreClr = base.RowForeColor(rowIndex);

            var tree = (TreeDetailVm)Rows[rowIndex].DataBoundItem;
            if (tree != null)
            {
                if (tree.IsAOutOfPlotTree || tree.IsSiteTree ||
                    (DataGlobal.SitePurpose.IsPsp() == false && tree.IsInvalidTaggingSectorAzimuth) ||
                    (DataGlobal.SitePurpose.IsGroundCall() && (tree.CrownClass == "I" || tree.CrownClass == "S")))
                {
                    foreClr = (CurrentCell != null && rowIndex == CurrentCell.RowIndex) || Global.GetSiteVisitSequence(tree.SiteVisitId) != SiteVisitSequence.Current
                                ? Theme.ForeColor
                                : Theme.ReverseForeColor;
                }
            }

            return foreClr;
        }

        #endregion

        #region Messages

        /// <summary>
        /// For damage, loss and log properties, focus moves to the cell in the row whose tree Id
        /// matches, or the last row when none does; the cell is found by DataPropertyName first and
        /// by column name otherwise. SingleOrDefault throws if two rows share that Id.
        /// </summary>
        protected override void SelectCell(string property, Guid? instanceId, ValidationResult validationResult)
        {
            base.SelectCell(property, instanceId, validationResult);
            if (property.StartsWith(_DAMAGE_PROPERTY_PREFIX) || property.StartsWith(_DAMAGE_SEVERITY_PROPERTY_PREFIX))
            {
                var row = Rows.Cast<DataGridViewRow>().SingleOrDefault(dataRow => dataRow.DataBoundItem == null ? false : ((TreeDetailVm)dataRow.DataBoundItem).Id == instanceId) ?? Rows.Cast<DataGridViewRow>().Last();

                var cell = row.Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c.OwningColumn.DataPropertyName == property);

                CurrentCell = cell ?? row.Cells[property];
                CurrentCell.Selected = true;
            }
            else if (property.StartsWith(_TREE_LOSS_INDICATOR_PROPERTY_PREFIX))
            {
                var row = Rows.Cast<DataGridViewRow>().SingleOrDefault(dataRow => dataRow.DataBoundItem == null ? false : ((TreeDetailVm)dataRow.DataBoundItem).Id == instanceId) ?? Rows.Cast<DataGridViewRow>().Last();
                var itemProperty = row.Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c.OwningColumn.DataPropertyName == property);

                CurrentCell = itemProperty ?? row.Cells[property];
                CurrentCell.Selected = true;
            }
            else if (property.StartsWith(_LOG_ASSESSMENT_PROPERTY_PREFIX))
            {
                var row = Rows.Cast<DataGridViewRow>().SingleOrDefault(dataRow => dataRow.DataBoundItem == null ? false : ((TreeDetailVm)dataRow.DataBoundItem).Id == instanceId) ?? Rows.Cast<DataGridViewRow>().Last();
                var itemProperty = row.Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c.OwningColumn.DataPropertyName == property);

                CurrentCell = itemProperty ?? row.Cells[property];
                CurrentCell.Selected = true;
            }
            else if (property == _ANOMALY_PROPERTY)
            {
                // Records the tree's anomaly code so a declined change to "Z" can restore it.
                _curAnomalyCode = Global.TreeDetail.MeasurementAnomaly;
            }
        }

        #endregion

        /// <summary>
        /// Called for each displayed cell by InnerColorRow and skipped in stem-map entry mode; each
        /// case enables dependent cells from this cell's value. The Diameter and age cases look
        /// cells up by column Name (with spaces), not by property name.
        /// </summary>
        protected void SetCellEnabled(int columnIndex, int rowIndex, Color foreColor, Color backColor)
        {
            if (Rows[rowIndex].DataBoundItem != null && !InStemMapEntryMode)
            {
                var treeVm = (TreeDetailVm)Rows[rowIndex].DataBoundItem;
                switch (Columns[columnIndex].DataPropertyName)
                {
                    case "Diameter":
                        if (Columns.Cast<DataGridViewColumn>().Any(col => col.Name == "Remaining Bark Percent"))
                        {
                            ToggleCellEnabledState(this["Remaining Bark Percent", rowIndex], this[columnIndex, rowIndex].Value != null, foreColor,
                                                   backColor);
                        }
                        break;
                    case "SetTopHeightTree":
                        if (Global.SelectingSiteTreeCandidates)
                        {
                            ToggleCellEnabledState(this[columnIndex, rowIndex], treeVm != null && treeVm.CanSetTopHeightTree,
                                                   foreColor, backColor);
                        }
                        break;
                    case "SetLeadingSpeciesType":
                        if (Global.SelectingSiteTreeCandidates)
                        {
                            ToggleCellEnabledState(this[columnIndex, rowIndex], treeVm != null && treeVm.CanSetSiteTypeForTree,
                                                   foreColor, backColor);
                        }
                        break;
                    case "TreeExtantStance":
                        if (Columns.Cast<DataGridViewColumn>().Any(col => col.Name == _colHtToLcName) && !Global.OnlyShowSiteTrees && !IsGroundCall)
                        {
                            var stance = (string)this[columnIndex, rowIndex].Value;
                            ToggleCellEnabledState(this[_colHtToLcName, rowIndex], DomainProcessor.TreeHeightToLiveCrownEnabled(stance, treeVm.MeasurementAnomaly),
                                                   foreColor, backColor);

                            ToggleCellEnabledState(this[_colCcName, rowIndex], DomainProcessor.TreeCrownClassEnabled(stance, treeVm.MeasurementAnomaly),
                                                    foreColor, backColor);
                        }
                        break;
                    case "AgeMeasure":
                        EnableForAgeMeasure(this[columnIndex, rowIndex].Value as string, rowIndex);
                        break;
                }
            }
        }
        /// <summary>
        /// Ground call only. Microscope age is enabled once any method is entered, missed years
        /// stays off for CRC, PTH, ROT and WHO, and the prorated cells stay off for NOP, PTH, NOC
        /// and WHO. Example: "NOC" enables microscope age and missed years but disables both
        /// prorated cells.
        /// </summary>
        private void EnableForAgeMeasure(string ageMeasure, int rowIndex)
        {
            if (IsGroundCall)
            {
                var backColor = RowBackColor(rowIndex);
                var foreColor = RowForeColor(rowIndex);

                var txtGotAgeMeasureMethod = !ageMeasure.IsNullOrWhiteSpace();

                ToggleCellEnabledState(this["Microscope Age", rowIndex], txtGotAgeMeasureMethod, foreColor, backColor);

                var missedEnabled = txtGotAgeMeasureMethod && ageMeasure != "CRC" && ageMeasure != "PTH" && ageMeasure != "ROT" && ageMeasure != "WHO";
                ToggleCellEnabledState(this["Missed Years", rowIndex], missedEnabled, foreColor, backColor);

                var proratedCoresEnabled = txtGotAgeMeasureMethod && ageMeasure != "NOP" && ageMeasure != "PTH" && ageMeasure != "NOC" && ageMeasure != "WHO";
                ToggleCellEnabledState(this["Prorated Length", rowIndex], proratedCoresEnabled, foreColor, backColor);
                ToggleCellEnabledState(this["Prorated Ring Count", rowIndex], proratedCoresEnabled, foreColor, backColor);
            }
        }

        /// <summary>
        /// When true, rows with anomaly N or H cannot be selected and the non-ground-call enable
        /// rules and SetCellEnabled are skipped.
        /// </summary>
        public bool InStemMapEntryMode
        {
            get;
            set;
        }

        public bool SuppressCellValueChanged
        {
            get;set;
        }

        /// <summary>
        /// Only rows of the current visit are handled; most cases also set
        /// LeadingSpeciesCalculatorInstanceRule.Recalculate so dominance is recomputed after the
        /// edit.
        /// </summary>
        protected override void OnCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            base.OnCellValueChanged(sender, e);
            if (e.RowIndex < 0) return;

            var treeDetailVm = Rows[e.RowIndex].DataBoundItem as TreeDetailVm;
            if (e.RowIndex < RowCount && e.ColumnIndex < ColumnCount && treeDetailVm != null)
            {
                if (treeDetailVm.SiteVisitId == Global.SiteVisitId.Value)
                {
                    switch (Columns[e.ColumnIndex].DataPropertyName)
                    {
                        case _SPECIES_PROPERTY:
                            // Recompute Dominant/Codominant calculator instance if the Species code changes.
                            DomainProcessor.SetSpeciesWasChanged(Global.TreeDetail, PlotMeasurement);
                            LeadingSpeciesCalculatorInstanceRule.Recalculate = true;
                            break;
                        case "Azimuth":
                            // For Easier Data entry
                            CopyPreviousVisitSector(e.RowIndex);
                            LeadingSpeciesCalculatorInstanceRule.Recalculate = true;
                            break;
                        case "TotalHeight":
                        case "DistanceTarget":
                        case "CrownClass":
                            LeadingSpeciesCalculatorInstanceRule.Recalculate = true;
                            break;
                        case "BrokenTop":
                            // The cell just right of BrokenTop is enabled only when a code other
                            // than "N" is present.
                            string brokenTopCode = (this[e.ColumnIndex, e.RowIndex].Value != null) ? this[e.ColumnIndex, e.RowIndex].Value.ToString() : null;
                            ToggleCellEnabledState(this[e.ColumnIndex + 1, e.RowIndex], brokenTopCode != "N" && brokenTopCode != null, RowForeColor(e.RowIndex), RowBackColor(e.RowIndex));
                            LeadingSpeciesCalculatorInstanceRule.Recalculate = true;
                            break;
                        case "Diameter":
                            OnOutOfPlotChanged(e.RowIndex);
                            LeadingSpeciesCalculatorInstanceRule.Recalculate = true;
                            break;
                        // These set the OutOfPlotChanged flag which will recalculate the OOP status for the row. Since we're firing this
                        // from the CellValueChanged handler, they will only be treated as dirty subjects when something actually changes.
                        case "Slope":
                        case "SlopeDistance":
                        case "Distance":
                            // A distance left without slope or slope distance is cleared before
                            // the out-of-plot state is rechecked.
                            if (treeDetailVm.Distance != null
                                && treeDetailVm.Slope == null
                                && treeDetailVm.SlopeDistance == null)
                            {
                                treeDetailVm.Distance = null;
                            }
                            OnOutOfPlotChanged(e.RowIndex);
                            LeadingSpeciesCalculatorInstanceRule.Recalculate = true;
                            CopyPreviousVisitSector(e.RowIndex);
                            break;
                        case "Layer":
                            var layerValue = this[e.ColumnIndex, e.RowIndex].Value;
                            if (layerValue != null)
                            {
                                var code = layerValue.ToString();
                                if (!code.IsNullOrWhiteSpace())
                                {
                                    // The ocular layer with the entered code stops being a
                                    // placeholder; SingleOrDefault throws if two layers share the
                                    // code.
                                    var ocularLayerVm = OcularLayerVms.SingleOrDefault(vm => vm.Code == code);
                                    if (ocularLayerVm != null)
                                    {
                                        ocularLayerVm.OcularLayer.IsPlaceHolder = false;
                                    }
                                }
                            }
                            LeadingSpeciesCalculatorInstanceRule.Recalculate = true;
                            break;
                        case "Number":
                            // A cleared tree number (outside an undo) pulls focus back; the nested
                            // BeginInvoke shows the warning only after that focus change.
                            if (!Undoing && this[e.ColumnIndex, e.RowIndex].Value == null)
                            {
                                BeginInvoke(new Action(() =>
                                {
                                    CurrentCell = this[e.ColumnIndex, e.RowIndex];
                                    BeginInvoke(new Action(() => ToolTip.Set("A tree number must be entered!", ErrorType.Warning)));
                                }));
                            }
                            LeadingSpeciesCalculatorInstanceRule.Recalculate = true;
                            break;
                        case "SetLeadingSpeciesType":
                            // The full ranking is recalculated and the Y/N choice is applied to
                            // whichever flag matches this tree's leading code (L, S or O), then
                            // the Tree Site Types cell is refreshed.
                            var results = LeadingSpeciesCalculator.Calculate(SiteVisitSequence.Current);
                            var lsResult = results.SingleOrDefault(ls => ls.TreeMeasurementInstanceId == treeDetailVm.Id);
                            
                            if (lsResult != null)
                            {
                                var isTrue = treeDetailVm.SetLeadingSpeciesType.IsYes();
                                switch (lsResult.LeadingCode)
                                {
                                    case "L":
                                        treeDetailVm.IsLeadingSpeciesTree = isTrue;
                                        break;
                                    case "S":
                                        treeDetailVm.IsSecondSpeciesTree = isTrue;
                                        break;
                                    case "O":
                                        treeDetailVm.IsOtherTree = isTrue;
                                        break;
                                }
                                
                                this["Tree Site Types", e.RowIndex].Value = treeDetailVm.TreeSiteTypes;
                                this.InvalidateCell(this["Tree Site Types", e.RowIndex]);
                            }                            
                           
                            break;
                        case "TreeExtantStance":
                            if (!IsGroundCall)
                            {
                                var code = this[e.ColumnIndex, e.RowIndex].Value == null
                                    ? null
                                    : this[e.ColumnIndex, e.RowIndex].Value.ToString();

                                // When crown class does not apply to the stance and anomaly it is
                                // set to DOES_NOT_APPLY, and a height to live crown that does not
                                // apply is cleared, before each cell's enabled state is set.
                                var enabled = DomainProcessor.TreeCrownClassEnabled(code, treeDetailVm.MeasurementAnomaly);
                                if (!enabled)
                                {
                                    this[_colCcName, e.RowIndex].Value = StringConstants.DOES_NOT_APPLY;
                                }
                                ToggleCellEnabledState(this[_colCcName, e.RowIndex], enabled,
                                    RowForeColor(e.RowIndex), RowBackColor(e.RowIndex));
                                if (!Global.OnlyShowSiteTrees)
                                {
                                    if (Columns.Cast<DataGridViewColumn>().Any(col => col.Name == _colHtToLcName))
                                    {
                                        var enableHeightToLiveCrown = DomainProcessor.TreeHeightToLiveCrownEnabled(code, treeDetailVm.MeasurementAnomaly);
                                        if (!enableHeightToLiveCrown)
                                        {
                                            this[_colHtToLcName, e.RowIndex].Value = null;
                                        }
                                        ToggleCellEnabledState(this[_colHtToLcName, e.RowIndex], enableHeightToLiveCrown,
                                            RowForeColor(e.RowIndex), RowBackColor(e.RowIndex));
                                    }
                                }
                            }
                            LeadingSpeciesCalculatorInstanceRule.Recalculate = true;
                            break;
                        case "AgeMeasure":
                            EnableForAgeMeasure(this[e.ColumnIndex, e.RowIndex].Value as string, e.RowIndex);
                            break;
                        case _ANOMALY_PROPERTY:
                            if (!(Global.TreeDetail is null))
                            {
                                // The anomaly is read from the editor's text rather than the cell
                                // value.
                                var anomaly = this[e.ColumnIndex, e.RowIndex].Control.Text;

                                // For an empty code or "Z", a blank species is copied from the row
                                // above and the tagging sector is filled in.
                                if (anomaly.IsEmptyTreeAnomalyCode() || anomaly == "Z")
                                {
                                    var columns = Columns.Cast<DataGridViewColumn>();

                                    if (Global.TreeDetail.Species.IsNullOrEmpty() && e.RowIndex > 0)
                                    {
                                        var spCol = columns.Single(col => col.DataPropertyName == _SPECIES_PROPERTY);

                                        if (this[spCol.Index, e.RowIndex - 1].Value != null)
                                        {
                                            var value = this[spCol.Index, e.RowIndex - 1].Value.ToString();
                                            Global.TreeDetail.Species = value;
                                            this[spCol.Index, e.RowIndex].Refresh();
                                        }
                                    }

                                    CopyPreviousVisitSector(e.RowIndex);
                                }

                                if (anomaly == "Z")
                                {
                                    // The first callback runs when the Z mode change is accepted
                                    // and disables the child groups with a refresh; the second
                                    // restores the previous code in the tree and editor when it is
                                    // declined.
                                    Global.HandleZmodeChange(Parent, _curAnomalyCode, () =>
                                    {
                                        SetRowDamageLossLogsEnabledState(e.RowIndex, CurrentCell, treeDetailVm, true);
                                        InvalidateRow(e.RowIndex);
                                    }, () =>
                                    {
                                        treeDetailVm.MeasurementAnomaly = _curAnomalyCode;
                                        CurrentCell.Control.Text = _curAnomalyCode;
                                    });
                                }
                                else
                                {
                                    // Any other anomaly re-evaluates the child groups normally and
                                    // clears the tree properties tied to the mode.
                                    SetRowDamageLossLogsEnabledState(e.RowIndex, CurrentCell, treeDetailVm, false);
                                    DomainProcessor.ClearEarlyTreePropertiesForMode(anomaly, Global.TreeDetail);
                                }
                            }
                            break;
                        case "DamageAgent0":
                        case "DamageAgent1":
                        case "DamageAgent2":
                        case "DamageAgent3":
                        case "DamageAgent4":
                            if (!Metadata.ReadOnly && !_updatingDamageCode)
                            {
                                var damageCode = this[e.ColumnIndex, e.RowIndex].Value == null
                                    ? null
                                    : this[e.ColumnIndex, e.RowIndex].Value.ToString().Trim();
                                var columnIndex = e.ColumnIndex;

                                // "O" on a tree that already has more than one damage or any loss
                                // indicator asks before replacing them; "Yes" leaves a single "O"
                                // damage, clears loss indicators and targets the first damage
                                // column, "No" puts the previous code back in the editor.
                                if (damageCode == "O")
                                {
                                    if (Global.TreeDetail.TreeDamages.Count > 1 || Global.TreeDetail.TreeLossIndicators.Any())
                                    {
                                        if (!_updatingDamageCode)
                                        {
                                            if (Msg.YN("Do you want to clear existing Damage and Loss for this tree?"))
                                            {
                                                _updatingDamageCode = true;

                                                Global.TreeDetail.TreeDamages.Clear();
                                                Global.TreeDamage = new TreeDamage() { DamageAgent = "O", TreeMeasurementId = Global.TreeDetail.Id };
                                                Global.TreeDetail.TreeDamages.Add(Global.TreeDamage);
                                                Global.TreeLossIndicator = null;
                                                Global.TreeDetail.TreeLossIndicators.Clear();

                                                var firstDamageColumn = Columns.Cast<DataGridViewColumn>()
                                                  .SingleOrDefault(column => column.Name == "Damage Agent 1");

                                                if (firstDamageColumn != null)
                                                    columnIndex = firstDamageColumn.Index;
                                            }
                                            else
                                            {
                                                CurrentCell.Control.Text = _prevDamageCode;
                                                ((TextBox) CurrentCell.Control).SelectAll();

                                                columnIndex = e.ColumnIndex;
                                            }

                                            SetRowDamageLossLogsEnabledState(e.RowIndex, null, Global.TreeDetail, true);
                                        }
                                    }
                                }

                                // Only after "Yes" is focus moved to the target cell, or the one
                                // to its left when the target is read-only, and the guard is
                                // released in the callback.
                                if (!Metadata.ReadOnly && _updatingDamageCode)
                                {
                                    var cell = this[columnIndex, e.RowIndex].ReadOnly ? this[columnIndex - 1, e.RowIndex] : this[columnIndex, e.RowIndex];
                                    SetCurrentCell(cell, false, () => _updatingDamageCode = false);
                                }
                            }

                            // If damage agent is Other, clear SVR (severity rating code) - the constraint 
                            // fails if the DA code is Other and SVR not blank.
                            if (Global.TreeDamage != null)
                            {
                                if (Global.TreeDamage.DamageAgent == "O")
                                {
                                    Global.TreeDamage.SeverityRatingValue = null;
                                }
                            }

                            break;
                    }
                    // Changes in frozen leading columns skip the full row enable refresh.
                    if (e.ColumnIndex >= _StartColIndex)
                    {
                        SetRowCellsEnabledState(e.RowIndex, this[e.ColumnIndex, e.RowIndex]);
                    }
                }
            }
        }

        /// <summary>
        /// Writes to Global.TreeDetail, so it relies on that being the tree of rowIndex. The sector
        /// is copied only when the row directly above has one, so the search loop stops at once and
        /// the value comes from that row; the value must be a boxed int.
        /// </summary>
        private void CopyPreviousVisitSector(int rowIndex)
        {
            var columns = Columns.Cast<DataGridViewColumn>();
            if (Global.TreeDetail.TaggingSectorNumber.IsNull() && rowIndex > 0)
            {
                var tagCol = columns.Single(col => col.DataPropertyName == _TAGGING_SECTOR_PROPERTY).Index;

                if (this[tagCol, rowIndex - 1].Value != null)
                {
                    var rIndex = rowIndex - 1;
                    while (this[tagCol, rIndex].Value == null && rIndex > 0)
                    {
                        rIndex--;
                    }
                    if (this[tagCol, rIndex].Value != null)
                    {
                        Global.TreeDetail.TaggingSectorNumber = (int)this[tagCol, rIndex--].Value;
                        this[tagCol, rowIndex].Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// Z mode disables all three groups; an "O" damage disables loss indicators and every
        /// damage column but the first; otherwise each group is set normally.
        /// </summary>
        public void SetRowDamageLossLogsEnabledState(int rowIndex, DataGridViewCell changedCell, TreeDetailVm tree, bool forceRefreshColumns)
        {
            var zMode = tree.MeasurementAnomaly == "Z";
            var hasOtherDamage = tree.TreeDamages.Any(d => d.DamageAgent == "O");

            SetRowChildCellsEnabledState(rowIndex, _childColumns[ChildColumnName.Loss], null,
                zMode || hasOtherDamage ? TreeColumnGroupState.DisableAll : TreeColumnGroupState.Normal, forceRefreshColumns);
            SetRowChildCellsEnabledState(rowIndex, _childColumns[ChildColumnName.Damage], null,
                zMode ? TreeColumnGroupState.DisableAll : hasOtherDamage ? TreeColumnGroupState.DisableAllButFirst : TreeColumnGroupState.Normal, forceRefreshColumns);
            SetRowChildCellsEnabledState(rowIndex, _childColumns[ChildColumnName.Logs], null,
                zMode ? TreeColumnGroupState.DisableAll : TreeColumnGroupState.Normal, forceRefreshColumns);
        }

        /// <summary>
        /// Outside ground call and stem-map mode, the walkthrough code is locked and a
        /// current-visit tree is handled in one of three ways: an empty anomaly leaves only its
        /// allowed columns enabled, a change to a non-empty anomaly clears every cell's ReadOnly
        /// and recolours, and otherwise per-column rules apply. A row with no tree disables its
        /// trailing columns, and ground calls apply GroundCallSetRowCellsEnabledState.
        /// </summary>
        public virtual void SetRowCellsEnabledState(int rowIndex, DataGridViewCell changedCell)
        {
            if (_SuppressSetRowCellEnabledState)
            {
                return;
            }
            var row = Rows[rowIndex];
            var foreColor = RowForeColor(rowIndex);
            var backColor = RowBackColor(rowIndex);
            var tree = (TreeDetailVm)Rows[rowIndex].DataBoundItem;

            if (!IsGroundCall && InStemMapEntryMode == false)
            {
                var recheckEnabled = Columns.Cast<DataGridViewColumn>().Any(col => col.Visible && col.DataPropertyName == "WalkthroughTree");
                if (recheckEnabled)
                {
                    // Fix for 9801955: one tree call crew members were able to edit checked walkthrough values.
                    var readonlyState = this["Walkthrough Code", rowIndex].ReadOnly;
                    if (!readonlyState)
                    {
                        ToggleCellEnabledState(this["Walkthrough Code", rowIndex], false, foreColor, backColor);
                    }
                }

                if (tree != null)
                {
                    var thisVisitMeasurement = tree.SiteVisitId == Global.GetSiteVisitId(SiteVisitSequence.Current);
                    if (thisVisitMeasurement)
                    {
                        if (EnumExtension.IsEmptyTreeAnomalyCode(tree.MeasurementAnomaly))
                        {
                            var allowedProps = AnomalyAllowedProperties(tree.MeasurementAnomaly);
                            row.Cells.Cast<DataGridViewCell>().ForEach(c => ToggleCellEnabledState(c, allowedProps.Contains(c.OwningColumn.DataPropertyName), foreColor, backColor));
                        }
                        else if (changedCell != null && changedCell.OwningColumn.DataPropertyName == _ANOMALY_PROPERTY)
                        {
                            // The per-column rules in the next branch apply on the next refresh of
                            // this row.
                            row.Cells.Cast<DataGridViewCell>().ForEach(c => c.ReadOnly = false);
                            InnerColorRow(rowIndex);
                        }
                        else
                        {
                            var columns = Columns.Cast<DataGridViewColumn>();
                            var spCol = columns.Single(col => col.DataPropertyName == _SPECIES_PROPERTY);

                            var treeCurrent = tree.MeasurementAnomaly == "P";
                            var treeFuture = tree.MeasurementAnomaly == "F";

                            var firstEnabledCol =
                                (ColumnMetadata)columns.First(col => col.Visible);
                            // Columns after species, except Distance, are enabled. For anomaly P,
                            // diameter source, residual code and walkthrough are disabled. For F,
                            // walkthrough is disabled. The P check is an exact match on the
                            // listed property names.
                            for (var i = firstEnabledCol.Index; i < ColumnCount; i++)
                            {
                                if (Columns[i].DataPropertyName == "Number")
                                {
                                    // The tree number cell should never be disabled unless it is the not the first
                                    // tree, in which case it's disable when it's one of "our" trees. Fix for issue
                                    // 9801944: STE use case tree number
                                    if (row.Index > 0 && Collection[row.Index - 1].IsReadOnly)
                                    {
                                        ToggleCellEnabledState(this[i, row.Index], false, foreColor, backColor);
                                    }
                                }
                                else if (((ColumnMetadata)Columns[i]).Index > ((ColumnMetadata)spCol).Index &&
                                    Columns[i].DataPropertyName != "Distance")
                                {
                                    if ((treeCurrent && new[] { "DiameterSource", "ResidualCode", "WalkthroughTree" }.Contains(Columns[i].DataPropertyName))
                                        || (treeFuture && Columns[i].DataPropertyName == "WalkthroughTree"))
                                    {
                                        ToggleCellEnabledState(this[i, row.Index], false, foreColor, backColor);
                                    }
                                    else
                                    {
                                        ToggleCellEnabledState(this[i, row.Index], true, foreColor, backColor);
                                    }
                                }
                            }

                            SetRowDamageLossLogsEnabledState(rowIndex, changedCell, tree, false);

                            DataGridViewCell cell = null;

                            if (Columns.Cast<DataGridViewColumn>().Any(col => col.Name == _colHtToLcName) && !Global.OnlyShowSiteTrees && !IsGroundCall)
                            {
                                //find the tree stance cell
                                cell = row.Cells.Cast<DataGridViewCell>().SingleOrDefault(c => c.OwningColumn.DataPropertyName == "TreeExtantStance");
                                var tam = row.Cells.Cast<DataGridViewCell>().SingleOrDefault(c => c.OwningColumn.DataPropertyName == _ANOMALY_PROPERTY);

                                if (cell != null && tam != null)
                                {
                                    var canHaveCC = DomainProcessor.TreeCrownClassEnabled(cell.Value as string, tam.Value as string);

                                    if (!canHaveCC)
                                    {
                                        var selfTracking = Rows[rowIndex].DataBoundItem as ISelfTracking;
                                        if (selfTracking != null) selfTracking.TrackingOff();
                                        this[_colCcName, rowIndex].Value = StringConstants.DOES_NOT_APPLY;

                                        if (selfTracking != null) selfTracking.TrackingOn();

                                        if (!Global.OnlyShowSiteTrees)
                                        {
                                            if (Columns.Cast<DataGridViewColumn>().Any(col => col.Name == _colHtToLcName))
                                            {
                                                // Don't reset the value for htTall
                                                if (!DomainProcessor.TreeHeightToLiveCrownEnabled(cell.Value as string, tam.Value as string))
                                                    this[_colHtToLcName, rowIndex].Value = null;
                                            }
                                        }
                                    }

                                    ToggleCellEnabledState(this[_colHtToLcName, rowIndex], DomainProcessor.TreeHeightToLiveCrownEnabled(cell.Value as string, tam.Value as string),
                                        foreColor, backColor);

                                    ToggleCellEnabledState(this[_colCcName, rowIndex], canHaveCC,
                                        foreColor, backColor);
                                }
                            }

                            // RemainingBarkPercent is enabled only when Diameter has a value, and
                            // the cast requires that value to be a float or null; the early
                            // returns skip nothing, since the ground-call block cannot apply in
                            // this branch.
                            cell = row.Cells.Cast<DataGridViewCell>().SingleOrDefault(c => c.OwningColumn.DataPropertyName == "Diameter");
                            if (cell == null) return;
                            var dbhRemainingBarkCell = row.Cells.Cast<DataGridViewCell>().SingleOrDefault(c => c.OwningColumn.DataPropertyName == "RemainingBarkPercent");
                            if (dbhRemainingBarkCell == null) return;
                            ToggleCellEnabledState(dbhRemainingBarkCell, ((float?)cell.Value) != null, foreColor, backColor);

                        }
                    }
                }

                // Disabling starts one past the first visible column after species. Example:
                // species at 3 and the next visible column at 4 disable columns 5 onward.
                if (tree == null)
                {
                    var spCol = Columns.Cast<DataGridViewColumn>().Single(col => col.DataPropertyName == _SPECIES_PROPERTY);
                    var firstColAfterSpecies = Columns.Cast<DataGridViewColumn>().First(col => col.Index > spCol.Index && col.Visible);
                    for (var i = firstColAfterSpecies.Index + 1; i < ColumnCount; i++)
                    {
                        ToggleCellEnabledState(this[i, rowIndex],
                                               false, foreColor, backColor);
                    }
                }
            }

            if (IsGroundCall)
            {
                GroundCallSetRowCellsEnabledState(rowIndex, changedCell, foreColor, backColor);
            }
        }

        /// <summary>
        /// Layer "D" disables crown class. AgeMeasure "NOC" disables microscope age and missed
        /// years, and "PTH" disables missed years only; a null cell runs both checks.
        /// </summary>
        private void GroundCallSetRowCellsEnabledState(int rowIndex, DataGridViewCell changedCell, Color foreColor, Color backColor)
        {
            if (changedCell == null || changedCell.OwningColumn.DataPropertyName == "Layer")
            {
                var layerTree = (TreeDetailVm)Rows[rowIndex].DataBoundItem;
                var isDuffOrLitter = layerTree != null && layerTree.Layer == "D";
                ToggleCellEnabledState(this[Columns.Cast<DataGridViewColumn>().Single(col => col.DataPropertyName == "CrownClass").Index, rowIndex], !isDuffOrLitter,
                    foreColor, backColor);
            }

            if (changedCell == null || changedCell.OwningColumn.DataPropertyName == "AgeMeasure")
            {
                var treeDetailVm = (TreeDetailVm)Rows[rowIndex].DataBoundItem;
                if (treeDetailVm != null)
                {
                    var age = treeDetailVm.AgeMeasure != "NOC";
                    ToggleCellEnabledState(this[Columns.Cast<DataGridViewColumn>().Single(col => col.DataPropertyName == "MicroscopeAge").Index, rowIndex], age,
                    foreColor, backColor);

                    ToggleCellEnabledState(this[Columns.Cast<DataGridViewColumn>().Single(col => col.DataPropertyName == "AgeCoreMissedYears").Index, rowIndex], age && treeDetailVm.AgeMeasure != "PTH",
                    foreColor, backColor);
                }
            }
        }
    }
}
