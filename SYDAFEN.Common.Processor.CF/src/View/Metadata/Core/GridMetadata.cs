/*
 * Describes a grid's layout and editing options for the view layer, with defaults set in the
 * constructor. ReadOnly governs the editing flags. Turning it on forces AllowNewRows,
 * AllowDeleteRows and TurboMode to false, and while it is on those setters store false whatever
 * value they get. Turning ReadOnly off again does not restore them, so the editing flags must be
 * set after ReadOnly is cleared.
 */
namespace SYDAFEN.Common.Processor.View.Metadata.Core
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Drawing;
    using SYDAFEN.Common.Utility.Extensions;

    public class GridMetadata : ControlMetadata
    {
        private bool       _allowDeleteRows;
        private bool       _allowNewRows;
        /// <summary>
        /// Null until set; the HeaderHeight getter fills in 42.
        /// </summary>
        private int?       _headerHeight;
        /// <summary>
        /// Null means no row limit.
        /// </summary>
        private int?       _maxRows;
        /// <summary>
        /// Null until TurboMode is set.
        /// </summary>
        private bool?      _turboMode;

        public GridMetadata()
        {
            // These run before ReadOnly = false further down, which does not restore them, so they
            // only stay true if ReadOnly starts out false in the base.
            AllowNewRows               = true;
            AllowDeleteRows            = true;
            CellBorderWidth            = 1;
            Columns                    = new List<ColumnMetadata>();
            DefaultAlignment           = HorizontalAlignment.Center;
            DefaultFont                = SYDAFEN.Common.Processor.View.Core.Theme.DefaultFont;
            DefaultHeaderAlignment     = HorizontalAlignment.Center;
            DefaultHeaderFont          = SYDAFEN.Common.Processor.View.Core.Theme.DefaultHeaderFont;
            EnableHeaderHeightResizing = true;
            ErrorBackColor             = SYDAFEN.Common.Processor.View.Core.Theme.ErrorBackColor;
            ErrorForeColor             = SYDAFEN.Common.Processor.View.Core.Theme.ErrorForeColor;
            GridSectionDividerWidth    = 2;
            HeaderHeight               = 42;
            HeadersVisible             = true;
            ReadOnly                   = false;
            RowHeight                  = 35;
            ScrollBars                 = ScrollBars.Both;
        }

        public bool AllowDeleteRows
        {
            get
            {
                return _allowDeleteRows;
            }

            set
            {
                _allowDeleteRows = value;
                // Storing the value and then masking it means a true set while ReadOnly is on is
                // saved as false.
                _allowDeleteRows = !ReadOnly && _allowDeleteRows;
            }
        }

        public bool AllowNewRows
        {
            get
            {
                return _allowNewRows;
            }

            set
            {
                _allowNewRows = value;
                // Same masking as AllowDeleteRows.
                _allowNewRows = !ReadOnly && _allowNewRows;
            }
        }

        public int CellBorderWidth { get; set; }

        public string ColumnGroupLabelFormat { get; set; }

        public ICollection<ColumnMetadata> Columns { get; set; }

        public HorizontalAlignment? DefaultAlignment { get; set; }

        public Font DefaultFont { get; set; }

        public HorizontalAlignment? DefaultHeaderAlignment { get; set; }

        public Font DefaultHeaderFont { get; set; }

        public bool EnableHeaderHeightResizing { get; set; }

        public Color ErrorBackColor { get; set; }

        public Color ErrorForeColor { get; set; }

        public int GridSectionDividerWidth { get; set; }

        public int HeaderHeight
        {
            get
            {
                // Assigns 42 to the field on first read if nothing was stored.
                return _headerHeight ?? (_headerHeight = 42).GetValueOrDefault();
            }

            set
            {
                _headerHeight = value;
            }
        }

        public bool? HeadersVisible { get; set; }

        public int MaxRows
        {
            get
            {
                // Unset means unlimited, reported as int.MaxValue.
                return _maxRows ?? int.MaxValue;
            }

            set
            {
                _maxRows = value;
            }
        }

        public int? MinimumRowHeight { get; set; }

        public bool MultiSelect { get; set; }

        public int? NumColumnGroups { get; set; }

        public int NumColumns
        {
            get
            {
                // Counts the current Columns collection, so it changes as columns are added.
                return Columns.Count;
            }
        }

        public int? NumColumnsInAGroup { get; set; }

        public override bool ReadOnly
        {
            get
            {
                return base.ReadOnly;
            }

            set
            {
                base.ReadOnly = value;

                if (value)
                {
                    // The chained assignment sets AllowNewRows, then AllowDeleteRows, then
                    // TurboMode, all to false. Clearing ReadOnly leaves them as they are.
                    TurboMode = AllowDeleteRows = AllowNewRows = false;
                }
            }
        }

        public int RowHeight { get; set; }

        public ScrollBars ScrollBars { get; set; }

        public bool TurboMode
        {
            get
            {
                // The field stays null until set, and the getter converts it with IsNullableTrue.
                return _turboMode.IsNullableTrue();
            }

            set
            {
                // While ReadOnly is on, any value is stored as false.
                _turboMode = ReadOnly ? false : value;
            }
        }
    }
}
