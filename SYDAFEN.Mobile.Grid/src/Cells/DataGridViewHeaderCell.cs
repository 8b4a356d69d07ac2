/*
 * Header cell for a column that takes its alignment, font and text from the column and always sits
 * at row 0, Y 0 with the grid's header height. CellBounds spans the column's full bounds length
 * from OwningColumn.X, while ViewBounds uses the visible Width from ViewX. DrawString splits the
 * label into lines, stacks them centred vertically, and starts every line at the X of the widest
 * one.
 */
using SYDAFEN.Common.Utility.Numerics;
using SYDAFEN.Common.Utility.Strings;
using SYDAFEN.Mobile.Grid.Columns;
using SYDAFEN.Mobile.Grid.Enums;
using SYDAFEN.Mobile.Grid.Panels;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DataGridViewColumn = SYDAFEN.Mobile.Grid.Columns.DataGridViewColumn;

namespace SYDAFEN.Mobile.Grid.Cells
{
    public class DataGridViewHeaderCell : DataGridViewCell
    {
        public DataGridViewHeaderCell(DataGridViewColumn owningColumn, DataGridViewPanel owningPanel) : base(owningColumn, owningPanel)
        {
            // Header settings are copied into the cell's own style, so they override the column's
            // default cell style from then on.
            Style.Alignment = owningColumn.HeaderAlignment;
            Style.Font = owningColumn.HeaderFont;
            Value = owningColumn.Label;
        }

        public override Rectangle CellBounds
        {
            get { return new Rectangle(OwningColumn.X, Y, OwningColumn.Bounds.Length, DataGridView.ColumnHeadersHeight); }
        }

        public override int Height
        {
            get { return DataGridView.ColumnHeadersHeight; }
        }

        public override int RowIndex
        {
            get { return 0; }
        }

        public override string Text
        {
            get { return OwningColumn.Label; }
        }

        public override object Value
        {
            get
            {
                return _Value;
            }
            set
            {
                if (_Value != value)
                {
                    _Value = value;
                    // _Text is rebuilt from FormattedValue on each real change, and stays null
                    // when there is nothing to format.
                    _Text = FormattedValue != null ? FormattedValue.ToString() : null;
                }
            }
        }

        public override Rectangle ViewBounds
        {
            get { return new Rectangle(OwningColumn.ViewX, Y, OwningColumn.Width, DataGridView.ColumnHeadersHeight); }
        }

        public override int Y
        {
            get { return 0; }
        }

        /// <summary>
        /// Each line is measured with the column's header font, but drawn with Style.Font, which
        /// the constructor sets to that same font.
        /// </summary>
        public override void DrawString(Point offset, Graphics graphics, Color foreColor, HorizontalAlignment? horizontalAlignment)
        {
            String[] substrings = Text.LineStrings().ToArray();
            RectangleF[] rects =
              substrings.Select(substring => TextRectangle(TextSize(graphics, OwningColumn.HeaderFont, substring), horizontalAlignment)).ToArray();

            float maxRectangleWidth = rects.Max(rect => rect.Width);
            RectangleF widestRectangle = rects.First(rect => rect.Width.FloatingPointEqual(maxRectangleWidth));
            rects[0].Y = (Height - rects.Sum(rect => rect.Height)) / 2;
            rects[0].X = offset.X + widestRectangle.X;

            for (int index = 1; index < rects.Length; index++)
            {
                // Each following line starts where the one above ends, so the second line in that
                // example lands at Y 20.
                rects[index].Y = rects[index - 1].Y + rects[index - 1].Height;
                // All lines share the first line's X, which comes from the widest line, so shorter
                // lines are not aligned on their own.
                rects[index].X = rects[0].X;
            }

            for (int index = 0; index < substrings.Length; index++)
            {
                graphics.DrawString(substrings[index], Style.Font, DataGridView.ForegroundBrushes[foreColor], rects[index], DataGridView.StringFormat);
            }
        }
    }
}
