/*
 * Provides an abstract Windows Forms DataGridView that builds its columns from grid metadata,
 * binds a typed collection through a BindingList, and drives keyboard navigation, row colouring,
 * undo snapshots and section moves. A subclass calls SetMetadata, then OnLoad (which adds the
 * columns and hooks the grid events), then BindSource; OnLoad and BindSource both read _Metadata,
 * so SetMetadata must come first. Changes in the binding list reach OnListChanged, which
 * dispatches to virtual OnItemAdded, OnItemDeleted and OnItemChanged hooks. Row colours are
 * recomputed lazily: handlers set flags in _MustColorRow and invalidate, and OnRowPrePaint
 * recolours only flagged rows. Under Mono several paths differ, chiefly around the new-row line,
 * which gets its item before the first key is typed there.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SYDAFEN.BaseStation.Grid.Core.Cell;
using SYDAFEN.BaseStation.Grid.Core.Column;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Domain.LookUp;
using SYDAFEN.Common.Domain.Metadata.Core;
using SYDAFEN.Common.Processor;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Display.Core;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.Processor.View.ToolTip;
using SYDAFEN.Common.UI;
using SYDAFEN.Common.UI.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.Extensions;
using SYDAFEN.Common.UI.Grid.Core;
using SYDAFEN.Common.UI.Grid.Events;
using SYDAFEN.Common.UI.Key;
using SYDAFEN.Common.UI.Undo;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.UI.View.Core;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Common.Utility.Tracking;
using DataGridView = System.Windows.Forms.DataGridView;

namespace SYDAFEN.BaseStation.Grid.Core
{
    /// <summary>
    /// TCollection needs a parameterless constructor so the grid can start with an empty collection
    /// before BindSource, and T needs one so Ctrl+N and AddNewRowItem can create blank items to
    /// insert.
    /// </summary>
    public abstract class MetadataGridView<TCollection, T> : DataGridView, IUndoable, ISectionContainer, ISectionMember, IMetadataGridView, IDataGridView, INewRowGrid
        where TCollection : Collection<T>, new()
        where T : new()
    {
        #region Fields, Constructors

        /// <summary>
        /// The service fields stay null until the matching property first resolves them from
        /// Injector; the resolved instance is then kept for the life of the grid.
        /// </summary>
        private IDataGlobal _dataGlobal;
        private IDisplayProvider _displayProvider;
        private IDomainProcessor _domainProcessor;
        private IEnumerable<ISectionMember> _enabledSectionMembers;
        private IGlobal _global;
        // index of row to recolor
        protected readonly List<bool> _MustColorRow;

        /// <summary>
        /// Assigned by SetMetadata. Most members read it without a null check, so it must be set
        /// before OnLoad, BindSource, a ReadOnly change or any grid event handler runs; MaxRows is
        /// the one member that copes with it being null.
        /// </summary>
        protected GridMetadata _Metadata;
        private ILookupCache _lookupCache;
        /// <summary>
        /// Each (value, computed) pair caches a derived value: Item2 says whether Item1 has been
        /// filled. Nothing in this class clears the flag once it is set, so the first computed
        /// value stays.
        /// </summary>
        private (int, bool) _lastColumnIndex;
        private (int, bool) _maxRowIndex;
        private IMapper _mapper;
        /// <summary>
        /// True while OnCellEnter's two queued CurrentCell moves are pending, so the CellEnter
        /// events those moves raise do not start the frozen-column jump again.
        /// </summary>
        private bool _scrollingToFirstNormalCol;
        private IEnumerable<ISectionMember> _sectionMembers;
        /// <summary>
        /// Ordered distinct section numbers, built from EnabledSectionMembers on first use and then
        /// reused.
        /// </summary>
        private IOrderedEnumerable<int> _sectionNumbers;
        private IToolTipChange _toolTip;
        private IUndo _undo;
        /// <summary>
        /// Snapshot of a cell's value, taken when the cell is entered and again after each pushed
        /// change. It is pushed to Undo when that same cell's value or editor text changes, then
        /// replaced by a fresh snapshot, so successive changes become successive undo steps.
        /// </summary>
        private UndoData _undoValue;

        /// <summary>
        /// Same (value, computed) caching as the other tuple fields, filled by HasScrollingColumns
        /// and HasFrozenColumns.
        /// </summary>
        private (bool, bool) _hasScrollingColumns;
        /// <summary>
        /// Filled by FirstScrollingColumnIndex; stays null while no column has Normal visibility.
        /// </summary>
        private int? _firstScrollingColumnIndex;
        private (bool, bool) _hasFrozenColumns;

        /// <summary>
        /// True only for the length of a Remove call, so the list-change hooks that run
        /// synchronously during the removal can tell a removal made through this grid.
        /// </summary>
        protected bool _DeletingItem;
        /// <summary>
        /// Wraps Collection; null before BindSource and after UnbindSource. Add, Insert and Remove
        /// go through it so its ListChanged event reaches OnListChanged.
        /// </summary>
        private BindingList<T> _bindingList;
        /// <summary>
        /// Set while AddNewRowItem adds an item; OnItemAdded and OnCellEnter read it to hold back
        /// the current-cell moves they would otherwise make during that add.
        /// </summary>
        private bool _addingOnKey;
        /// <summary>
        /// Used under Mono only: the row last handled by OnRowEnter, which tells a real row change
        /// from a cell move inside the same row.
        /// </summary>
        private DataGridViewRow _enteredRow;
        // The grid's Mono paths (new-row line, commits, row enter) run on every key and row move;
        // its button cells read it when made and on a menu pick, its text cells on every parse.
        internal static readonly bool _IsMono = Type.GetType("Mono.Runtime") != null;
        /// <summary>
        /// Re-entry guard for the EndEdit call in ToggleCellEnabledState.
        /// </summary>
        private bool _togglingEndEdit;
        private IViewManager _viewManager;
        private IViewMetadataProvider _viewMetadataProvider;

        /// <summary>
        /// Sets layout defaults that do not depend on metadata. Collection starts empty so the
        /// indexer and Collection-based checks work before BindSource. With EditOnEnter every cell
        /// that becomes current raises CellBeginEdit, where OnCellBeginEdit may cancel the edit.
        /// </summary>
        protected MetadataGridView()
        {
            AutoSize = false;
            Collection = new TCollection();

            AllowUserToResizeColumns = false;
            AllowUserToResizeRows = false;

            EditMode = DataGridViewEditMode.EditOnEnter;

            AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;

            _MustColorRow = new List<bool>();

            DoubleBuffered = true;
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised by OnRowEnter when the row really changes and by RaiseBindExternalControls, each
        /// time with the row's bound item, so controls outside the grid can show that item.
        /// </summary>
        public event EventHandler<BindExternalControlsArgs<T>> BindExternalControls;
        /// <summary>
        /// Raised from OnItemAdded for each item the binding list reports added, whether or not the
        /// grid is read-only.
        /// </summary>
        public event EventHandler<BindExternalControlsArgs<T>> ItemAdded;
        /// <summary>
        /// Raised from OnItemDeleted with the index the binding list reported for the removed item.
        /// </summary>
        public event EventHandler<RowEventArgs> ItemDeleted;

        #endregion

        #region Properties

        /// <summary>
        /// Set by OnLoad to the highest and lowest enabled section numbers. Both stay null when no
        /// enabled column has a section, which makes NextSectionNumber return null.
        /// </summary>
        protected int? SectionMax { get; private set; }

        protected int? SectionMin { get; private set; }

        public bool AllowF4 { get; set; }

        /// <summary>
        /// Cleared while AdvanceToNextSection hands the move to the parent container and set again
        /// after it.
        /// </summary>
        public bool AllowFocus { get; set; }

        public bool CodeContextMenuShowing { get; set; }

        // IDataGridView names it as the mobile grid does.
        bool IDataGridView.ContextMenuShowing
        {
            get
            {
                return CodeContextMenuShowing;
            }

            set
            {
                CodeContextMenuShowing = value;
            }
        }

        /// <summary>
        /// Replaced by BindSource; the binding list wraps this same instance, so adding, inserting
        /// or removing through the list changes Collection too.
        /// </summary>
        public TCollection Collection { get; private set; }

        /// <summary>
        /// Set in OnCellEnter from the entered column's section, so it is null while the current
        /// column has none.
        /// </summary>
        public int? CurrentSection { get; set; }

        protected IDataGlobal DataGlobal
        {
            get
            {
                return _dataGlobal ?? (_dataGlobal = Injector.Resolve<IDataGlobal>());
            }
        }

        private IDisplayProvider DisplayProvider
        {
            get
            {
                return _displayProvider ?? (_displayProvider = Injector.Resolve<IDisplayProvider>());
            }
        }

        protected IDomainProcessor DomainProcessor
        {
            get
            {
                return _domainProcessor ?? (_domainProcessor = Injector.Resolve<IDomainProcessor>());
            }
        }

        /// <summary>
        /// Returns the nearest ancestor that implements IDynamicView; the walk has no stop at the
        /// top of the parent chain, so the grid must sit inside such a view before this is read.
        /// </summary>
        protected IDynamicView DynamicParent
        {
            get
            {
                System.Windows.Forms.Control parent = Parent;
                while (!(parent is IDynamicView))
                {
                    parent = parent.Parent;
                }

                return (IDynamicView)parent;
            }
        }

        /// <summary>
        /// A real change flags every row for recolouring, because ColorRow uses the disabled
        /// colours while the grid is off. Missing flags are inserted at the front until there is
        /// one per row, so rows that have never been painted are covered too, and Invalidate
        /// repaints them.
        /// </summary>
        public new bool Enabled
        {
            get
            {
                return base.Enabled;
            }

            set
            {
                if (value != base.Enabled)
                {
                    base.Enabled = value;

                    for (int i = 0; i < _MustColorRow.Count; i++)
                    {
                        _MustColorRow[i] = true;
                    }

                    while (_MustColorRow.Count < Rows.Count)
                    {
                        _MustColorRow.Insert(0, true);
                    }

                    Invalidate();
                }
            }
        }

        /// <summary>
        /// The cached value is a deferred LINQ query, so each enumeration re-reads the columns'
        /// Enabled and Section values; only enabled columns with a section are kept, in
        /// column-index order. SectionNumbers is built from it.
        /// </summary>
        protected IEnumerable<ISectionMember> EnabledSectionMembers
        {
            get
            {
                return _enabledSectionMembers ?? (_enabledSectionMembers = _Metadata.Columns.Where(sm => sm.Enabled && sm.Section.HasValue).OrderBy(sm => sm.Index));
            }
        }

        /// <summary>
        /// While any column has Normal visibility, each read looks up the index of the first
        /// metadata column whose IsNormal is true; with no such column the cached value, null, is
        /// returned.
        /// </summary>
        protected int? FirstScrollingColumnIndex
        {
            get
            {
                if (HasScrollingColumns)
                {
                    _firstScrollingColumnIndex = _Metadata.Columns.First(col => col.IsNormal).Index;
                }

                return _firstScrollingColumnIndex;
            }
        }

        protected IGlobal Global
        {
            get
            {
                return _global ?? (_global = Injector.Resolve<IGlobal>());
            }
        }

        /// <summary>
        /// Returns whether any of the columns are frozen.
        /// </summary>
        protected bool HasFrozenColumns
        {
            get
            {
                // The assignment inside the expression stores (result, true) in the tuple and then
                // reads Item1 of the stored pair, so the metadata is scanned only on the first
                // read.
                return _hasFrozenColumns.Item2 ? _hasFrozenColumns.Item1 : (_hasFrozenColumns = (_Metadata.Columns.Any(col => col.IsFrozen), true)).Item1;
            }
        }

        /// <summary>
        /// Returns whether any of the columns are scrolling.
        /// </summary>
        protected bool HasScrollingColumns
        {
            get
            {
                return _hasScrollingColumns.Item2 ? _hasScrollingColumns.Item1 : (_hasScrollingColumns = (_Metadata.Columns.Any(col => col.ColumnVisibility == ColumnVisibility.Normal), true)).Item1;
            }
        }

        /// <summary>
        /// Reads Collection, not the grid rows, so the index is an item position in the collection.
        /// </summary>
        protected T this[int index]
        {
            get
            {
                return Collection[index];
            }
        }

        /// <summary>
        /// Provides the last displayed column index.
        /// </summary>
        protected int LastColumnIndex
        {
            get
            {
                // Computed from ColumnCount at the first read; a later change in the column count
                // leaves the cached value as it was.
                return _lastColumnIndex.Item2 ? _lastColumnIndex.Item1 : (_lastColumnIndex = (ColumnCount - 1, true)).Item1;
            }
        }

        /// <summary>
        /// Gets the item to lookup descriptions in list controls.
        /// </summary>
        /// <value>
        /// The item to lookup descriptions in list controls.
        /// </value>
        protected ILookupCache LookupCache
        {
            get
            {
                return _lookupCache ?? (_lookupCache = Injector.Resolve<ILookupCache>());
            }
        }

        /// <summary>
        /// Gets the mapper.
        /// </summary>
        /// <value>
        /// The mapper.
        /// </value>
        protected IMapper Mapper
        {
            get
            {
                return _mapper ?? (_mapper = Injector.Resolve<IMapper>());
            }
        }

        /// <summary>
        /// Provides the last displayed row index.
        /// </summary>
        private int MaxRowIndex
        {
            get
            {
                // Cached at the first read as MaxRows - 1; without metadata MaxRows is
                // int.MaxValue, so the value is int.MaxValue - 1.
                return _maxRowIndex.Item2 ? _maxRowIndex.Item1 : (_maxRowIndex = (MaxRows - 1, true)).Item1;
            }
        }

        /// <summary>
        /// Without metadata it reads as int.MaxValue, so no row limit applies, and writes are
        /// dropped.
        /// </summary>
        public int MaxRows
        {
            get
            {
                if (_Metadata == null)
                {
                    return int.MaxValue;
                }

                return _Metadata.MaxRows;
            }

            set
            {
                if (_Metadata != null)
                {
                    _Metadata.MaxRows = value;
                }
            }
        }

        /// <summary>
        /// Sets every existing flag but neither adds flags for rows that have none nor invalidates,
        /// so the new flags take effect at the next paint of each row.
        /// </summary>
        public bool MustColorRows
        {
            set
            {
                for (int i = 0; i < _MustColorRow.Count; i++)
                {
                    _MustColorRow[i] = value;
                }
            }
        }

        public new bool ReadOnly
        {
            get
            {
                return base.ReadOnly;
            }

            set
            {
                // Compared before assigning so the follow-up work runs only on a real change; that
                // work reads _Metadata, which must therefore be set whenever the value changes.
                bool changed = base.ReadOnly != value;
                base.ReadOnly = value;
                if (changed)
                {
                    // Adding and deleting are allowed only when the grid is editable and the
                    // metadata permits them. The binding list's items are editable whenever the
                    // grid is.
                    AllowUserToAddRows = !value && _Metadata.AllowNewRows;
                    AllowUserToDeleteRows = !value && _Metadata.AllowDeleteRows;
                    if (_bindingList != null)
                    {
                        _bindingList.AllowNew = AllowUserToAddRows;
                        _bindingList.AllowEdit = !value;
                        _bindingList.AllowRemove = AllowUserToDeleteRows;
                    }

                    // Header visual styles are switched off while read-only so the custom header
                    // back colour set next is the one painted.
                    EnableHeadersVisualStyles = !ReadOnly;
                    ColumnHeadersDefaultCellStyle.BackColor = value ? Theme.ReadOnlyBackColor : Theme.BackColor;

                    Invalidate();
                }
            }
        }

        /// <summary>
        /// The grid's own section from its metadata, as opposed to CurrentSection, which follows
        /// the entered column.
        /// </summary>
        public int? Section
        {
            get
            {
                return _Metadata.Section;
            }
        }

        /// <summary>
        /// Provides the cell members for section navigation.
        /// </summary>
        protected IEnumerable<ISectionMember> SectionMembers
        {
            get
            {
                // Every column with a section, enabled or not, in column-index order; like
                // EnabledSectionMembers it is a cached deferred query.
                return _sectionMembers ?? (_sectionMembers = _Metadata.Columns.Where(sm => sm.Section.HasValue).OrderBy(sm => sm.Index));
            }
        }

        private IEnumerable<int> SectionNumbers
        {
            get
            {
                // Distinct section numbers of enabled columns in ascending order. For example,
                // enabled columns with sections 2, 1, 2, 3 give 1, 2, 3, so OnLoad sets SectionMin
                // to 1 and SectionMax to 3.
                return _sectionNumbers ?? (_sectionNumbers = EnabledSectionMembers.Select(sm => sm.Section.Value).Distinct().OrderBy(sm => sm));
            }
        }

        public IToolTipChange ToolTip
        {
            protected get
            {
                return _toolTip ?? (_toolTip = Injector.Resolve<IToolTipChange>());
            }

            set
            {
                _toolTip = value;
            }
        }

        public IUndo Undo
        {
            get
            {
                return _undo ?? (_undo = Injector.Resolve<IUndo>());
            }
        }

        public bool Undoing { get; set; }

        protected IViewManager ViewManager
        {
            get
            {
                return _viewManager ?? (_viewManager = Injector.Resolve<IViewManager>());
            }
        }

        protected IViewMetadataProvider ViewMetadataProvider
        {
            get
            {
                return _viewMetadataProvider ?? (_viewMetadataProvider = Injector.Resolve<IViewMetadataProvider>());
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Goes through the binding list so ListChanged fires and OnItemAdded runs; BindSource must
        /// have been called first.
        /// </summary>
        public void Add(T item)
        {
            _bindingList.Add(item);
        }

        protected virtual void AddColumns()
        {
            // Existing columns are cleared first, so calling this again rebuilds the grid columns
            // from the metadata, in metadata order; other code relies on grid column i matching
            // metadata column i.
            Columns.Clear();

            // Mono's DataGridView throws when an auto-sized column is added while the new-row line
            // shows, so the line is put back once the columns are in.
            var allowUserToAddRows = AllowUserToAddRows;
            AllowUserToAddRows = false;
            _Metadata.Columns.ForEach(column =>
                                      {
                                          Columns.Add(CreateColumn(column));
                                      });
            AllowUserToAddRows = allowUserToAddRows;
        }

        /// <summary>
        /// Hook that lets a subclass shift where Ctrl+N inserts its blank item; by default the item
        /// goes at the current row, pushing that row down.
        /// </summary>
        protected virtual int AdjustedInsertIndex(int rowIndex)
        {
            return rowIndex;
        }

        /// <summary>
        /// Moves to the next usable cell in reading order, recursing past hidden or read-only
        /// cells. Returns false when the start cell is the last enabled cell or the step would land
        /// on the same cell.
        /// </summary>
        protected bool AdvanceToNextCell(int colIndex, int rowIndex)
        {
            DataGridViewCell advanceFromCell = this[colIndex, rowIndex], next;
            bool advanced = !IsLastEnabledCell(advanceFromCell);
            if (advanced)
            {
                // The column wraps with the modulo; the row steps down only when leaving the last
                // column, and stays put on the last row. With NumColumns 4 and RowCount 5: from
                // column 3 row 2 the target is column 0 row 3; from column 3 row 4 it is column 0
                // row 4.
                next = this[(colIndex + 1) % _Metadata.NumColumns, colIndex != _Metadata.NumColumns - 1 ? rowIndex : rowIndex + 1 != RowCount ? rowIndex + 1 : rowIndex];
                advanced = next != advanceFromCell;
                if (advanced)
                {
                    try
                    {
                        // In a read-only grid any cell may become current; otherwise the target
                        // must be visible and writable at both cell and column level and lie on a
                        // real row.
                        if (ReadOnly || (next.Visible && !next.ReadOnly && !next.OwningColumn.ReadOnly && next.RowIndex >= 0))
                        {
                            CurrentCell = next;
                            if (CurrentCell != null)
                            {
                                CurrentCell.Selected = true;
                                // Only a scrolling column that is off screen is brought into view;
                                // frozen columns always show.
                                if (!CurrentCell.OwningColumn.Frozen && !CurrentCell.Displayed)
                                {
                                    FirstDisplayedScrollingColumnIndex = CurrentCell.ColumnIndex;
                                }
                            }
                        }
                        else
                        {
                            // The unusable cell is skipped by starting again from it, so the
                            // search continues one cell further each time.
                            AdvanceToNextCell(next.ColumnIndex, next.RowIndex);
                        }
                    }
                    catch
                    {
                    }
                }
            }

            return advanced;
        }

        /// <summary>
        /// Starts from the current cell; false when there is none.
        /// </summary>
        protected bool AdvanceToNextCell()
        {
            bool advanced = CurrentCell != null;
            if (advanced)
            {
                advanced = AdvanceToNextCell(CurrentCell.ColumnIndex, CurrentCell.RowIndex);
            }

            return advanced;
        }

        public bool AdvanceToNextSection(bool fromParent, object obj)
        {
            return AdvanceToNextSection(fromParent, obj, null);
        }

        /// <summary>
        /// Advances to the next section.
        /// </summary>
        public virtual bool AdvanceToNextSection(bool fromParent, object obj, int? fromSection)
        {
            AllowFocus = false;

            this.ParentSectionContainer().AdvanceToNextSection(false, null, null);

            if (!CurrentCell.OwningColumn.Frozen)
            {
                FirstDisplayedScrollingColumnIndex = CurrentCell.ColumnIndex;
            }

            AllowFocus = true;
            return true;
        }

        /// <summary>
        /// The previous list is unbound first, so its ListChanged no longer reaches this grid. The
        /// metadata permissions are copied onto the new BindingList, and a read-only grid then
        /// turns all three off.
        /// </summary>
        public virtual void BindSource(TCollection collection)
        {
            UnbindSource();
            Collection = collection;

            _bindingList = new BindingList<T>(Collection) { AllowNew = _Metadata.AllowNewRows, AllowRemove = _Metadata.AllowDeleteRows };

            if (ReadOnly)
            {
                _bindingList.AllowNew = false;
                _bindingList.AllowEdit = false;
                _bindingList.AllowRemove = false;
            }

            _bindingList.ListChanged += OnListChanged;

            DataSource = _bindingList;

            // The new-row line is offered only while the collection is below MaxRows; for example,
            // MaxRows 10 with 10 items shows no new-row line.
            AllowUserToAddRows = _Metadata.AllowNewRows && collection.Count < _Metadata.MaxRows;
        }

        /// <summary>
        /// Finds the nearest IView ancestor and lets it handle a key the grid left unhandled; false
        /// when no ancestor is an IView.
        /// </summary>
        private bool BubbleUp(Keys key)
        {
            System.Windows.Forms.Control parent = Parent;
            while (parent != null && !(parent is IView))
            {
                parent = parent.Parent;
            }

            return parent != null && ((IView)parent).OnCommandKey(key);
        }

        /// <summary>
        /// Hook checked before the Ctrl+L delete prompt; by default every row may be deleted.
        /// </summary>
        public virtual bool CanDeleteRow(int rowIndex)
        {
            return true;
        }

        /// <summary>
        /// Applies colours only when the row's flag is set; callers such as OnRowPrePaint clear the
        /// flag afterwards. The flag list must already reach rowIndex.
        /// </summary>
        public virtual bool ColorRow(int rowIndex)
        {
            bool colored = rowIndex < RowCount && _MustColorRow[rowIndex];
            if (colored)
            {
                Color backColor = RowBackColor(rowIndex);
                Color foreColor = RowForeColor(rowIndex);
                Rows[rowIndex].Cells.Cast<DataGridViewCell>().ForEach(cell =>
                                                                      {
                                                                          bool editable = Enabled && (ReadOnly || !cell.ReadOnly);
                                                                          // A cell looks disabled when the grid is off, or
                                                                          // when it is read-only in an editable grid. On the
                                                                          // current row, editable cells take the focus colour
                                                                          // unless they already show the error colour; other
                                                                          // rows take the row colour.
                                                                          cell.Style.BackColor = editable ? (CurrentRow != null && cell.RowIndex == CurrentRow.Index) ? ((cell.Style.BackColor == Theme.ErrorBackColor) ? Theme.ErrorBackColor : Theme.FocusBackColor)
                                                                                                                                                                                                              : backColor : Theme.DisabledBackColor;
                                                                          cell.Style.ForeColor = editable ? foreColor : Theme.DisabledForeColor;
                                                                      });
            }

            return colored;
        }

        public virtual bool Commit()
        {
            // Commits only when there are pending edits. Returns false when there is nothing to
            // commit or the commit fails. Typing marks the cell dirty on .NET, not under Mono: there
            // the editing control's own changed flag counts too, so the value being typed is kept.
            bool typed = _IsMono && EditingControl is IDataGridViewEditingControl editing && editing.EditingControlValueChanged;
            return (IsCurrentCellDirty || typed) && CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>
        /// Fills unset font and alignment values on the column metadata itself from the grid
        /// defaults, resolves a column class for the metadata's ColumnType through the injector,
        /// then copies name, header, binding, frozen state, visibility, width, format, alignment,
        /// read-only state and fonts onto it.
        /// </summary>
        protected virtual DataGridViewColumn CreateColumn(ColumnMetadata columnMetadata)
        {
            DataGridViewColumn column = null;

            if (_Metadata.DefaultFont != null && columnMetadata.Font == null)
            {
                columnMetadata.Font = _Metadata.DefaultFont;
            }

            if (_Metadata.DefaultHeaderAlignment != null && columnMetadata.HeaderAlignment == null)
            {
                columnMetadata.HeaderAlignment = _Metadata.DefaultHeaderAlignment;
            }

            if (_Metadata.DefaultHeaderFont != null && columnMetadata.HeaderFont == null)
            {
                columnMetadata.HeaderFont = _Metadata.DefaultHeaderFont;
            }

            switch (columnMetadata.ColumnType)
            {
                    case ColumnType.Text:
                    column = Injector.Resolve<MetadataTextBoxColumn>(Injector.IsParameter(columnMetadata, nameof(columnMetadata)));
                    break;
                case ColumnType.CodeButton:
                    column = Injector.Resolve<CodeButtonColumn>(Injector.IsParameter(columnMetadata, nameof(columnMetadata)));
                    break;
                case ColumnType.TreeStanceButton:
                    column = Injector.Resolve<TreeStanceButtonColumn>(Injector.IsParameter(columnMetadata, nameof(columnMetadata)), Injector.IsParameter(3, "x"));
                    break;
                case ColumnType.CheckBox:
                    column = Injector.Resolve<MetadataCheckBoxColumn>(Injector.IsParameter(columnMetadata, nameof(columnMetadata)));
                    break;
            }

            column.Name = columnMetadata.Name;
            column.HeaderText = columnMetadata.Label;
            column.DataPropertyName = columnMetadata.Property;
            column.Frozen = columnMetadata.IsFrozen;
            column.Visible = columnMetadata.IsVisible;
            if (columnMetadata.HasRightHandBorder)
            {
                column.DividerWidth = 6;
            }

            if (!columnMetadata.Format.IsNullOrWhiteSpace())
            {
                column.DefaultCellStyle.Format = columnMetadata.Format;
            }

            if (_Metadata.DefaultAlignment != null && columnMetadata.Alignment == null)
            {
                columnMetadata.Alignment = _Metadata.DefaultAlignment;
            }

            // Width priority: the metadata AutoSize mode, then an explicit Width, then a width
            // from MaxLen. The AutoSize value is cast straight to DataGridViewAutoSizeColumnMode,
            // so its numeric values must match that enum.
            if (columnMetadata.AutoSize != SYDAFEN.Common.Processor.View.Metadata.Core.AutoSize.None)
            {
                column.AutoSizeMode = (DataGridViewAutoSizeColumnMode)columnMetadata.AutoSize;
            }
            else if (columnMetadata.Width.HasValue)
            {
                column.Width = columnMetadata.Width.Value;
            }
            else if (columnMetadata.MaxLen.HasValue)
            {
                if (columnMetadata.MaxLen.Value > 0)
                {
                    // Twelve pixels per allowed character, plus 30 for a one-character column:
                    // MaxLen 1 gives 42, MaxLen 5 gives 60.
                    column.Width = 12 * columnMetadata.MaxLen.Value;
                    if (columnMetadata.MaxLen.Value == 1)
                    {
                        column.Width += 30;
                    }
                }
            }

            if (columnMetadata.MaxLen.HasValue)
            {
                if (columnMetadata.MaxLen.Value > 0)
                {
                    // MaxLen limits input only on text box columns; for other column types it only
                    // sets the width above.
                    if (column as DataGridViewTextBoxColumn is DataGridViewTextBoxColumn textBoxColumn)
                    {
                        textBoxColumn.MaxInputLength = columnMetadata.MaxLen.Value;
                    }
                }
            }

            // Center and Left map to the middle-centre and middle-left alignments; any other
            // value, including none, right-aligns. The header alignment below follows the same
            // rule.
            column.DefaultCellStyle.Alignment = columnMetadata.Alignment == HorizontalAlignment.Center ? DataGridViewContentAlignment.MiddleCenter :
                                                columnMetadata.Alignment == HorizontalAlignment.Left   ? DataGridViewContentAlignment.MiddleLeft : DataGridViewContentAlignment.MiddleRight;

            column.HeaderCell.Style.Alignment = columnMetadata.HeaderAlignment == HorizontalAlignment.Center ? DataGridViewContentAlignment.MiddleCenter :
                                                columnMetadata.HeaderAlignment == HorizontalAlignment.Left ? DataGridViewContentAlignment.MiddleLeft : DataGridViewContentAlignment.MiddleRight;

            column.ReadOnly = columnMetadata.ReadOnly;

            column.HeaderCell.Style.Font = columnMetadata.HeaderFont;
            column.DefaultCellStyle.Font = columnMetadata.Font;

            return column;
        }

        /// <summary>
        /// Delegates to the enclosing IDynamicView, passing this grid as the source of the
        /// navigation.
        /// </summary>
        protected ViewInfo DynamicView(Type nextViewType, string nextViewName, Guid? instanceId, Type instanceType)
        {
            return DynamicParent.DynamicView(this, nextViewType, nextViewName, instanceId, instanceType);
        }

        /// <summary>
        /// Ends the current cell edit.
        /// </summary>
        public void EndCurrentCellEdit()
        {
            // Errors from the commit are swallowed, so callers such as OnRowLeave carry on even
            // when the value cannot be committed.
            try
            {
                if (IsCurrentCellInEditMode)
                {
                    EndEdit(DataGridViewDataErrorContexts.Commit);
                }
            }
            catch
            {
            }
        }

        public IEnumerable<DataGridViewColumn> GetReadonlyColumns()
        {
            return Columns.Cast<DataGridViewColumn>().Where(col => col.ReadOnly);
        }

        /// <summary>
        /// Inserts through the binding list, so OnItemAdded runs for the new index.
        /// </summary>
        public void Insert(int index, T item)
        {
            _bindingList.Insert(index, item);
        }

        /// <summary>
        /// Determines whether the specified cell is the first enabled cell.
        /// </summary>
        protected bool IsFirstEnabledCell(DataGridViewCell cell)
        {
            bool first = ReadOnly && cell.RowIndex == 0 && cell.ColumnIndex == 0;
            if (!first)
            {
                IEnumerable<DataGridViewCell> firstCells = Rows[cell.RowIndex].Cells.Cast<DataGridViewCell>()
                                                                                    .TakeWhile(c => c.ColumnIndex <= cell.ColumnIndex && c.Visible && (!c.ReadOnly && !c.OwningColumn.ReadOnly && !c.OwningRow.ReadOnly))
                                                                                    .Concat(Rows.Cast<DataGridViewRow>()
                                                                                                .Where(row => !row.ReadOnly && row.Index < cell.RowIndex)
                                                                                                .SelectMany(row => row.Cells.Cast<DataGridViewCell>().Where(c => c.Visible && (!c.ReadOnly && !c.OwningColumn.ReadOnly))));
                first = firstCells.Count()            == 1 &&
                                                         firstCells.Single() == cell;
            }

            return first;
        }

        /// <summary>
        /// Determines whether [is last enabled cell]
        /// </summary>
        /// <returns>true if the cell is the last enabled cell</returns>
        protected bool IsLastEnabledCell(DataGridViewCell cell)
        {
            bool last = false;
            try
            {
                last = Rows.Cast<DataGridViewRow>().LastOrDefault(row => row.DataBoundItem != null) == null ||
                           (ReadOnly   ? Rows.Cast<DataGridViewRow>().Last(row => row.DataBoundItem != null).Cells.Cast<DataGridViewCell>().Last() == cell :
                                Rows[cell.RowIndex].Cells.Cast<DataGridViewCell>().Where(c => c.ColumnIndex >= cell.ColumnIndex && c.Visible && (!c.ReadOnly && !c.OwningColumn.ReadOnly && !c.OwningRow.ReadOnly))
                                              .Concat(Rows.Cast<DataGridViewRow>().Where(row => row.DataBoundItem != null && !row.ReadOnly && row.Index > cell.RowIndex)
                                                          .SelectMany(row => row.Cells.Cast<DataGridViewCell>().Where(c => c.Visible && (!c.ReadOnly && !c.OwningColumn.ReadOnly)))).Count() == 1 &&
                                      Rows[cell.RowIndex].Cells.Cast<DataGridViewCell>().Where(c => c.ColumnIndex >= cell.ColumnIndex && c.Visible && (!c.ReadOnly && !c.OwningColumn.ReadOnly && !c.OwningRow.ReadOnly))
                                                        .Concat(Rows.Cast<DataGridViewRow>().Where(row => row.DataBoundItem != null && !row.ReadOnly && row.Index > cell.RowIndex)
                                                                    .SelectMany(row => row.Cells.Cast<DataGridViewCell>().Where(c => c.Visible && (!c.ReadOnly && !c.OwningColumn.ReadOnly)))).Single() == cell);
            }
            catch
            {
            }

            return last;
        }

        /// <summary>
        /// Determines whether the specified row is editable.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        /// <returns>
        ///   <c>true</c> if the specified row is editable; otherwise, <c>false</c>.
        protected virtual bool IsRowEditable(int rowIndex)
        {
            DataGridViewRow row = Rows[rowIndex];
            return !ReadOnly && !row.ReadOnly && row.Cells.Cast<DataGridViewCell>().Any(cell => !(cell.ReadOnly || cell.OwningColumn.ReadOnly));
        }

        // IMetadataGridView names F5 as the mobile grid does.
        void IMetadataGridView.NavigateToF5View()
        {
            OnF5();
        }

        /// <summary>
        /// Gets the next section number.
        /// </summary>
        protected int? NextSectionNumber(int? fromSection)
        {
            int? nextSection = null;
            if (SectionMin != null)
            {
                if (fromSection != null)
                {
                    if (fromSection < SectionMax)
                    {
                        IEnumerable<int> sections = from s in SectionNumbers
                                                    where s > fromSection.Value
                                                    select s;
                        if (sections.Any())
                        {
                            nextSection = sections.First();
                        }
                    }
                    else if (SectionMin != SectionMax)
                    {
                        nextSection = SectionMin;
                    }
                }

                if (nextSection == null)
                {
                    nextSection = SectionMin;
                }
            }

            return nextSection;
        }

        protected virtual void OnAddingNew(T t)
        {
        }

        /// <summary>
        /// Handles Alt+F4 as a step back to the prior section and reports the key handled.
        /// </summary>
        protected virtual bool OnAltF4()
        {
            ReverseToPriorSection(false);
            return true;
        }

        // IDataGridView names the arrow and tab keys as the mobile grid does.
        bool IDataGridView.OnArrowDown()
        {
            return OnDownArrowCmdKey();
        }

        bool IDataGridView.OnArrowUp()
        {
            return OnUpArrowCmdKey();
        }

        bool IDataGridView.OnBackTab()
        {
            return OnBackTabCmdKey();
        }

        /// <summary>
        /// Called when [back tab command key] is pressed.
        /// </summary>
        protected bool OnBackTabCmdKey()
        {
            if (CurrentCell == null) return true;
            int curRowIndex = CurrentCell.RowIndex, curColIndex = CurrentCell.ColumnIndex;

            BeginInvoke(new Action(() => { ReverseToPriorCell(curColIndex, curRowIndex); }));

            return true;
        }

        protected virtual void OnCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataGridViewCell cell = this[e.ColumnIndex, e.RowIndex];
            // Editing is refused on read-only cells, and under Mono on the new-row line, which holds
            // no item (see ProcessKeyEventArgs). Accepted edits take the focus colour.
            e.Cancel = cell.ReadOnly || (e.RowIndex == NewRowIndex && _IsMono);
            if (!e.Cancel)
            {
                cell.Style.BackColor = Theme.FocusBackColor;
            }
        }

        protected virtual void OnCellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // When a frozen column is entered, the current cell jumps to the first visible
            // scrolling column and then back. This resets horizontal scroll. The flag blocks
            // re-entry, because each CurrentCell change raises CellEnter again. Under Mono the cell
            // is entered again once the key typed on the new-row line adds its item (see
            // ProcessKeyEventArgs): the key is typed there, and the jump was made on the line.
            if (!_scrollingToFirstNormalCol && !_addingOnKey && CurrentCell != null && HasScrollingColumns && HasFrozenColumns && _Metadata.Columns.Single(col => e.ColumnIndex == col.Index).IsFrozen)
            {
                // The flag is set before queueing so the CellEnter raised by the first queued move
                // is ignored.
                _scrollingToFirstNormalCol = true;

                // Lambda inherently closes over locally scoped variables.
                BeginInvoke(new Action(() =>
                {
                    DataGridViewCell curCell = CurrentCell;
                    // Skip counts cells, not visible ones, so the jump targets the first visible
                    // cell at or after the first scrolling column's index; HasScrollingColumns
                    // being true keeps that index non-null.
                    CurrentCell = Rows[e.RowIndex].Cells.Cast<DataGridViewCell>()
                                       .Skip(FirstScrollingColumnIndex.Value)
                                       .FirstOrDefault(ce => ce.Visible);
                    // The move back is queued again so it runs after the events of the first move,
                    // leaving the scroll position reset while the user stays in the frozen cell.
                    BeginInvoke(new Action(() =>
                    {
                        CurrentCell = curCell;
                        // this guards the logic to move to the fist Normally Visible column when the entering column is frozen
                        _scrollingToFirstNormalCol = false;
                    }));
                }));
            }

            //attempt at repairing content when errors occur in EditingControl content validation
            this.BeginEdit(true);
            // Reapplies the digits-only or upper-case input style to the editor that BeginEdit has
            // just opened.
            SetTextBoxWindowStyle();
            // Mono's EndEdit writes the unchanged value back into the item (.NET commits only a
            // changed cell), which purges a new loss indicator that is still empty: there the edit
            // is left uncommitted, and the grid takes the focus as EndEdit gives it.
            if (_IsMono && IsCurrentCellInEditMode)
            {
                CancelEdit();
                Focus();
            }
            else
            {
                this.EndEdit();
            }

            DataGridViewCell cell = this[e.ColumnIndex, e.RowIndex];

            // Snapshot of the value on entry; OnCellValueChanged pushes it to Undo only for a
            // change in this same cell.
            _undoValue = new UndoData
            {
                DgvCell = new DgvCell {ColumnIndex = e.ColumnIndex, RowIndex = e.RowIndex},
                Undo    = this,
                Value   = cell.Value
            };

            // Set style back to normal.
            DataGridViewCellStyle cellStyle = cell.Style;
            // A cell still showing error colours is reset to the metadata colours when entered, so
            // the entry starts a correction from normal colours.
            if (cellStyle.ForeColor == _Metadata.ErrorForeColor)
            {
                cellStyle.BackColor = ReadOnly ? Theme.ReadOnlyBackColor : _Metadata.BackColor;
                cellStyle.ForeColor = _Metadata.ForeColor;
            }

            // ElementAt relies on metadata column i being grid column i, which AddColumns gives.
            IToolTip toolTip = _Metadata.Columns.ElementAt(e.ColumnIndex).ToolTip;
            if (toolTip != null)
            {
                try
                {
                    // The tooltip text is worked out from the cell value and the row's item; any
                    // exception leaves the tooltip as it was.
                    ToolTip.Set(toolTip.Text(cell.Value, Rows[e.RowIndex].DataBoundItem));
                }
                catch
                {
                }
            }

            CurrentSection = _Metadata.Columns.ElementAt(e.ColumnIndex).Section;

            if (AllowUserToAddRows && CurrentCell != null)
            {
                BeginInvoke(new Action(() =>
                {
                    // Check for a blank last row. This is need because the newly add row is no added until you start typing.
                    // If you move up a column before typing a value you may select the blank row making losing track of your data.
                    try
                    {
                        if (CurrentCell.RowIndex < RowCount && CurrentCell.RowIndex != RowCount - 1)
                        {
                            // When Collection holds more items than there are bound rows, its last
                            // item is taken as the untyped placeholder and removed straight from
                            // Collection, which raises no ListChanged, together with its colour
                            // flag.
                            if (Collection.Count > Rows.Cast<DataGridViewRow>().Count(row => row.DataBoundItem != null))
                            {
                                int idx = Collection.Count - 1;
                                if (idx < Collection.Count)
                                {
                                    Collection.RemoveAt(idx);
                                }

                                if (idx < _MustColorRow.Count)
                                {
                                    _MustColorRow.RemoveAt(idx);
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }));
            }
        }

        protected virtual void OnCellLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Remove selection after leaving the cell.
            DataGridViewCell cell = this[e.ColumnIndex, e.RowIndex];
            try
            {
                // Queued with BeginInvoke, so the deselect runs after the current cell change has
                // been handled.
                BeginInvoke(new Action(() => { cell.Selected = false; }));
            }
            catch
            {
            }
        }

        protected virtual void OnCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Only header cells (row -1) of columns whose metadata has a tool get the border, and
            // only while the grid is editable.
            if (!ReadOnly && e.RowIndex == -1 && e.ColumnIndex > -1 && _Metadata.Columns.ElementAt(e.ColumnIndex).HasTool)
            {
                // Set border on the cell that the user can use the right-click tool menu.
                PaintToolBorder(e);
            }
        }

        protected virtual void OnCellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // If an earlier handler cancelled validation, the current cell is kept on the failing
            // cell.
            if (e.Cancel)
            {
                CurrentCell = this[e.ColumnIndex, e.RowIndex];
            }
        }

        protected virtual void OnCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Header changes (row -1) are ignored. NotifyCurrentCellDirty(true) keeps the current
            // cell marked as edited, so Commit sees it as dirty.
            if (e.RowIndex < 0)
            {
                return;
            }

            NotifyCurrentCellDirty(true);

            // Don't create a undo item if this change is the result on a undo event.
            if (!Undoing && _undoValue != null && _undoValue.DgvCell.RowIndex == e.RowIndex && _undoValue.DgvCell.ColumnIndex == e.ColumnIndex)
            {
                // The pre-change snapshot is pushed and a new one holding the changed value is
                // taken, so a chain of changes can be undone one step at a time; changes made
                // during OnUndo are skipped through Undoing.
                Undo.Push(_undoValue);
                _undoValue = new UndoData
                {
                    DgvCell = new DgvCell { ColumnIndex = e.ColumnIndex, RowIndex = e.RowIndex },
                    Undo    = this,
                    Value   = this[e.ColumnIndex, e.RowIndex].Value
                };
            }
        }

        /// <summary>
        /// Called when [Column Width Changed]
        /// This method redraws grid headers is required.
        /// </summary>
        protected virtual void OnColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
           RedrawHeaders();
        }

        /// <summary>
        /// Opens the drop-down list as soon as a combo box editor gets focus.
        /// </summary>
        protected virtual void OnComboBoxEnter(object sender, EventArgs e)
        {
            ((ComboBox)(sender)).DroppedDown = true;
        }

        /// <summary>
        /// Pops one step from the undo service and reports Ctrl+Z handled.
        /// </summary>
        protected virtual bool OnCtrlZ()
        {
            Undo.Pop();
            return true;
        }

        protected virtual void OnDataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            string message = "A error occurred while ";
            switch (e.Context)
            {
                case DataGridViewDataErrorContexts.Commit:
                    message += "commiting changes, you are probably committing an incompatible value e.g., null to int or some other value type";
                    break;
                case DataGridViewDataErrorContexts.CurrentCellChange:
                    message += "a new cell was being selected";
                    break;
                case DataGridViewDataErrorContexts.Display:
                    message += "displaying a cell based on a data source";
                    break;
                case DataGridViewDataErrorContexts.Formatting:
                    message += "formatting data";
                    break;
                case DataGridViewDataErrorContexts.InitialValueRestoration:
                    message += "restoring a cell to its previous value";
                    break;
                case DataGridViewDataErrorContexts.LeaveControl:
                    message += "unfocusing the grid";
                    break;
                case DataGridViewDataErrorContexts.Parsing:
                case DataGridViewDataErrorContexts.Parsing | DataGridViewDataErrorContexts.Commit:
                    message += "parsing new data";
                    break;
                case DataGridViewDataErrorContexts.PreferredSize:
                    message += "calculating the preferred size of a cell";
                    break;
                case DataGridViewDataErrorContexts.RowDeletion:
                    message += "deleting a row";
                    break;
                case DataGridViewDataErrorContexts.Scroll:
                    message += "scrolling and new cells were made visible";
                    break;
                case DataGridViewDataErrorContexts.ClipboardContent:
                    message += "copying data to the clipboard";
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Commits first so a value being typed is kept, then looks for the next editable row below
        /// in the same column, skipping non-editable rows: from row 1 with rows 2 and 3 read-only
        /// it lands on row 4. With no editable row below it stays put and still reports the key
        /// handled.
        /// </summary>
        protected bool OnDownArrowCmdKey()
        {
            Commit();
            if (CurrentCell != null && CurrentCell.RowIndex < RowCount)
            {
                int newRowIndex = CurrentCell.RowIndex + 1;
                while (newRowIndex < RowCount && !IsRowEditable(newRowIndex))
                {
                    newRowIndex++;
                }

                if (newRowIndex == RowCount)
                {
                    return true;
                }
                return FocusCellAfterUpDown(this[CurrentCell.ColumnIndex, newRowIndex]);
            }
            return true;
        }

        /// <summary>
        /// Falls back to the first visible writable cell of the row when the suggested cell is
        /// read-only; returns false when the row has no such cell.
        /// </summary>
        protected virtual bool FocusCellAfterUpDown(DataGridViewCell suggestedCell)
        {
            bool moved = false;
            if (!suggestedCell.ReadOnly)
            {
                CurrentCell = suggestedCell;
                CurrentCell.Selected = true;
                moved = true;
            }
            else
            {
                var cell = Rows[suggestedCell.RowIndex].Cells.Cast<DataGridViewCell>().FirstOrDefault(c => !c.ReadOnly && c.Visible);
                if (cell != null)
                {
                    CurrentCell          = cell;
                    CurrentCell.Selected = true;
                    moved                = true;
                }
            }

            return moved;
        }

        protected virtual void OnEditingControlKeyDown(object sender, KeyEventArgs e)
        {
            // Every TextBox editor is expected to belong to a MetadataTextBoxCell, whose own key
            // handling runs first; keys it leaves unhandled then go to the Ctrl+L and Ctrl+N
            // handler.
            if (EditingControl is TextBox)
            {
                ((MetadataTextBoxCell)CurrentCell).HandleKeyDown(e);
            }

            if (!e.Handled)
            {
                OnKeyDown(sender, e);
            }
        }

        /// <summary>
        /// Only MetadataTextBoxCell sees editor key presses here; other cells ignore them.
        /// </summary>
        protected virtual void OnEditingControlKeyPress(object sender, KeyPressEventArgs e)
        {
            ((CurrentCell as MetadataTextBoxCell))?.HandleKeyPress(e);
        }

        /// <summary>
        /// Called when [editing control showing].
        /// </summary>
        protected virtual void OnEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            e.Control.TextChanged -= OnEditingControlTextChanged;
            e.Control.TextChanged += OnEditingControlTextChanged;

            e.Control.KeyPress    -= OnEditingControlKeyPress;
            e.Control.KeyPress    += OnEditingControlKeyPress;

            e.Control.KeyDown     -= OnEditingControlKeyDown;
            e.Control.KeyDown     += OnEditingControlKeyDown;

            // The column's metadata MaxLen is copied onto the text or combo editor only when it
            // differs from the editor's current limit.
            int? maxLen = _Metadata.Columns.ElementAt(CurrentCell.ColumnIndex).MaxLen;
            switch (e.Control)
            {
                case TextBox box:
                    if (maxLen.HasValue && box.MaxLength != maxLen.Value)
                    {
                        box.MaxLength = maxLen.Value;
                    }
                    SetTextBoxWindowStyle();
                    break;
                case DataGridViewComboBoxEditingControl comboBox:
                    comboBox.Enter -= OnComboBoxEnter;
                    comboBox.Enter += OnComboBoxEnter;

                    if (maxLen.HasValue && comboBox.MaxLength != maxLen.Value)
                    {
                        comboBox.MaxLength = maxLen.Value;
                    }

                    break;
            }
        }

        /// <summary>
        /// Called when [editing control text changed].
        /// </summary>
        protected virtual void OnEditingControlTextChanged(object sender, EventArgs e)
        {
            if (!Undoing)
            {
                Undo.Push(_undoValue);
                _undoValue = new UndoData
                {
                    DgvCell = new DgvCell {ColumnIndex = CurrentCell.ColumnIndex, RowIndex = CurrentCell.RowIndex},
                    Undo    = this,
                    Value   = CurrentCell.Value
                };
            }
        }

        /// <summary>
        /// Enter goes to a text cell as a key-up, which reports whether the cell used it, or clicks
        /// a code button cell. For any other cell Enter is left to the base grid.
        /// </summary>
        public virtual bool OnEnterKey()
        {
            bool handled = false;
            if (CurrentCell != null)
            {
                if (CurrentCell is MetadataTextBoxCell textBoxCell)
                {
                    KeyEventArgs e = new KeyEventArgs(Keys.Return);
                    textBoxCell.HandleKeyUp(e);
                    handled = e.Handled;
                }
                else if (CurrentCell is CodeButtonCell buttonCell)
                {
                    buttonCell.Click();
                    handled = true;
                }
            }

            return handled;
        }

        /// <summary>
        /// Commits the edit first, then lets the nearest IHandleEscapeKey ancestor react; the key
        /// is reported handled even when there is no such ancestor.
        /// </summary>
        protected virtual bool OnEscapeKey()
        {
            Commit();
            System.Windows.Forms.Control parent = Parent;
            while (parent != null && !(parent is IHandleEscapeKey))
            {
                parent = parent.Parent;
            }

            ((IHandleEscapeKey)parent)?.HandleEscapeKey();
            return true;
        }

        /// <summary>
        /// Copy F3
        /// </summary>
        protected virtual bool OnF3()
        {
            // Use F3 to copy the value of the cell in the row above.
            if (CurrentCell != null && CurrentCell.RowIndex != 0 && Rows[CurrentCell.RowIndex - 1].DataBoundItem != null && !CurrentCell.ReadOnly)
            {
                DataGridViewCell cell = CurrentCell;
                int colIndex = CurrentCell.ColumnIndex, rowIndex = CurrentCell.RowIndex;
                // The cell is marked dirty now and the copy is queued, so the value is set after
                // the key handling; the cell and its indexes are captured first because the
                // current cell may move in between.
                NotifyCurrentCellDirty(true);
                BeginInvoke(new Action(() =>
                {
                    cell.Value = this[colIndex, rowIndex - 1].Value;
                    ColorRow(rowIndex);
                }));
            }

            return true;
        }

        protected virtual bool OnF4()
        {
            // Ends any edit and focuses the grid before moving to the next section; always reports
            // the key handled.
            EndEdit();
            Focus();
            AdvanceToNextSection(false, null);
            return true;
        }

        /// <summary>
        /// F5 and F6 hooks that return false, so the key goes on to the base grid and then to the
        /// enclosing view.
        /// </summary>
        protected virtual bool OnF5()
        {
            return false;
        }

        protected virtual bool OnF6()
        {
            return false;
        }

        /// <summary>
        /// Called when [got focus].
        /// </summary>
        protected virtual void OnGotFocus(object sender, EventArgs e)
        {
            // Registers this grid as the global current grid; OnLostFocus clears it. If no cell is
            // current, the first visible writable cell of row 0 is chosen once the focus event is
            // done.
            Global.DataGridView = this;

            BeginInvoke(new Action(() =>
            {
                try
                {
                    if (CurrentCell == null && RowCount > 0)
                    {
                        CurrentCell = Rows[0].Cells.Cast<DataGridViewCell>()
                                             .FirstOrDefault(cel => cel.Visible && !cel.ReadOnly);
                    }
                }
                catch
                {
                }
            }));

            this.SetContainersCurrentSection();
        }

        protected virtual void OnItemAdded(int index, T item)
        {
            if (!ReadOnly)
            {
                // Rechecks the MaxRows limit so the new-row line disappears once the limit is
                // reached.
                SetAllowUserToAddRows();

                // Under Mono the item that a key or a menu pick on the new-row line adds (see
                // AddNewRowItem) keeps the current cell where the value is set.
                bool addedOnKey = _addingOnKey;
                BeginInvoke(new Action(() =>
                {
                    // move your focus back into the data grid

                    // when the item is added the blank row (when allowusertoaddrows is true) is overwritten by the entity row
                    // set the current cell will set the current cell to the first blank cell in the row
                    // set the current cell will also create another entity row
                    if (index < RowCount && !addedOnKey)
                    {
                        // Prefers the first visible writable cell that is still empty, then any
                        // visible writable cell of the new row.
                        DataGridViewCell cell = Rows[index].Cells.Cast<DataGridViewCell>()
                                                           .FirstOrDefault(c => c.Visible && !c.ReadOnly && c.Value == null) ?? Rows[index].Cells.Cast<DataGridViewCell>()
                                                                                                                                           .FirstOrDefault(c => c.Visible && !c.ReadOnly);
                        // first cell might not be adjacent have to find it and put it into the cell varible where all are the same row
                        BeginInvoke(new Action(() => { CurrentCell = cell; }));
                    }
                }));
            }

            ItemAdded?.Invoke(this, new BindExternalControlsArgs<T> {Item = item, RowIndex = index});
        }

        /// <summary>
        /// Called when an item in the collection has changed.
        /// </summary>
        /// <param name="index">Index of the changed item.</param>
        /// <param name="item">The item.</param>
        protected virtual void OnItemChanged(int index, T item)
        {
        }

        protected virtual void OnItemDeleted(int index)
        {
            // Passes the deletion flag so the new-row line may remain when RowCount equals
            // MaxRows.
            SetAllowUserToAddRows(true);
            ItemDeleted?.Invoke(this, new RowEventArgs {RowIndex = index});

           // Queued until after the event: every row whose item is an IdSelfTracking marked
           // deleted is removed from the grid. Bound items must implement IdSelfTracking for the
           // cast, and errors are swallowed.
           BeginInvoke(new Action(() =>
           {
               try
               {
                   Rows.Cast<DataGridViewRow>()
                       .Where(row => row.DataBoundItem != null && ((IdSelfTracking) row.DataBoundItem).IsDeleted)
                       .ToList()
                       .ForEach(row =>
                   {
                       Rows.Remove(row);
                   });
               }
               catch
               {
               }
           }));
        }

        protected virtual void OnItemMoved(int oldIndex, int newIndex, T item)
        {
        }

        /// <summary>
        /// Run this to catch a insert or delete on ctrl + the command key
        /// </summary>
        public virtual void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Only Ctrl combinations on a bound row whose item is not read-only are handled; items
            // must implement ISelfTracking.
            if (e.Control && CurrentRow != null && CurrentRow.DataBoundItem != null && !((ISelfTracking)CurrentRow.DataBoundItem).IsReadOnly)
            {
                int rowIndex = CurrentCell.RowIndex, colIndex = CurrentCell.ColumnIndex;
                switch (e.KeyCode)
                {
                    case Keys.L:
                        //
                        // Delete row
                        //
                        e.Handled = true;
                        if (AllowUserToDeleteRows)
                        {
                            if (Collection.Any() && CurrentRow.Index <= Rows.Count - 1 && CanDeleteRow(CurrentRow.Index))
                            {
                                var item = DisplayProvider[typeof(T)].Name((ISelfTracking)CurrentRow.DataBoundItem);
                                // The question defaults to No, and the deletion runs only after a
                                // Yes, queued with BeginInvoke.
                                if (MessageBox.Show($"Are you certain you want to delete {item} on row {CurrentRow.Index + 1}?", $"Delete {item} on row {CurrentRow.Index + 1}?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                                {
                                    BeginInvoke(new Action(() =>
                                    {
                                        DeleteCurrentRow();
                                    }));
                                }
                                Invalidate();
                            }
                        }

                        break;
                    case Keys.N:
                        //
                        // Add row
                        //
                        e.Handled = true;
                        if (AllowUserToAddRows)
                        {
                            // Clearing the current cell ends any edit before the rows shift; the
                            // queued insert then selects the same column and row index, which now
                            // holds the new blank item.
                            CurrentCell = null;
                            BeginInvoke(new Action(() =>
                                                   {
                                                       Insert(AdjustedInsertIndex(rowIndex), new T());
                                                       CurrentCell = this[colIndex, rowIndex];
                                                       Invalidate();
                                                   }));
                        }

                        break;
                }
            }
        }

        // Mono's grid does not hand a key-down, key-press or key-up on to the current cell, as
        // .NET's does: a code button cell takes its Ctrl+., its letters (the tree stance), and its
        // hot keys and Space from here.
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (_IsMono && !e.Handled && CurrentCell is CodeButtonCell buttonCell)
            {
                buttonCell.HandleKeyDown(e);
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (_IsMono && !e.Handled && CurrentCell is CodeButtonCell buttonCell)
            {
                buttonCell.HandleKeyPress(e);
            }
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (_IsMono && !e.Handled && CurrentCell is CodeButtonCell buttonCell)
            {
                buttonCell.HandleKeyUp(e);
            }
        }

        /// <summary>
        /// Removes the current row's item through Remove, so _DeletingItem is set during the
        /// resulting list events.
        /// </summary>
        protected virtual void DeleteCurrentRow()
        {
            Remove((T)CurrentRow.DataBoundItem);
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            switch (e.ListChangedType)
            {
                case ListChangedType.Reset:
                    OnReset();
                    break;
                case ListChangedType.ItemAdded:
                    // Each index check keeps a notification whose index no longer fits Collection
                    // from reaching the hooks.
                    if (e.NewIndex < Collection.Count)
                    {
                        OnItemAdded(e.NewIndex, Collection[e.NewIndex]);
                    }

                    break;
                case ListChangedType.ItemDeleted:
                    // Uses <= because NewIndex is where the removed item was, which equals the new
                    // count when the last item went: removing the third of three items gives
                    // NewIndex 2 with Count 2.
                    if (e.NewIndex <= Collection.Count)
                    {
                        OnItemDeleted(e.NewIndex);
                    }

                    break;
                case ListChangedType.ItemMoved:
                    if (e.NewIndex < Collection.Count && e.OldIndex < Collection.Count)
                    {
                        OnItemMoved(e.OldIndex, e.NewIndex, Collection[e.NewIndex]);
                    }

                    break;
                case ListChangedType.ItemChanged:
                    if (e.NewIndex < Collection.Count)
                    {
                        // An item changed by the program (not typed) shows its new value in the open editor, as on
                        // .NET; Mono's editor keeps the old text and writes it back when the cell is left.
                        if (_IsMono && IsCurrentCellInEditMode && CurrentCell.RowIndex == e.NewIndex && !((IDataGridViewEditingControl) EditingControl).EditingControlValueChanged)
                        {
                            RefreshEdit();
                        }

                        OnItemChanged(e.NewIndex, Collection[e.NewIndex]);
                    }

                    break;
                case ListChangedType.PropertyDescriptorAdded:
                    OnPropertyDescriptorAdded(e.PropertyDescriptor);
                    break;
                case ListChangedType.PropertyDescriptorDeleted:
                    OnPropertyDescriptorDeleted(e.PropertyDescriptor);
                    break;
                case ListChangedType.PropertyDescriptorChanged:
                    OnPropertyDescriptorChanged(e.PropertyDescriptor);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Call OnLoad() in sub OnLoad method to load column headers from data dictionary and style other properties.
        /// </summary>
        public virtual void OnLoad()
        {
            //
            // Column
            //
            AutoGenerateColumns          = false;

            //
            // Row and Header
            //
            ColumnHeadersHeightSizeMode  = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
            AutoSizeColumnsMode          = DataGridViewAutoSizeColumnsMode.None;

            ScrollBars                   = ScrollBars.Both;

            RowHeadersVisible            = false;
            ColumnHeadersHeight          = _Metadata.HeaderHeight;

            // Columns are built before the handlers are attached, so adding them raises nothing
            // into this class's handlers. The handlers are added with +=, so calling OnLoad twice
            // attaches them twice.
            AddColumns();

            CellBeginEdit                += OnCellBeginEdit;
            CellEnter                    += OnCellEnter;
            CellLeave                    += OnCellLeave;
            CellPainting                 += OnCellPainting;
            CellValidating               += OnCellValidating;
            CellValueChanged             += OnCellValueChanged;
            ColumnWidthChanged           += OnColumnWidthChanged;
            RowPrePaint                  += OnRowPrePaint;
            EditingControlShowing        += OnEditingControlShowing;
            GotFocus                     += OnGotFocus;
            KeyDown                      += OnKeyDown;
            LostFocus                    += OnLostFocus;
            RowEnter                     += OnRowEnter;
            RowLeave                     += OnRowLeave;
            RowsAdded                    += OnRowsAdded;
            RowsRemoved                  += OnRowsRemoved;
            Scroll                       += OnScroll;

            if (ReadOnly)
            {
                ColumnHeadersDefaultCellStyle.BackColor = Theme.ReadOnlyBackColor;
                EnableHeadersVisualStyles = false;
            }

            // The section limits come from the enabled columns at load time; nothing later in this
            // class updates them.
            if (SectionNumbers.Any())
            {
                SectionMin = SectionNumbers.First();
                SectionMax = SectionNumbers.Last();
            }
        }

        protected virtual void OnLostFocus(object sender, EventArgs e)
        {
            Global.DataGridView = null;
        }

        protected virtual void OnPropertyDescriptorAdded(PropertyDescriptor descriptor)
        {
        }

        protected virtual void OnPropertyDescriptorChanged(PropertyDescriptor descriptor)
        {
        }

        protected virtual void OnPropertyDescriptorDeleted(PropertyDescriptor descriptor)
        {
        }

        protected virtual void OnReset()
        {
        }

        protected virtual void OnRowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Work runs only when the row actually changes. External controls are rebound to the
            // new row's item, and the row is flagged for the focus colour. Mono moves the current
            // cell before it raises this (and raises it on every cell move): there the row last
            // entered tells a row change.
            if (_IsMono ? e.RowIndex < RowCount && _enteredRow != Rows[e.RowIndex] : CurrentCell == null || CurrentCell.RowIndex != e.RowIndex)
            {
                try
                {
                    if (_IsMono)
                    {
                        _enteredRow = Rows[e.RowIndex];
                    }

                    if (BindExternalControls != null && e.RowIndex < RowCount && Rows[e.RowIndex].DataBoundItem != null)
                    {
                        BindExternalControls(this, new BindExternalControlsArgs<T> {Item = (T)Rows[e.RowIndex].DataBoundItem, RowIndex = e.RowIndex});
                    }
                    this.SetContainersCurrentSection();
                                        
                    // Mono enters rows while binding, before their flags are added.
                    if (e.RowIndex < _MustColorRow.Count)
                    {
                        _MustColorRow[e.RowIndex] = true;
                        InvalidateRow(e.RowIndex); // Color focused row.
                    }

                }
                catch (IndexOutOfRangeException)
                {
                    // An out-of-range index during this work triggers RemoveBadRows, which rebinds
                    // Collection later.
                    RemoveBadRows();
                }
            }
        }

        protected virtual void OnRowLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Asks the undo service to drop entries for the row index being left, then commits any
            // open edit.
            Undo.Remove(new UndoData { DgvCell = new DgvCell { RowIndex = e.RowIndex }, Undo = this });
            EndCurrentCellEdit();

            // Mono leaves rows while binding, before their flags are added: only flagged rows are marked.
            if (e.RowIndex < _MustColorRow.Count)
            {
                _MustColorRow[e.RowIndex] = true;
                // color focused row
                InvalidateRow(e.RowIndex);
            }
        }

        private void OnRowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // Grows the flag list to cover the row, defaulting new rows to recolour; flagged rows
            // are coloured once and the flag cleared, and later paints reuse the cell styles until
            // something sets the flag again.
            while (_MustColorRow.Count < e.RowIndex + 1)
            {
                _MustColorRow.Add(true);
            }

            if (_MustColorRow[e.RowIndex])
            {
                ColorRow(e.RowIndex);
                _MustColorRow[e.RowIndex] = false;
            }
        }

        protected virtual void OnRowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            int row = e.RowIndex;
            // Inserts one flag per added row at that row's index, keeping flags aligned with rows,
            // and copies an ISelfTracking item's read-only state onto its row.
            for (int count = row + e.RowCount, i = row; i < count; i++, row++)
            {
                if (row < RowCount)
                {
                    DataGridViewRow r = Rows[row];
                    _MustColorRow.Insert(row, true);
                    if (_Metadata.MinimumRowHeight.HasValue)
                    {
                        r.MinimumHeight = _Metadata.MinimumRowHeight.Value;
                    }

                    if (r.DataBoundItem is ISelfTracking item)
                    {
                        r.ReadOnly = item.IsReadOnly;
                    }
                }
            }

            // Every row from the first added one is flagged because alternating colours shift
            // below an insertion: adding one row at index 2 of 5 flags rows 2 to 5.
            for (int i = e.RowIndex; i < _MustColorRow.Count; i++)
            {
                _MustColorRow[i] = true;
            }

            Invalidate();
        }

        protected virtual void OnRowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // For each removed index the flag at that position is removed and the undo service is
            // asked to drop entries for that row index; later rows are then flagged because their
            // alternating colours shift up.
            UndoData undoData = new UndoData { DgvCell = new DgvCell(), Undo = this };
            for (int i = e.RowIndex; i < e.RowIndex + e.RowCount; i++)
            {
                if (_MustColorRow.Count > i)
                {
                    _MustColorRow.RemoveAt(i);
                }

                undoData.DgvCell.RowIndex = i;
                Undo.Remove(undoData);
            }

            for (int i = e.RowIndex; i < _MustColorRow.Count; i++)
            {
                _MustColorRow[i] = true;
            }
        }

        protected virtual void OnScroll(object sender, ScrollEventArgs e)
        {
            // Scrolling repaints the upper half of the header band when header-height resizing is
            // on.
            RedrawHeaders();
        }

        bool IDataGridView.OnTab()
        {
            return OnTabCmdKey();
        }

        /// <summary>
        /// Called when [tab command key] is pressed.
        /// </summary>
        protected virtual bool OnTabCmdKey()
        {
            // Queued like back-tab, and the key is always reported handled.
            BeginInvoke(new Action(() => { AdvanceToNextCell(); }));
            return true;
        }

        public void OnUndo(ControlData data)
        {
            // Undoing suppresses new undo snapshots while the restored value is written and its
            // cell made current.
            Undoing = true;
            DataGridViewCell cell = this[data.DgvCell.ColumnIndex, data.DgvCell.RowIndex];
            cell.Value  = data.Value;
            CurrentCell = cell;

            Undoing = false;
        }

        /// <summary>
        /// Called when [Up Arrow Command Key] is pressed.
        /// </summary>
        protected bool OnUpArrowCmdKey()
        {
            // Allow the table based grids to navigate the cells above the current cell.
            if (CurrentCell == null || CurrentCell.RowIndex == 0)
            {
                return false;
            }

            int newRowIndex = CurrentCell.RowIndex, orgIndex = newRowIndex;
            if (newRowIndex > 0)
            {
                newRowIndex--;
                // In an editable grid the walk goes up past non-editable rows but stops at row 0;
                // from row 3 with rows 1 and 2 read-only, row 0 is tried.
                if (!ReadOnly)
                {
                    while (newRowIndex > 0 && !IsRowEditable(newRowIndex))
                    {
                        newRowIndex--;
                    }
                }
            }

            // If the row reached is not editable the key is consumed without a move; in a
            // read-only grid IsRowEditable is false for every row, so Up never moves.
            if (newRowIndex == orgIndex || !IsRowEditable(newRowIndex))
            {
                return true;
            }
            return FocusCellAfterUpDown(this[CurrentCell.ColumnIndex, newRowIndex]);
        }

        protected override void OnUserAddedRow(DataGridViewRowEventArgs e)
        {
            // Mono raises this as soon as the new-row line is entered, and its base then adds an
            // item for the line. There the item waits, as on .NET, until a value is entered on the
            // line (see ProcessKeyEventArgs).
            if (!_IsMono)
            {
                base.OnUserAddedRow(e);
            }
            else
            {
                // Entering the line may have moved Mono's binding position, which stops at the last
                // item and so took the current cell back there: the cell is put on the line again.
                if (CurrentCell != null && CurrentCell.RowIndex != e.Row.Index)
                {
                    CurrentCell = this[CurrentCell.ColumnIndex, e.Row.Index];
                }

                // The line takes no edit (see OnCellBeginEdit), so the grid itself takes the focus
                // that the edit would take, and with it the keys typed on the line.
                Focus();
            }
        }

        protected void PaintToolBorder(DataGridViewCellPaintingEventArgs e)
        {
            if (!ReadOnly)
            {
                // Fills the header cell, paints its normal parts, then draws a 3-pixel bottom
                // border in the tool colour; the left, top and right widths are 0. Handled stops
                // the default header painting.
                SolidBrush backBrush = new SolidBrush(ReadOnly ? Theme.ReadOnlyBackColor : ColumnHeadersDefaultCellStyle.BackColor);
                e.Graphics.FillRectangle(backBrush, e.CellBounds);
                backBrush.Dispose();

                e.Paint(e.CellBounds, DataGridViewPaintParts.All);

                ControlPaint.DrawBorder(e.Graphics, e.CellBounds,
                                        Theme.ForeColor, 0, ButtonBorderStyle.Solid,
                                                GridColor, 0, ButtonBorderStyle.Solid,
                                        Theme.ForeColor, 0, ButtonBorderStyle.Solid,
                                        Theme.ToolOwnerBackColor, 3, ButtonBorderStyle.Solid);
                e.Handled = true;
            }
        }

        protected override bool ProcessCmdKey(ref Message message, Keys key)
        {
            bool handled = false;

            //
            // Process Ctrl + Command Keys
            //
            Keys modifier = key & Keys.Modifiers;
            // Shift+Tab splits into modifier Shift and key Tab, which selects back-tab below.
            Keys keyMinusModifier = key & ~modifier;

            //
            // Process command key logic if modifier if null or the shift + Tab for previous cell
            //
            if (modifier == Keys.None || modifier == Keys.Shift)
            {
                // The grid's own keys are taken only with no modifier or Shift alone; if
                // unhandled, Ctrl+Z and Alt+F4 are tried, then the base grid, then the enclosing
                // IView. A stage returning true stops the chain.
                switch (keyMinusModifier)
                {
                    case Keys.Left:

                        if (!ReadOnly && EditingControl is TextBox textBox)
                        {
                            // Move left if cursor is at the beginning
                            handled = textBox.SelectionStart == 0 && textBox.SelectionLength == 0;

                            if (handled)
                            {
                                ReverseToPriorCell(CurrentCell.ColumnIndex, CurrentCell.RowIndex);
                            }
                        }

                        break;
                    case Keys.Right:

                        if (!ReadOnly && EditingControl is TextBox control)
                        {
                            // Move right if cursor is at the end
                            handled = control.SelectionStart + control.SelectionLength == control.TextLength;

                            if (handled)
                            {
                                AdvanceToNextCell(CurrentCell.ColumnIndex, CurrentCell.RowIndex);
                            }
                        }

                        break;
                    case Keys.Return:
                        handled = OnEnterKey();
                        break;
                    case Keys.Escape:
                        handled = OnEscapeKey();
                        break;
                    case Keys.F3:
                        handled = OnF3();
                        break;
                    case Keys.F4:
                        handled = OnF4();
                        break;
                    case Keys.F5:
                        handled = OnF5();
                        break;
                    case Keys.F6:
                        handled = OnF6();
                        break;
                    case Keys.Tab:
                        handled = modifier == Keys.Shift ? OnBackTabCmdKey() : OnTabCmdKey();
                        break;
                    case Keys.Up:
                        handled = OnUpArrowCmdKey();
                        break;
                    case Keys.Down:
                        handled = OnDownArrowCmdKey();
                        break;
                    default:
                        break;
                }
            }

            //
            // Process additional Ctrl + Command Key combinations
            //
            if (!handled)
            {
                if (key.IsEqualTo(Keyboard.CtrlZ))
                {
                    handled = OnCtrlZ();
                }
                else if (key.IsEqualTo(Keyboard.AltF4))
                {
                    handled = OnAltF4();
                }
            }


            //
            // If the above code doesn't handler the command key provide the default implementation.
            //
            if (!handled)
            {
                handled = base.ProcessCmdKey(ref message, key);

                if (!handled)
                {
                    //
                    // After the default processing is complete attempt to map the Command Key to a prescribed action.
                    //
                    handled = BubbleUp(key);
                }
            }

            return handled;
        }

        protected override bool ProcessKeyEventArgs(ref Message m)
        {
            // Under Mono a key (WM_KEYDOWN) that starts an edit on the new-row line, or that a code
            // button cell takes (a hot key, a stance letter, Ctrl+. for its default), first adds the
            // line's item, where the key is then typed.
            if (_IsMono && m.Msg == 0x100 && CurrentCell != null && CurrentCell.RowIndex == NewRowIndex && !CurrentCell.ReadOnly)
            {
                // The virtual-key code from WParam is combined with the modifiers held now to form
                // the key the cell would see.
                var key = new KeyEventArgs((Keys)m.WParam.ToInt32() | ModifierKeys);
                if (CurrentCell.KeyEntersEditMode(key) || CurrentCell is CodeButtonCell buttonCell &&
                    (buttonCell.TakesKey((Keys)m.WParam.ToInt32()) || CodeButtonCell.IsDefaultValueKey(key)))
                {
                    AddNewRowItem();
                }
            }

            return base.ProcessKeyEventArgs(ref m);
        }

        /// <summary>
        /// Under Mono, where a value is about to be set on the new-row line, the line's item is
        /// added first, whose row takes the line's place, and the current cell moves onto that row:
        /// .NET too adds the item once a value is entered on the line.
        /// </summary>
        public DataGridViewCell AddNewRowItem()
        {
            if (_bindingList != null)
            {
                int columnIndex = CurrentCell.ColumnIndex, rowIndex = CurrentCell.RowIndex;
                _addingOnKey = true;
                Add(new T());
                // The same column and row index is selected again, now on the added item's row;
                // _addingOnKey stays set during these moves so OnItemAdded and OnCellEnter hold
                // back their own cell moves.
                CurrentCell = this[columnIndex, rowIndex];
                _addingOnKey = false;
            }

            return CurrentCell;
        }

        protected void RaiseBindExternalControls(int rowIndex)
        {
            // Queued, so the row must still exist when it runs; the cast expects the row to hold a
            // bound item.
            BeginInvoke(new Action(() =>
            {
                if (rowIndex < RowCount && BindExternalControls != null)
                {
                    BindExternalControls(this, new BindExternalControlsArgs<T> {Item = (T)Rows[rowIndex].DataBoundItem, RowIndex = rowIndex});
                }
            }));
        }

        protected virtual void RedrawHeaders()
        {
            // Invalidates only the top half of the header height across the display area.
            if (_Metadata.EnableHeaderHeightResizing)
            {
                Rectangle rectangle = DisplayRectangle;
                rectangle.Height = ColumnHeadersHeight / 2;
                Invalidate(rectangle);
            }
        }

        public void Remove(T item)
        {
            // _DeletingItem is true only during the synchronous ListChanged handling of this
            // removal; the index overload below does the same.
            _DeletingItem = true;
            _bindingList.Remove(item);
            _DeletingItem = false;
        }

        public void Remove(int index)
        {
            _DeletingItem = true;
            _bindingList.RemoveAt(index);
            _DeletingItem = false;
        }

        private void RemoveBadRows()
        {
            // Queued recovery: rebinds the same collection, which rebuilds the rows, then selects
            // the first cell of the last bound row; errors are swallowed.
            BeginInvoke(new Action(() =>
            {
                try
                {
                    BindSource(Collection);
                    DataGridViewRow lastRow = Rows.Cast<DataGridViewRow>().LastOrDefault(row => row.DataBoundItem != null);
                    if (lastRow != null)
                    {
                        CurrentCell = lastRow.Cells[0];
                    }
                }
                catch
                {
                }
            }));
        }

        protected bool ReverseToPriorCell(int colIndex, int rowIndex)
        {
            //
            // Move to the nearest displayed col / row; reverse current normal or current row index.
            //

            DataGridViewCell reverseFromCell = this[colIndex, rowIndex];
            // Steps one column left, wrapping to the last column of the previous row, and recurses
            // past hidden or unusable cells. With NumColumns 4, column 0 row 2 tries column 3 row
            // 1; column 0 row 0 gives row -1, so nothing moves and false is returned.
            bool reversed = !IsFirstEnabledCell(reverseFromCell);
            if (reversed)
            {
                //
                // Find the new row/column location when moving up.
                //
                int lastColIndex = _Metadata.NumColumns - 1, newColIndex = colIndex == 0 ? lastColIndex : colIndex - 1,
                    newRowIndex = newColIndex == lastColIndex ? rowIndex - 1 : rowIndex;

                reversed = newRowIndex >= 0;
                if (reversed)
                {
                    DataGridViewCell prior = this[newColIndex, newRowIndex];
                    if (prior.Visible)
                    {
                        if (ReadOnly || (!prior.ReadOnly && !prior.OwningRow.ReadOnly && !prior.OwningColumn.ReadOnly))
                        {
                            CurrentCell = prior;
                            if (CurrentCell == null) return reversed;
                            CurrentCell.Selected = true;
                            // A frozen column needs no scrolling; otherwise the column is made the
                            // first displayed scrolling column.
                            if (CurrentCell.OwningColumn.Frozen) return reversed;
                            FirstDisplayedScrollingColumnIndex = CurrentCell.ColumnIndex;
                        }
                        else
                        {
                            ReverseToPriorCell(newColIndex, newRowIndex);
                        }
                    }
                    else
                    {
                        ReverseToPriorCell(newColIndex, newRowIndex);
                    }
                }
            }

            return reversed;
        }

        public virtual bool ReverseToPriorSection(bool fromParent, int fromSection)
        {
            // The base version uses neither argument and asks the parent container to step back.
            return this.ParentSectionContainer().ReverseToPriorSection(false);
        }

        public bool ReverseToPriorSection(bool fromParent)
        {
            // Without a current section nothing is reversed and false is returned, as a section
            // container without one does, so a form asking the grid steps back itself.
            return CurrentSection.HasValue && ReverseToPriorSection(fromParent, CurrentSection.Value);
        }

        protected virtual Color RowBackColor(int rowIndex)
        {
            Color backColor = Theme.BackColor;

            if (rowIndex < RowCount)
            {
                try
                {
                    // Rows alternate by counting writable rows up to and including this one: an
                    // odd count gives the metadata colour, an even count the alternate colour.
                    // With every row writable, row 0 counts 1, (1 + 1) % 2 = 0, so the metadata
                    // colour; row 1 gets the alternate. The current row takes the focus colour,
                    // and an unbound row or any error keeps the theme back colour.
                    backColor = Enabled ? (ReadOnly ? Theme.ReadOnlyBackColor :
                                                      Rows[rowIndex].DataBoundItem != null ? (CurrentRow != null && CurrentRow.Index == rowIndex ? Theme.FocusBackColor :
                                                                                           ((Rows.Cast<DataGridViewRow>().Count(row => !row.ReadOnly && row.Index <= rowIndex) + 1) % 2) == 0 ? _Metadata.BackColor
                                                                                                                                                                                              : Theme.AlternateRowBackColor)
                                                                                                                         : Theme.BackColor)
                                        : Theme.DisabledBackColor;
                }
                catch
                {
                }
            }

            return backColor;
        }

        protected virtual Color RowForeColor(int rowIndex)
        {
            // The current row takes the focus fore colour, and so does every row while there is no
            // current row.
            return !Enabled ? Theme.DisabledForeColor : ReadOnly ? Theme.ForeColor : CurrentRow == null || CurrentRow.Index == rowIndex ? Theme.FocusForeColor : Theme.ForeColor;
        }

        protected void SetAllowUserToAddRows(bool onItemDeleted = false)
        {
            // Only metadata that allows new rows offers the placeholder.
            // After a deletion the placeholder may stay when RowCount equals MaxRows. Otherwise
            // RowCount must be below MaxRows. For example, MaxRows 5 with RowCount 5 allows adding
            // only on the deletion path.
            bool allowUserToAddRows = _Metadata.AllowNewRows && (onItemDeleted ? _Metadata.MaxRows >= RowCount : _Metadata.MaxRows > RowCount);
            if (AllowUserToAddRows != allowUserToAddRows)
            {
                AllowUserToAddRows = allowUserToAddRows;
            }
        }

        /// <summary>
        /// Method to set the readonly status of colums in the grid
        /// </summary>
        /// <param name="readOnly">If set to <c>true</c> [read only].</param>
        /// <param name="readOnlyColumns">The read only columns.</param>
        public void SetColumnReadonly(bool readOnly, IEnumerable<DataGridViewColumn> readOnlyColumns)
        {
            // A null list does nothing. Only cells whose column is read-only after the change get
            // new colours here; other cells keep theirs.
            if (readOnlyColumns != null)
            {
                readOnlyColumns.ForEach(col =>
                                        {
                                            col.ReadOnly = readOnly;
                                        });
                Rows.Cast<DataGridViewRow>().SelectMany(row => row.Cells.Cast<DataGridViewCell>()).ForEach(cell =>
                                                                                                                                     {
                                                                                                                                         if (cell.OwningColumn.ReadOnly)
                                                                                                                                         {
                                                                                                                                             cell.Style.BackColor = Theme.DisabledBackColor;
                                                                                                                                             cell.Style.ForeColor = Theme.DisabledForeColor;
                                                                                                                                         }
                                                                                                                                     });
            }
        }

        public virtual void SetEnabled(bool enabled)
        {
            Enabled = enabled;
        }

        public virtual void SetMetadata(GridMetadata metadata)
        {
            _Metadata = metadata;
            // Assigning ReadOnly runs its setter against the new metadata; the add and delete
            // flags are then set straight from the metadata.
            ReadOnly = _Metadata.ReadOnly;
            AllowUserToAddRows = metadata.AllowNewRows;
            AllowUserToDeleteRows = metadata.AllowDeleteRows;

            MultiSelect = metadata.MultiSelect;
            Name = metadata.Name;
            Visible = metadata.IsVisible.IsNullableTrue();
        }

        private void SetTextBoxWindowStyle()
        {
            if (EditingControl is TextBox box)
            {
                ColumnMetadata columnMetadata = ((MetadataTextBoxColumn)CurrentCell.OwningColumn).Metadata;
                // A Number char type or a positive-integral numeric type calls NumbersOnly on the
                // editor; otherwise a lookup source or the Upper flag in the char type calls
                // ForceUpper. A TextBox editor is expected to belong to a MetadataTextBoxColumn.
                if ((columnMetadata.CharType.HasValue && columnMetadata.CharType == CharType.Number) ||
                    (columnMetadata.NumericType.HasValue && columnMetadata.NumericType.Value == Numeric.PosIntegral))
                {
                    box.NumbersOnly();
                }
                else if (!string.IsNullOrEmpty(columnMetadata.LookupSource) || (columnMetadata.CharType.HasValue && ((columnMetadata.CharType.Value & CharType.Upper) != 0)))
                {
                    box.ForceUpper();
                }
            }
        }

        protected void ToggleCellEnabledState(DataGridViewCell cell, bool enabled, Color foreColor, Color backColor)
        {
            // Does nothing on header rows or in a read-only grid, and acts only when the cell's
            // read-only state actually changes. Enabling gives the focus colour on the current row
            // and the passed back colour elsewhere; disabling uses the disabled colours. Errors
            // are swallowed.
            if (cell.RowIndex >= 0 && !ReadOnly)
            {
                try
                {
                    if (enabled)
                    {
                        if (cell.ReadOnly)
                        {
                            // Any pending edit is committed before the cell becomes writable
                            // again, so the value being typed is not lost.
                            // Mono's EndEdit has no guard against re-entry: its commit comes back
                            // here (CellValueChanged) without end, so a nested call leaves the
                            // commit to the outer one.
                            if (!_togglingEndEdit)
                            {
                                _togglingEndEdit = true;
                                try
                                {
                                    EndEdit(DataGridViewDataErrorContexts.Commit);
                                }
                                finally
                                {
                                    _togglingEndEdit = false;
                                }
                            }
                            cell.ReadOnly = false;
                            cell.Style.BackColor = ReadOnly ? Theme.ReadOnlyBackColor : CurrentRow != null && cell.RowIndex == CurrentRow.Index ? Theme.FocusBackColor : backColor;
                            cell.Style.ForeColor = foreColor;
                            InvalidateCell(cell);
                        }
                    }
                    else if (!cell.ReadOnly)
                    {
                        cell.ReadOnly = true;
                        cell.Style.BackColor = ReadOnly ? Theme.ReadOnlyBackColor : Theme.DisabledBackColor;
                        cell.Style.ForeColor = Theme.DisabledForeColor;
                        InvalidateCell(cell);
                    }
                }
                catch
                {
                }
            }
        }

        protected void UnbindSource()
        {
            // The grid is detached first and the handler removed before the list is dropped, so no
            // further ListChanged reaches OnListChanged; Collection itself is kept.
            DataSource = null;
            if (_bindingList != null)
            {
                _bindingList.ListChanged -= OnListChanged;
                _bindingList = null;
                GC.Collect();
            }
        }

        #endregion
    }
}
