/*
 * Keeps a metadata-described editing grid in step with a typed list of items. SetMetadata stores
 * the grid description and sets the add, delete and read-only flags; the first BindSource then
 * creates the handle and runs OnLoad, which builds the columns and hooks the grid events, and
 * every BindSource replaces the rows with one per item of the new collection. After binding, every
 * add, insert or remove goes through a BindingList that wraps the collection, and its ListChanged
 * events insert, bind or drop grid rows before calling the OnItem* hooks and raising the public
 * events. Services are taken from the injector on first use, except the wait cursor, which the
 * constructor resolves.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.Domain.Core;
using SYDAFEN.Common.Processor.Core;
using SYDAFEN.Common.Processor.Data;
using SYDAFEN.Common.Processor.Lookup;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.View;
using SYDAFEN.Common.UI.View.Core;
using SYDAFEN.Common.UI.Grid.Core;
using SYDAFEN.Common.UI.Grid.Events;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Tracking;
using SYDAFEN.Mobile.Grid.Cells;
using SYDAFEN.Mobile.Grid.Columns;
using SYDAFEN.Mobile.Grid.Events.Arguments;
using SYDAFEN.Mobile.Grid.Panels;
using SYDAFEN.Mobile.Grid.Row;
using DataGridViewCell = SYDAFEN.Mobile.Grid.Cells.DataGridViewCell;
using DataGridViewColumn = SYDAFEN.Mobile.Grid.Columns.DataGridViewColumn;
using DataGridViewRow = SYDAFEN.Mobile.Grid.Row.DataGridViewRow;
using DataGridViewCellEventArgs = SYDAFEN.Mobile.Grid.Events.Arguments.DataGridViewCellEventArgs;
using DataGridViewRowsAddedEventArgs = SYDAFEN.Mobile.Grid.Events.Arguments.DataGridViewRowsAddedEventArgs;
using DataGridViewRowsRemovedEventArgs = SYDAFEN.Mobile.Grid.Events.Arguments.DataGridViewRowsRemovedEventArgs;
using DataGridViewDataErrorContexts = SYDAFEN.Mobile.Grid.Enums.DataGridViewDataErrorContexts;

namespace SYDAFEN.Mobile.Grid.Core
{
    /// <summary>
    /// Grid whose columns come from grid metadata and whose rows are the items of a bound
    /// collection. Adds, removes and changes made through the grid go through a binding list over
    /// the collection and reach the virtual OnItem* hooks; an unbound last row offers a new item.
    /// </summary>
    public class MetadataGridView<TCollection, T> : DataGridView
        where TCollection : IList<T>, new() where T : new()
    {
        /// <summary>
        /// Held as given by SetMetadata and read by almost every member, so SetMetadata must run
        /// before BindSource, OnLoad or any section or row-limit property.
        /// </summary>
        protected GridMetadata _Metadata;
        /// <summary>
        /// True only while OnListItemDeleted removes a row, so subclass handlers that run during
        /// the removal can tell a deletion from other row changes.
        /// </summary>
        protected bool _DeletingItem;
        /// <summary>
        /// Wraps the current Collection, so a change through it edits the collection first and then
        /// raises ListChanged; null before the first BindSource and after UnbindSource.
        /// </summary>
        private BindingList<T> _bindingList;
        private IDataGlobal _dataGlobal;
        private IGlobal _global;
        private IDomainProcessor _domainProcessor;
        private IMetadataLookupCache _lookupCache;
        private IToolTipChange _toolTip;
        /// <summary>
        /// Kept apart from the base Enabled because ColorRow reads this value to choose the
        /// disabled colours.
        /// </summary>
        private bool _enabled = true;
        /// <summary>
        /// Null means no override, so MaxRows falls back to the metadata limit.
        /// </summary>
        private int? _maxRows;
        private IEnumerable<ISectionMember> _enabledSectionMembers;
        private IEnumerable<ISectionMember> _sectionMembers;
        private IOrderedEnumerable<int> _sectionNumbers;
        private IViewManager _viewManager;
        private IViewMetadataProvider _viewMetadataProvider;
        protected IWaitCursor _WaitCursor;

        public MetadataGridView()
        {
            // An empty collection until BindSource supplies the real one, so Count and the indexer
            // work before binding.
            Collection = new TCollection();
            _WaitCursor = Injector.Resolve<IWaitCursor>();
            MustColorRows = true;
            AllowFocus = true;
        }

        #region Events

        public event EventHandler<BindExternalControlsArgs<T>> BindExternalControls;
        public event EventHandler<BindExternalControlsArgs<T>> ItemAdded;
        public event EventHandler<RowEventArgs> ItemDeleted;

        #endregion

        #region Properties

        public bool AllowF4 { get; set; }

        public bool AllowFocus { get; set; }

        /// <summary>
        /// Set by a grid that must not offer a new row now, whatever its metadata allows.
        /// </summary>
        public bool CannotAddRows { get; set; }

        public TCollection Collection { get; private set; }

        public int? CurrentSection { get; set; }

        protected IDataGlobal DataGlobal
        {
            // Resolved on first read and cached; the same lazy pattern backs the other service
            // properties below.
            get { return _dataGlobal ?? (_dataGlobal = Injector.Resolve<IDataGlobal>()); }
        }

        protected IDomainProcessor DomainProcessor
        {
            get { return _domainProcessor ?? (_domainProcessor = Injector.Resolve<IDomainProcessor>()); }
        }

        public new bool Enabled
        {
            get { return _enabled; }
            set { SetEnabled(value); }
        }

        /// <summary>
        /// The nearest parent that shows dynamic views; throws when there is none.
        /// </summary>
        protected IDynamicView DynamicParent
        {
            get
            {
                Control parent = Parent;
                while (!(parent is IDynamicView))
                {
                    parent = parent.Parent;
                }

                return (IDynamicView)parent;
            }
        }

        protected IEnumerable<ISectionMember> EnabledSectionMembers
        {
            // Built from the metadata on first read and kept; SetMetadata does not reset this or
            // the other section caches below.
            get { return _enabledSectionMembers ?? (_enabledSectionMembers = _Metadata.Columns.Where(sm => sm.Enabled && sm.Section.HasValue).OrderBy(sm => sm.Index)); }
        }

        protected IGlobal Global
        {
            get { return _global ?? (_global = Injector.Resolve<IGlobal>()); }
        }

        protected IMetadataLookupCache LookupCache
        {
            get { return _lookupCache ?? (_lookupCache = Injector.Resolve<IMetadataLookupCache>()); }
        }

        public GridMetadata Metadata
        {
            get { return _Metadata; }
        }

        /// <summary>
        /// Most items the grid offers rows for; the metadata's limit unless set.
        /// </summary>
        public int MaxRows
        {
            // Example: with no value set and a metadata limit of 10, MaxRows is 10; setting it to
            // 5 makes SetAllowUserToAddRows stop new rows at 5 items.
            get { return _maxRows ?? _Metadata.MaxRows; }
            set { _maxRows = value; }
        }

        public bool MustColorRows { get; set; }

        protected int? SectionMax { get; private set; }

        protected int? SectionMin { get; private set; }

        protected IEnumerable<ISectionMember> SectionMembers
        {
            // Includes disabled members too, ordered by their column index.
            get { return _sectionMembers ?? (_sectionMembers = _Metadata.Columns.Where(sm => sm.Section.HasValue).OrderBy(sm => sm.Index)); }
        }

        private IEnumerable<int> SectionNumbers
        {
            // Distinct enabled section numbers in ascending order, for example members in sections
            // 3, 1, 3 and 5 give 1, 3, 5; OnLoad takes SectionMin and SectionMax from its ends.
            get { return _sectionNumbers ?? (_sectionNumbers = EnabledSectionMembers.Select(sm => sm.Section.Value).Distinct().OrderBy(sm => sm)); }
        }

        protected T this[int index]
        {
            get { return Collection[index]; }
        }

        public IUndo Undo
        {
            get { return IUndo; }
        }

        protected IViewManager ViewManager
        {
            get { return _viewManager ?? (_viewManager = Injector.Resolve<IViewManager>()); }
        }

        protected IViewMetadataProvider ViewMetadataProvider
        {
            get { return _viewMetadataProvider ?? (_viewMetadataProvider = Injector.Resolve<IViewMetadataProvider>()); }
        }

        public IToolTipChange ToolTip
        {
            protected get { return _toolTip ?? (_toolTip = Injector.Resolve<IToolTipChange>()); }
            set { _toolTip = value; }
        }

        #endregion

        #region Methods

        public void Add(T item)
        {
            _bindingList.Add(item);
        }

        /// <summary>
        /// Makes the panels, then one column per metadata column, then lays the panels out.
        /// </summary>
        protected virtual void AddColumns()
        {
            // Frozen and scrolling panels are made only when some column needs them, before any
            // column is created, since CreateColumn places each column into one of them.
            CreatePanels(_Metadata.Columns.Any(col => col.IsFrozen), _Metadata.Columns.Any(col => !col.IsFrozen));
            // Columns are added in metadata order, so a grid column index equals the metadata
            // column index; OnCellEnter depends on that when it reads the tool tip with ElementAt.
            _Metadata.Columns.ForEach(columnMetadata => Columns.Add(CreateColumn(columnMetadata)));
            InitializePanels();
        }

        /// <summary>
        /// Subclasses may shift where Ctrl+N inserts; by default the new item goes in at the
        /// current row, pushing that row down.
        /// </summary>
        protected virtual int AdjustedInsertIndex(int rowIndex)
        {
            return rowIndex;
        }

        public bool AdvanceToNextSection(bool fromParent, object obj)
        {
            return AdvanceToNextSection(fromParent, obj, null);
        }

        public virtual bool AdvanceToNextSection(bool fromParent, object obj, int? fromSection)
        {
            // The base grid ignores sections and just moves on as Tab would; section-aware grids
            // override this overload.
            return OnTab();
        }

        /// <summary>
        /// Binds the grid to the collection: one row per item, plus an unbound row for a new item
        /// when rows may be added. The first binding builds the columns (OnLoad), so what a grid
        /// reads in OnLoad is set before it.
        /// </summary>
        public virtual void BindSource(TCollection collection)
        {
            if (!IsHandleCreated)
            {
                // Row and control work below needs a window handle, so one is created if the grid
                // has none yet.
                CreateHandle();
            }

            if (!Initialized)
            {
                // OnLoad sets Initialized, so columns and event hooks are made only on the first
                // bind and later binds reuse them.
                OnLoad();
            }

            // Detaches the previous binding list before replacing it, so its later changes no
            // longer reach this grid, and clears all rows.
            UnbindSource();
            Collection = collection;
            // The metadata flags decide whether the binding list accepts new and removed items.
            _bindingList = new BindingList<T>(Collection) { AllowNew = _Metadata.AllowNewRows, AllowRemove = _Metadata.AllowDeleteRows };
            // A read-only grid blocks every kind of change through the binding list, whatever the
            // metadata allows.
            if (ReadOnly)
            {
                _bindingList.AllowNew = false;
                _bindingList.AllowEdit = false;
                _bindingList.AllowRemove = false;
            }

            // Hooked only after the list is built, so the rows added below for existing items do
            // not call OnListItemAdded or the OnItemAdded hook.
            _bindingList.ListChanged += OnListChanged;
            SetAllowUserToAddRows();
            // The existing items are added straight to the grid rows, one row each, in collection
            // order.
            foreach (var item in Collection)
            {
                Rows.Add(new DataGridViewRow(this, item));
            }

            // Starts the view at the top row; the returned index is not used here.
            EnsureEmptyRowVisibility(0);
            RefreshView();
            if (Rows.Count > 0)
            {
                // One RowsAdded notice covers all the rows bound above; an empty collection raises
                // none.
                RaiseRowsAdded(0, Rows.Count);
            }

            // The first row's item reaches the controls bound beside the grid (e.g. a comments box), as
            // the row a bound grid starts on.
            RaiseBindExternalControls(0);
        }

        public virtual bool CanDeleteRow(int rowIndex)
        {
            return true;
        }

        /// <summary>
        /// Recolours a row's cells: the current row takes the focus colour, other rows the row
        /// colours, cells that can't be edited the disabled colour; error colours are kept.
        /// </summary>
        public override bool ColorRow(int rowIndex)
        {
            // Nothing is coloured when colouring is switched off or the index is outside the rows;
            // the return value tells the caller which case happened.
            bool colored = MustColorRows && rowIndex >= 0 && rowIndex < RowCount;
            if (colored)
            {
                Color backColor = RowBackColor(rowIndex);
                Color foreColor = RowForeColor(rowIndex);
                Rows[rowIndex].Cells.ForEach(cell =>
                {
                    // Cells already showing the error colour keep it, so a recolour never hides a
                    // validation error.
                    if (cell.Style.BackColor != Theme.ErrorBackColor)
                    {
                        // In a read-only grid every cell counts as editable here, so it takes the
                        // row colours (RowBackColor gives the read-only colour) rather than the
                        // disabled ones.
                        bool editable = Enabled && (ReadOnly || !cell.ReadOnly);
                        cell.Style.BackColor = editable ? (rowIndex == CurrentRowIndex ? Theme.FocusBackColor : backColor) : Theme.DisabledBackColor;
                        cell.Style.ForeColor = editable ? foreColor : Theme.DisabledForeColor;
                    }
                });
            }

            return colored;
        }

        /// <summary>
        /// Builds the grid column for a metadata column in the panel its visibility calls for,
        /// filling missing fonts and alignments from the grid defaults.
        /// </summary>
        protected virtual DataGridViewColumn CreateColumn(ColumnMetadata columnMetadata)
        {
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

            if (_Metadata.DefaultAlignment != null && columnMetadata.Alignment == null)
            {
                columnMetadata.Alignment = _Metadata.DefaultAlignment;
            }

            columnMetadata.Font = columnMetadata.Font ?? Theme.DefaultFont;
            columnMetadata.HeaderFont = columnMetadata.HeaderFont ?? Theme.DefaultHeaderFont;
            // Frozen columns go to the frozen data and header panels, all others to the scrolling
            // ones.
            DataPanel dataPanel = columnMetadata.IsFrozen ? (DataPanel)FrozenPanel : ScrollingPanel;
            HeaderPanel headerPanel = columnMetadata.IsFrozen ? (HeaderPanel)FrozenHeaderPanel : ScrollingHeaderPanel;
            DataGridViewColumn column;
            // Code button and tree stance button columns get the tool tip and lookup cache for
            // their code lists; every other column type becomes a plain metadata text box column.
            switch (columnMetadata.ColumnType)
            {
                case ColumnType.CodeButton:
                    column = new CodeButtonColumn(ToolTip, LookupCache, columnMetadata, dataPanel, headerPanel, this);
                    break;
                case ColumnType.TreeStanceButton:
                    column = new TreeStanceButtonColumn(ToolTip, LookupCache, columnMetadata, dataPanel, headerPanel, this);
                    break;
                default:
                    column = new MetadataTextBoxColumn(columnMetadata, dataPanel, headerPanel, this);
                    break;
            }

            // The column takes the read-only flag from its metadata after it is made.
            column.ReadOnly = columnMetadata.ReadOnly;
            return column;
        }

        /// <summary>
        /// Adds the unbound last row that offers a new item.
        /// </summary>
        protected void CreateEmptyRow()
        {
            Rows.Add(new DataGridViewRow(this, null));
        }

        protected ViewInfo DynamicView(Type nextViewType, string nextViewName, Guid? instanceId, Type instanceType)
        {
            return DynamicParent.DynamicView(this, nextViewType, nextViewName, instanceId, instanceType);
        }

        protected virtual void DeleteCurrentRow()
        {
            Remove((T)CurrentRow.DataBoundItem);
        }

        /// <summary>
        /// Offers the unbound row when rows may be added and the last row holds an item; returns
        /// the first view row to use.
        /// </summary>
        protected virtual int EnsureEmptyRowVisibility(int viewOriginRowIndex)
        {
            return Math.Max(0, Math.Min(viewOriginRowIndex, Rows.Count - MaxNumRowsInView));
        }

        public IEnumerable<DataGridViewColumn> GetReadonlyColumns()
        {
            return Columns.Where(col => col.ReadOnly);
        }

        public void Insert(int index, T item)
        {
            _bindingList.Insert(index, item);
        }

        /// <summary>
        /// The next enabled section after the given one, wrapping to the first; the first when none
        /// is given; null when the grid has no sections.
        /// </summary>
        protected int? NextSectionNumber(int? fromSection)
        {
            int? nextSection = null;
            // SectionMin is set by OnLoad only when some enabled column has a section, so a grid
            // without sections returns null.
            if (SectionMin != null)
            {
                if (fromSection != null)
                {
                    // Example with sections 1, 3, 5: from 3 gives 5, from 4 gives 5, from 5 wraps
                    // to 1, from 6 also gives 1, and no fromSection gives 1.
                    if (fromSection < SectionMax)
                    {
                        var sections = SectionNumbers.Where(s => s > fromSection.Value);
                        if (sections.Any())
                        {
                            nextSection = sections.First();
                        }
                    }
                    else if (SectionMin != SectionMax)
                    {
                        // With only one section, say 2, this branch is skipped and the fallback
                        // below still returns 2.
                        nextSection = SectionMin;
                    }
                }

                // Catches every case not settled above, including a fromSection above the largest
                // section.
                if (nextSection == null)
                {
                    nextSection = SectionMin;
                }
            }

            return nextSection;
        }

        public override void NavigateToF5View()
        {
            OnF5();
        }

        protected virtual void OnCellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // The tool tip text is built from the cell value and the row's item, so rows without
            // an item show none.
            var toolTip = _Metadata.Columns.ElementAt(e.ColumnIndex).ToolTip;
            if (toolTip != null && Rows[e.RowIndex].DataBoundItem != null)
            {
                ToolTip.Set(toolTip.Text(this[e.ColumnIndex, e.RowIndex].Value, Rows[e.RowIndex].DataBoundItem));
            }
        }

        protected virtual void OnCellLeave(object sender, DataGridViewCellEventArgs e)
        {
        }

        protected virtual void OnCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Commits the pending edit and lets the nearest parent that handles Escape do so.
        /// </summary>
        protected virtual bool OnEscapeKey()
        {
            Commit();
            Control parent = Parent;
            // Walks up to the first parent that handles Escape; when none is found the call below
            // does nothing and the key still counts as handled.
            while (parent != null && !(parent is IHandleEscapeKey))
            {
                parent = parent.Parent;
            }

            ((IHandleEscapeKey)parent)?.HandleEscapeKey();
            return true;
        }

        protected virtual bool OnF3()
        {
            return false;
        }

        protected virtual bool OnF4()
        {
            return false;
        }

        protected virtual bool OnF5()
        {
            return false;
        }

        protected virtual void OnItemAdded(int index, T item)
        {
            // The add limit is checked again now that the collection has grown, so reaching
            // MaxRows stops new rows.
            SetAllowUserToAddRows();
            ItemAdded?.Invoke(this, new BindExternalControlsArgs<T> { Item = item, RowIndex = index });
        }

        protected virtual void OnItemChanged(int index, T item)
        {
        }

        protected virtual void OnItemDeleted(int index)
        {
            // Removing an item may bring the count back under MaxRows, so adding may be allowed
            // again.
            SetAllowUserToAddRows();
            ItemDeleted?.Invoke(this, new RowEventArgs { RowIndex = index });
        }

        /// <summary>
        /// Ctrl+L deletes the current row (after a confirmation), Ctrl+N inserts a row; F3 to F5
        /// go to the grid's hooks; other keys move the current cell.
        /// </summary>
        public override void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl shortcuts act only on a row that holds an item in an editable grid; otherwise
            // the key falls through to the switch below.
            if (e.Control && CurrentRow != null && CurrentRow.DataBoundItem != null && !ReadOnly)
            {
                int rowIndex = CurrentCell.RowIndex, colIndex = CurrentCell.ColumnIndex;
                switch (e.KeyCode)
                {
                    case Keys.L:
                        e.Handled = true;
                        // The prompt counts rows from 1, so the first row shows as "Delete row
                        // 1?"; the default button is No, and subclasses can refuse through
                        // CanDeleteRow.
                        if (AllowUserToDeleteRows && CanDeleteRow(rowIndex) &&
                            MessageBox.Show(string.Format("Delete row {0}?", rowIndex + 1), "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            // Deferred with BeginInvoke, so the row is removed only after this key
                            // handling has finished.
                            BeginInvoke(new Action(DeleteCurrentRow));
                        }

                        return;
                    case Keys.N:
                        e.Handled = true;
                        if (AllowUserToAddRows)
                        {
                            // The current cell is cleared first, so the row is left before the
                            // insert shifts rows down.
                            CurrentCell = null;
                            Insert(AdjustedInsertIndex(rowIndex), new T());
                            // Returns to the same column and row index, which now holds the new
                            // item when AdjustedInsertIndex kept the index.
                            CurrentCell = this[colIndex, rowIndex];
                        }

                        return;
                }
            }

            switch (e.KeyCode)
            {
                case Keys.Escape:
                    e.Handled = OnEscapeKey();
                    break;
                case Keys.F3:
                    e.Handled = OnF3();
                    break;
                case Keys.F4:
                    // F4 reaches the hook only when AllowF4 is set; otherwise it stays unhandled.
                    e.Handled = AllowF4 && OnF4();
                    break;
                case Keys.F5:
                    e.Handled = OnF5();
                    break;
                default:
                    base.OnKeyDown(sender, e);
                    break;
            }
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            switch (e.ListChangedType)
            {
                case ListChangedType.ItemAdded:
                    // The binding list has already changed the collection, so the new item is read
                    // from it; an index past its end is ignored.
                    if (e.NewIndex < Collection.Count)
                    {
                        OnListItemAdded(e.NewIndex, Collection[e.NewIndex]);
                    }

                    break;
                case ListChangedType.ItemDeleted:
                    // Deletions use only the index, since the item is already gone from the
                    // collection.
                    OnListItemDeleted(e.NewIndex);
                    break;
                case ListChangedType.ItemChanged:
                    if (e.NewIndex < Collection.Count)
                    {
                        OnItemChanged(e.NewIndex, Collection[e.NewIndex]);
                    }

                    break;
            }
        }

        /// <summary>
        /// The new item takes the unbound row it was made for, or gets a new row at its index.
        /// </summary>
        private void OnListItemAdded(int index, T item)
        {
            // An unbound row at the item's index, such as the row the user just entered in
            // SetCurrentCell, is reused by binding the item to it; otherwise a new row is
            // inserted, at most at the end.
            var emptyRow = index < Rows.Count && Rows[index].DataBoundItem == null ? Rows[index] : null;
            if (emptyRow != null)
            {
                emptyRow.DataBoundItem = item;
            }
            else
            {
                // InsertingRow is raised around the insert and lowered after it, so code that
                // watches rows can tell an insert from other changes.
                InsertingRow = true;
                Rows.Insert(Math.Min(index, Rows.Count), new DataGridViewRow(this, item));
                InsertingRow = false;
            }

            OnItemAdded(index, item);
            // The cells show the item as the hooks left it (e.g. with the tree number they gave it).
            Rows[index].Cells.ForEach(RefreshCellValue);
            // Keeps the view origin valid now that the row count has changed.
            EnsureEmptyRowVisibility(FirstDisplayedScrollingRowIndex);
            RefreshView();
            RaiseRowsAdded(index, 1);
        }

        private void OnListItemDeleted(int index)
        {
            // Raised for the whole removal, including the hook and view refresh, and lowered at
            // the end.
            _DeletingItem = true;
            if (index < Rows.Count)
            {
                var row = Rows[index];
                // The current cell is cleared when its row is removed, so it never points at a
                // removed row.
                if (CurrentRow == row)
                {
                    CurrentCell = null;
                }

                Rows.Remove(row);
                // The removed row is disposed, so it must not be used again.
                row.Dispose();
            }

            OnItemDeleted(index);
            EnsureEmptyRowVisibility(FirstDisplayedScrollingRowIndex);
            RefreshView();
            _DeletingItem = false;
        }

        /// <summary>
        /// Runs once, at the first BindSource after SetMetadata: builds the columns and hooks the
        /// grid's events to the virtual handlers.
        /// </summary>
        public virtual void OnLoad()
        {
            AutoGenerateColumns = false;
            RowHeadersVisible = false;
            ColumnHeadersHeight = _Metadata.HeaderHeight;
            if (_Metadata.RowHeight > 0)
            {
                RowHeight = _Metadata.RowHeight;
            }

            TurboMode = _Metadata.TurboMode;
            AddColumns();
            // With no enabled sectioned columns, SectionMin and SectionMax stay null and
            // NextSectionNumber returns null.
            if (SectionNumbers.Any())
            {
                SectionMin = SectionNumbers.First();
                SectionMax = SectionNumbers.Last();
            }

            // These handlers are hooked only here, which runs once, so they are never attached
            // twice.
            CellEnter += OnCellEnter;
            CellLeave += OnCellLeave;
            CellValueChanged += OnCellValueChanged;
            RowEnter += OnRowEnter;
            RowLeave += OnRowLeave;
            RowsAdded += OnRowsAdded;
            RowsRemoved += OnRowsRemoved;
            Initialized = true;
        }

        protected virtual void OnRowEnter(object sender, DataGridViewCellEventArgs e)
        {
            RaiseBindExternalControls(e.RowIndex);
        }

        protected virtual void OnRowLeave(object sender, DataGridViewCellEventArgs e)
        {
        }

        protected virtual void OnRowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
        }

        protected virtual void OnRowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
        }

        protected void RaiseBindExternalControls(int rowIndex)
        {
            // Nothing is raised without listeners, for an index outside the rows or for an unbound
            // row, so listeners always get a real item.
            if (BindExternalControls != null && rowIndex >= 0 && rowIndex < RowCount && Rows[rowIndex].DataBoundItem != null)
            {
                BindExternalControls(this, new BindExternalControlsArgs<T> { Item = (T)Rows[rowIndex].DataBoundItem, RowIndex = rowIndex });
            }
        }

        public void Remove(T item)
        {
            _bindingList.Remove(item);
        }

        public void Remove(int index)
        {
            _bindingList.RemoveAt(index);
        }

        protected virtual Color RowBackColor(int rowIndex)
        {
            return ReadOnly ? Theme.ReadOnlyBackColor : _Metadata.BackColor;
        }

        public virtual bool RowCanBeSelected(int row)
        {
            return true;
        }

        protected virtual Color RowForeColor(int rowIndex)
        {
            return _Metadata.ForeColor;
        }

        protected void SetAllowUserToAddRows()
        {
            // Example: metadata allows new rows, the grid is editable and MaxRows is 10; with 9
            // items adding is allowed, with 10 it is not.
            AllowUserToAddRows = _Metadata.AllowNewRows && !ReadOnly && Collection.Count < MaxRows;
        }

        public void SetColumnReadonly(bool readOnly, IEnumerable<DataGridViewColumn> readOnlyColumns)
        {
            readOnlyColumns.ForEach(col => col.ReadOnly = readOnly);
            // Colours are set on every row first and then each row is redrawn to show them.
            Rows.ForEach(row => ColorRow(row.Index));
            Rows.ForEach(row => row.Invalidate());
        }

        /// <summary>
        /// Makes the current cell's row current: an unbound row gets a new item first, which is
        /// added to the collection.
        /// </summary>
        public override void SetCurrentCell(DataGridViewCell cell, bool throughMouseClick, Action additionalAction)
        {
            // Entering the unbound row creates the item at once, unless the grid is read-only,
            // adding is blocked by the flags, or nothing is bound yet.
            if (cell != null && cell.OwningRow.DataBoundItem == null && !ReadOnly && AllowUserToAddRows && !CannotAddRows && _bindingList != null)
            {
                int rowIndex = cell.RowIndex, columnIndex = cell.ColumnIndex;
                // Example: with 3 items the unbound row is at index 3 and becomes an item; a cell
                // at a higher index leaves the call without changing the current cell.
                if (rowIndex > Collection.Count)
                {
                    return;
                }

                // Goes through the binding list, so OnListItemAdded binds the new item to that row
                // and the OnItemAdded hook runs before the cell becomes current.
                _bindingList.Insert(rowIndex, new T());
                // The cell is looked up again at the same position so it belongs to the row the
                // list handlers have just bound.
                cell = this[columnIndex, rowIndex];
            }
            else if (cell != null && CurrentRow != null && cell.OwningRow != CurrentRow)
            {
                // Leaving a row may have turned its placeholder into a real item.
                int rowCount = Rows.Count;
                // Row count is compared before and after so the view is refreshed only when rows
                // were added or removed.
                EnsureEmptyRowVisibility(FirstDisplayedScrollingRowIndex);
                if (Rows.Count != rowCount)
                {
                    RefreshView();
                }
            }

            base.SetCurrentCell(cell, throughMouseClick, additionalAction);
        }

        public override void SetEnabled(bool enabled)
        {
            _enabled = enabled;
            // Sets the base control's state too, then recolours and redraws each row so disabled
            // colours show or clear at once.
            base.Enabled = enabled;
            Rows.ForEach(row => ColorRow(row.Index));
            Rows.ForEach(row => row.Invalidate());
        }

        public virtual void SetMetadata(GridMetadata metadata)
        {
            _Metadata = metadata;
            // The add and delete flags are set from the metadata here; BindSource later narrows
            // adding with SetAllowUserToAddRows.
            ReadOnly = metadata.ReadOnly;
            AllowUserToAddRows = metadata.AllowNewRows;
            AllowUserToDeleteRows = metadata.AllowDeleteRows;
        }

        protected void SetAllowFocus(bool allowFocus)
        {
            AllowFocus = allowFocus;
        }

        public virtual void SetRowCellsEnabledState(int rowIndex, DataGridViewCell changedCell = null)
        {
        }

        /// <summary>
        /// Makes a cell of an editable grid writable (in the row's colours, the current row in the
        /// focus colour) or read-only (in the disabled colours), when its state changes.
        /// </summary>
        protected void ToggleCellEnabledState(DataGridViewCell cell, bool enabled, Color foreColor, Color backColor)
        {
            if (cell.RowIndex >= 0 && !ReadOnly)
            {
                if (enabled)
                {
                    // Only a real change from read-only to writable recolours and redraws the
                    // cell; a cell already writable is left as it is.
                    if (cell.ReadOnly)
                    {
                        cell.ReadOnly = false;
                        cell.Style.BackColor = cell.RowIndex == CurrentRowIndex ? Theme.FocusBackColor : backColor;
                        cell.Style.ForeColor = foreColor;
                        InvalidateCell(cell);
                    }
                }
                else if (!cell.ReadOnly)
                {
                    // The current cell's visible editing control is hidden before the cell turns
                    // read-only, so it no longer shows over that cell.
                    if (cell == CurrentCell && cell.Control != null)
                    {
                        cell.Control.Visible = false;
                    }

                    cell.ReadOnly = true;
                    cell.Style.BackColor = Theme.DisabledBackColor;
                    cell.Style.ForeColor = Theme.DisabledForeColor;
                    InvalidateCell(cell);
                }
            }
        }

        protected void UnbindSource()
        {
            if (_bindingList != null)
            {
                // The handler is removed before the list is dropped, so the old list no longer
                // calls into this grid.
                _bindingList.ListChanged -= OnListChanged;
                _bindingList = null;
            }

            // The current cell and view origin are cleared before the rows are, so neither refers
            // to a removed row.
            CurrentCell = null;
            FirstViewRow = null;
            Rows.Clear();
        }

        #endregion
    }
}
