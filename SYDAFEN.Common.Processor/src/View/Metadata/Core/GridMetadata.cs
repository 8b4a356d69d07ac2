using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Utility.Extensions;

namespace SYDAFEN.Common.Processor.View.Metadata.Core
{
    public class GridMetadata : ControlMetadata
    {
        private bool _allowDeleteRows;
        private bool _allowNewRows;
        private int? _headerHeight;
        private int? _maxRows;
        private bool? _turboMode;

        public GridMetadata()
        {
            // AllowNewRows and AllowDeleteRows are assigned before ReadOnly, so their setters see
            // ReadOnly as false here; ReadOnly = false below does not reset them.
            AllowNewRows = true;
            AllowDeleteRows = true;
            CellBorderWidth = 1;
            Columns = new List<ColumnMetadata>();
            DefaultAlignment = HorizontalAlignment.Center;
            DefaultFont = Theme.DefaultFont;
            DefaultHeaderAlignment = HorizontalAlignment.Center;
            DefaultHeaderFont = Theme.DefaultHeaderFont;
            EnableHeaderHeightResizing = true;
            ErrorBackColor = Theme.ErrorBackColor;
            ErrorForeColor = Theme.ErrorForeColor;
            // The section divider is drawn twice as wide as the default cell border of 1.
            GridSectionDividerWidth = 2; // Thick Line
            // Assigning here fills the backing field, so the lazy fallback in the getter only
            // applies if a derived type clears it.
            HeaderHeight = Theme.GRID_HEADER_HEIGHT;
            HeadersVisible = true;
            ReadOnly = false;
            RowHeight = Theme.GRID_ROW_HEIGHT;
            ScrollBars = ScrollBars.Both;
        }

        /// <summary>
        /// Gets or sets a value indicating whether rows can be deleted
        /// </summary>
        public bool AllowDeleteRows
        {
            get => _allowDeleteRows;
            set
            {
                _allowDeleteRows = value;
                // The stored value is forced to false while the grid is read only; setting true
                // has no effect until ReadOnly is cleared and the value is set again.
                _allowDeleteRows = !ReadOnly && _allowDeleteRows;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether new rows can be added
        /// </summary>
        public bool AllowNewRows
        {
            get => _allowNewRows;
            set
            {
                _allowNewRows = value;
                // Same rule as AllowDeleteRows: a read-only grid never reports that new rows are
                // allowed.
                _allowNewRows = !ReadOnly && _allowNewRows;
            }
        }

        /// <summary>
        /// Gets or sets the width in pixels of a cell border of the grid
        /// </summary>
        public int CellBorderWidth { get; set; }

        /// <summary>
        /// Optional source string used when formatting a label for a column group
        /// </summary>
        public string ColumnGroupLabelFormat { get; set; }

        /// <summary>
        /// Gets the columns contained in the grid
        /// </summary>
        public ICollection<ColumnMetadata> Columns { get; set; }

        /// <summary>
        /// Gets or sets the default <see cref="T:System.Windows.Forms.HorizontalAlignment" /> of the grid
        /// </summary>
        public HorizontalAlignment? DefaultAlignment { get; set; }

        /// <summary>
        /// Gets or sets the default <see cref="T:System.Drawing.Font" /> of the grid
        /// </summary>
        public Font DefaultFont { get; set; }

        /// <summary>
        /// Gets or sets the default header <see cref="T:System.Windows.Forms.HorizontalAlignment" /> of the grid
        /// </summary>
        public HorizontalAlignment? DefaultHeaderAlignment { get; set; }

        /// <summary>
        /// Gets or sets the default header <see cref="T:System.Drawing.Font" /> of the grid
        /// </summary>
        public Font DefaultHeaderFont { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the grid's header height can be resized by the user
        /// </summary>
        public bool EnableHeaderHeightResizing { get; set; }

        /// <summary>
        /// Gets or sets value indicating the back-color to set on cells with an error
        /// </summary>
        public Color ErrorBackColor { get; set; }

        /// <summary>
        /// Gets or sets value indicating the fore-color to set on cells with an error
        /// </summary>
        public Color ErrorForeColor { get; set; }

        /// <summary>
        /// Gets or sets the width in pixels of the section divider in the cell header region of the grid
        /// </summary>
        public int GridSectionDividerWidth { get; set; }

        /// <summary>
        /// Gets or sets the height in pixels of the grid's header
        /// </summary>
        public int HeaderHeight
        {
            // Falls back to the theme height of 42 pixels and caches it, so the getter never
            // returns an unset value.
            get => _headerHeight ?? (_headerHeight = Theme.GRID_HEADER_HEIGHT).Value;
            set => _headerHeight = value;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the grid's headers are visible and can be seen by the user
        /// </summary>
        public bool? HeadersVisible { get; set; }

        /// <summary>
        /// Gets or sets the maximum number of rows the grid will allow for new entry
        /// </summary>
        public int MaxRows
        {
            // An unset limit reads as int.MaxValue, meaning no practical cap on new rows.
            get => _maxRows ?? int.MaxValue;
            set => _maxRows = value;
        }

        /// <summary>
        /// Gets or sets the minimum number of pixels between rows to allow
        /// </summary>
        public int? MinimumRowHeight { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the grid supports multiple rows being selected at one time
        /// </summary>
        public bool MultiSelect { get; set; }

        /// <summary>
        /// Gets or sets the count of column groupings being displayed on the grid
        /// </summary>
        public int? NumColumnGroups { get; set; }

        /// <summary>
        /// Gets the number of columns being displayed
        /// </summary>
        public int NumColumns => Columns.Count;

        /// <summary>
        /// Gets or sets the number of columns to allow in a group or column grouping
        /// </summary>
        public int? NumColumnsInAGroup { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether control is read only
        /// </summary>
        public override bool ReadOnly
        {
            // ReadOnly is applied to the base before the dependent flags, because their setters
            // read ReadOnly when storing.
            get => base.ReadOnly;
            set
            {
                base.ReadOnly = value;
                // Turning ReadOnly off does not turn the dependent flags back on; callers must set
                // them again.
                if (value)
                {
                    // Clears every editing feature at once; each setter also sees ReadOnly as true
                    // now, so they stay false.
                    AllowDeleteRows = AllowNewRows = TurboMode = false;
                }
            }
        }

        /// <summary>
        /// Gets or sets the height in pixels of a row in the grid
        /// </summary>
        public int RowHeight { get; set; }

        /// <summary>
        /// Gets or sets the type of scrollbars the grid will display
        /// </summary>
        public ScrollBars ScrollBars { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the grid runs in turbo mode
        /// </summary>
        public bool TurboMode
        {
            // An unset value reads as false.
            get => _turboMode.IsNullableTrue();
            // Non-short-circuit AND; the result is true only when the grid is editable and value
            // is true.
            set => _turboMode = !ReadOnly & value;
        }
    }
}
