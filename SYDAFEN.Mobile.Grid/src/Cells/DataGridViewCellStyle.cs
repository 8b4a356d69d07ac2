/*
 * Holds one cell's display settings, where an unset back or fore color falls back to the owning
 * column's color and an unset font falls back to the column's default cell style font. A color
 * setter stores an override only when the new value differs from the current effective color, and
 * the fore color setter also refreshes ForeColorArgb.
 */
using SYDAFEN.Mobile.Grid.Columns;
using System.Drawing;
using System.Windows.Forms;
using DataGridViewColumn = SYDAFEN.Mobile.Grid.Columns.DataGridViewColumn;

namespace SYDAFEN.Mobile.Grid.Cells
{
    public class DataGridViewCellStyle
    {
        protected Font _Font;
        private Color? _backColor;
        private Color? _foreColor;

        public DataGridViewCellStyle(DataGridViewColumn owningColumn, DataGridViewCell cell)
        {
            OwningColumn = owningColumn;
            Cell = cell;
        }


        public HorizontalAlignment? Alignment { get; set; }

        public Color BackColor
        {
            get { return _backColor ?? OwningColumn.BackColor; }
            set
            {
                // Assigning the color the cell already shows, such as the inherited column color,
                // stores nothing, so _backColor stays null and the cell keeps following the
                // column.
                if (BackColor != value)
                {
                    _backColor = value;
                }
            }
        }

        public DataGridViewCell Cell { get; set; }

        public virtual Font Font
        {
            // The column font is copied into _Font on first read, so later changes to the column's
            // default font do not reach this cell.
            get { return _Font ?? (_Font = OwningColumn.DefaultCellStyle.Font); }
            set { _Font = value; }
        }

        public Color ForeColor
        {
            get { return _foreColor ?? OwningColumn.ForeColor; }
            set
            {
                if (value != ForeColor)
                {
                    _foreColor = value;
                    // ForeColorArgb changes only here, so it stays 0 while the fore color is
                    // inherited from the column.
                    ForeColorArgb = ForeColor.ToArgb();
                }
            }
        }

        public int ForeColorArgb { get; private set; }

        public string Format { get; set; }

        public DataGridViewColumn OwningColumn { get; set; } // Looks at metadata for this guy
    }
}
