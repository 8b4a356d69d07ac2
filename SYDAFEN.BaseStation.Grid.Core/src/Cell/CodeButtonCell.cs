/*
 * The cell holds one code picked from a list owned by its column. A click either cycles to the
 * next code (toggle columns) or opens a context menu of descriptions. On key up, Space acts as a
 * click and a mapped hot key jumps straight to a code row; Control with key 110 or 190 on key down
 * applies the metadata default. Every pick marks the grid's current cell dirty, raises
 * CellValueChanged and sets the column's tool tip. HotKeyRow is written by HotKeyPressed and read
 * by OnKeyUp right after IsHotKey, so that call order matters.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.BaseStation.Grid.Core.Column;
using SYDAFEN.Common.UI.Extensions;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Lookup;
using SYDAFEN.Common.Utility.Map;
using SYDAFEN.Common.Utility.Strings;

namespace SYDAFEN.BaseStation.Grid.Core.Cell
{
    public class CodeButtonCell : BaseButtonCell, ICustomCell
    {
        /// <summary>
        /// Filled in lazily by Column from OwningColumn and then reused.
        /// </summary>
        private CodeButtonColumn _column;
        /// <summary>
        /// Blank-code cleanup in NextCode runs once per cell, but it edits the column's list, so
        /// the change reaches every cell of the column.
        /// </summary>
        private bool _codesCleaned;

        #region Events

        public event EventHandler CellValueChanged;

        #endregion Events

        #region Properties

        /// <summary>
        /// The list lives on the column, so a set here replaces it for all cells in that column.
        /// </summary>
        protected List<Code> Codes { get => Column.Codes; set => Column.Codes = value; }
        protected CodeButtonColumn Column => _column ?? (_column = (CodeButtonColumn)OwningColumn);
        private IEnumerable<string> Descriptions => Column.Descriptions;
        public virtual IDictionary<char, int> HotKeyMap => Column.HotKeyMap;

        /// <summary>
        /// Row of Codes chosen by the last hot-key lookup; -1 when the map is null or empty.
        /// </summary>
        protected int HotKeyRow { get; set; }
        protected bool IsToggle => Column.IsToggle;

        /// <summary>
        /// If Value is a normal code, returns the code after the one matching Value, through the
        /// Next extension. If Value is DOES_NOT_APPLY, returns the first other code; if Value is
        /// null, the first code with a non-null value. First throws when no code qualifies.
        /// </summary>
        public Code NextCode
        {
            get
            {
                if (!_codesCleaned)
                {
                    var codesList = Codes.Select(c => c.Value).ToList();
                    if (codesList.Contains(StringConstants.DOES_NOT_APPLY) && codesList.Any(ec => ec.IsNullOrWhiteSpace()))
                    {
                        // ToList materializes the matches first, so removing from Codes does not
                        // disturb the Where enumeration.
                        Codes.Where(ec => ec.Value.IsNullOrWhiteSpace()).ToList().ForEach(ec => Codes.Remove(ec));
                    }

                    _codesCleaned = true;
                }

                if (Value != null)
                {
                    if ((string)Value != StringConstants.DOES_NOT_APPLY)
                    {
                        return Codes.Next(cod => cod.Value == Value?.ToString(), true);
                    }
                    else
                    {
                        return Codes.First(co => co.Value != StringConstants.DOES_NOT_APPLY);
                    }
                }

                return Codes.First(co => co.Value != null);
            }
        }

        #endregion Properties

        #region Methods

        public void Click()
        {
            // Uses the grid's current row rather than this cell's RowIndex.
            InternalClick(DataGridView.CurrentCell.RowIndex);
        }

        public void HandleKeyDown(KeyEventArgs e)
        {
            OnKeyDown(e, RowIndex);
        }

        public void HandleKeyPress(KeyPressEventArgs e)
        {
            OnKeyPress(e, RowIndex);
        }

        public void HandleKeyUp(KeyEventArgs e)
        {
            OnKeyUp(e, RowIndex);
        }

        internal bool IsHotKey(Keys keyCode)
        {
            // An empty code list short-circuits, and HotKeyRow is not updated.
            return Codes.Any() && HotKeyPressed(keyCode);
        }

        /// <summary>
        /// A key the cell sets its value on.
        /// </summary>
        internal virtual bool TakesKey(Keys keyCode)
        {
            return IsHotKey(keyCode);
        }

        protected virtual bool HotKeyPressed(Keys keyCode)
        {
            if (ReadOnly)
            {
                return false;
            }

            var keyChar = Convert.ToChar(KeyboardMappings.NumPadToDigits(keyCode));

            return HotKeyPressed(keyChar);
        }

        protected virtual bool HotKeyPressed(char keyChar)
        {
            if (ReadOnly)
            {
                return false;
            }
            bool ret = false;
            int row = -1;

            if (HotKeyMap != null && HotKeyMap.Count > 0)
            {
                // On a miss, TryGetValue sets row to 0, not -1, so callers must check the returned
                // flag before trusting HotKeyRow.
                ret = HotKeyMap.TryGetValue(keyChar, out row);
            }

            HotKeyRow = row;

            return ret;
        }

        private void InternalClick(int rowIndex)
        {
            if (ReadOnly)
            {
                return;
            }

            // Toggle columns never show the menu; the menu opens at rowIndex.
            if (IsToggle)
            {
                Toggle();
            }
            else
            {
                ShowContextMenu(rowIndex);
            }
        }

        public virtual bool OnCtrlPeriodKey()
        {
            return this.HandleDefaultValueKey(((CodeButtonColumn)OwningColumn).Metadata);
        }

        protected override void OnEnter(int rowIndex, bool throughMouse)
        {
            SetToolTip(Codes.SingleOrDefault(code => code.Value == (string)Value));
            base.OnEnter(rowIndex, throughMouse);
        }

        protected override void OnKeyDown(KeyEventArgs e, int rowIndex)
        {
            if (ReadOnly)
            {
                return;
            }

            if (IsDefaultValueKey(e))
            {
                e.Handled = OnCtrlPeriodKey();
            }
        }

        internal static bool IsDefaultValueKey(KeyEventArgs e)
        {
            int key = e.KeyCodeValue();

            return e.Control && (key == 110 || key == 190);
        }

        protected override void OnKeyUp(KeyEventArgs e, int rowIndex)
        {
            // F4 returns before any handling, including the base class.
            if (e.KeyData == Keys.F4)
            {
                return;
            }

            if (ReadOnly)
            {
                return;
            }

            switch (e.KeyCode)
            {
                case Keys.Space:
                    // Marking Space handled skips the hot-key lookup and base handling below.
                    e.Handled = true;
                    OnClick(new DataGridViewCellEventArgs(ColumnIndex, RowIndex));
                    break;
            }

            if (!e.Handled)
            {
                e.Handled = IsHotKey(e.KeyCode);

                // The bounds check drops map entries that point past the end of Codes.
                if (e.Handled && HotKeyRow >= 0 && HotKeyRow < Codes.Count)
                {
                    var code = Codes.ElementAt(HotKeyRow);
                    Value = code.Value;
                    OnValueChanged(e);
                    SetToolTip(code);
                }
            }

            if (!e.Handled)
            {
                base.OnKeyUp(e, rowIndex);
            }
        }

        private void OnMenuClick(object sender, EventArgs e)
        {
            // Under Mono the new-row line holds no item: the grid adds it, and the code picked goes
            // to the cell of the row that takes the line's place, posted so it lands after the
            // grid's posted placeholder flag of the added item.
            if (MetadataGridView<Collection<object>, object>._IsMono && RowIndex == DataGridView.NewRowIndex &&
                ((INewRowGrid)DataGridView).AddNewRowItem() is CodeButtonCell cell && cell != this)
            {
                cell.DataGridView.BeginInvoke(new Action(() => cell.OnMenuClick(sender, e)));
                return;
            }

            var mi = sender as MenuItem;
            // Relies on each menu item's Index matching the position of its code in Codes.
            var code = Codes.ElementAt(mi.Index);
            Value = code.Value;
            OnValueChanged(EventArgs.Empty);
            SetToolTip(code);
        }

        protected override void OnMouseUp(DataGridViewCellMouseEventArgs e)
        {
            InternalClick(e.RowIndex);
        }

        protected virtual void OnValueChanged(EventArgs e)
        {
            // Flags the current cell dirty before listeners run, so the grid treats the pick as an
            // edit.
            DataGridView.NotifyCurrentCellDirty(true);
            CellValueChanged?.Invoke(this, e);
        }

        protected void SetToolTip(Code code)
        {
            Column.SetToolTip(code);
        }

        private void ShowContextMenu(int rowIndex)
        {
            var menu = Descriptions.ContextMenu(OnMenuClick);

            var columnLocation = OwningColumn.DataGridView.GetColumnDisplayRectangle(OwningColumn.Index, false);
            var rowLocation = OwningRow.DataGridView.GetRowDisplayRectangle(rowIndex, false);
            // Opens the menu at the column's left edge, just below the row.
            menu.Show(OwningColumn.DataGridView, new System.Drawing.Point(columnLocation.Left, rowLocation.Bottom));
        }

        public virtual void Toggle()
        {
            var nextCode = NextCode;
            // A null NextCode leaves Value null and still raises the change.
            Value = nextCode?.Value;
            OnValueChanged(EventArgs.Empty);
            SetToolTip(nextCode);
        }

        #endregion Methods
    }
}
