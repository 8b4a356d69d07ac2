using System;
using System.Drawing;
using System.Data;
using System.Security.Permissions;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace SYDAFEN.Common.UI.Grid.b2kuiGrid
{
    /// <summary>
    /// 自定义列基类
    /// </summary>
    public abstract class CustomColumnBase : DataGridTextBoxColumn
    {
        private StringFormat _stringFormat;

        /// <summary>
        ///  Gets or sets a value indicating whether it is possible to edit the Value.
        ///  If you have a DataGrid, use the ColumnsStyle.ReadOnly property instead.
        /// </summary>		
        public override bool ReadOnly { get { return true; } set { } }

        /// <summary>
        /// What value do we substitue in case of a null cell. Normally this is just
        /// NullText, but sometimes we prefer to give a numeric value to avoid exceptions.
        /// </summary>
        public virtual object NullValue
        {
            get { return NullText; }
            // The value is stored as its string form, so setting 0 later reads back as the string
            // "0", and a null value cannot be converted here.
            set { NullText = value.ToString(); }
        }
        /// <summary>
        /// Gets or sets the alignment of the text within the cell. The primary Alignment
        /// property uses "Horizontal" text alignment.  We should allow both.
        /// </summary>
        public StringFormat StringFormat
        {
            get
            {
                // Created lazily. The first access also resets Alignment to Left, overwriting any
                // alignment set on the column before then.
                if (_stringFormat == null)
                {
                    _stringFormat = new StringFormat();
                    Alignment = HorizontalAlignment.Left;
                }
                return _stringFormat;
            }
        }

        /// <summary>
        /// 获取字段序号
        /// </summary>
        public int ColumnOrdinal { get { return DataGridTableStyle.GridColumnStyles.IndexOf(this); } }

        /// <summary>
        /// 所属的DataGrid
        /// </summary>
        public DataGrid Owner { get { return DataGridTableStyle.DataGrid; } }

        /// <summary>
        /// Get the value of the cell as a string.
        /// </summary>
        /// <param name="rowNum">rowNumber</param>
        /// <returns>value or empty string</returns>
        public string GetStringValue(int rowNum)
        {
            // Convert.ToString turns null and DBNull into an empty string, which the numeric
            // getters treat as "no value".
            return Convert.ToString(GetCellValue(rowNum));
        }

        /// <summary>
        /// Get the value of the cell as a Int32.
        /// </summary>
        /// <param name="rowNum">rowNumber</param>
        /// <returns>value or 0</returns>
        public int GetIntValue(int rowNum)
        {
            int intval = 0;
            // Any parse failure, including overflow, is swallowed and 0 is returned, so "abc",
            // "12.5" and "2147483648" all read as 0, just like a real zero.
            try
            {
                string val = GetStringValue(rowNum);
                if (val.Length > 0)
                {
                    intval = Int32.Parse(val,
                        CultureInfo.InvariantCulture.NumberFormat);
                }
            }
            catch { }
            return intval;
        }

        /// <summary>
        /// Get the value of the cell as a Int32.
        /// </summary>
        /// <param name="rowNum">rowNumber</param>
        /// <returns>value or 0</returns>
        public int? GetNullIntValue(int rowNum)
        {
            int? intval = null;
            // Unlike GetIntValue, an empty or unparseable cell gives null, so it can be told apart
            // from a stored 0.
            try
            {
                string val = GetStringValue(rowNum);
                if (val.Length > 0)
                {
                    intval = Int32.Parse(val,
                        CultureInfo.InvariantCulture.NumberFormat);
                }
            }
            catch { }
            return intval;
        }

        /// <summary>
        /// Get the value of the cell as a Single.
        /// </summary>
        /// <param name="rowNum">rowNumber</param>
        /// <returns>value or 0</returns>
        public float GetFloatValue(int rowNum)
        {
            float floatval = 0.0f;
            // Parsing uses the invariant culture whatever the cell's display format, so "2.5"
            // reads as 2.5. Failures are swallowed and give 0.
            try
            {
                string val = GetStringValue(rowNum);
                if (val.Length > 0)
                {
                    floatval = Single.Parse(val,
                        CultureInfo.InvariantCulture.NumberFormat);
                }
            }
            catch { }
            return floatval;
        }

        /// <summary>
        /// Get the value of the cell as a Single.
        /// </summary>
        /// <param name="rowNum">rowNumber</param>
        /// <returns>value or 0</returns>
        public float? GetNullFloatValue(int rowNum)
        {
            float? floatval = null;
            try
            {
                string val = GetStringValue(rowNum);
                if (val.Length > 0)
                {
                    floatval = Single.Parse(val,
                        CultureInfo.InvariantCulture.NumberFormat);
                }
            }
            catch { }
            return floatval;
        }

        /// <summary>
        /// Get the value for this cell from the underlying datasource
        /// </summary>
        /// <param name="rowNum">rowNumber</param>
        /// <returns>object value</returns>
        public virtual object GetCellValue(int rowNum)
        {
            // The binding manager is cast with `as`; if it is not a CurrencyManager, the overload
            // below receives null and returns null.
            CurrencyManager source = Owner.BindingContext[Owner.DataSource] as CurrencyManager;
            return GetCellValue(source, rowNum);
        }

        /// <summary>
        /// This is marked as internal so that the CustomDataGrid can implement a
        /// specific version to avoid calls for all columns rather than each column
        /// hitting the store for many updates.
        /// </summary>
        /// <param name="source">CurrencyManager</param>
        /// <param name="rowNum">rowNumber</param>
        /// <returns>object value</returns>
        internal virtual object GetCellValue(CurrencyManager source, int rowNum)
        {
            if (source != null)
            {
                // rowNum is not checked here; it must be a valid index into source.List.
                return PropertyDescriptor.GetValue(source.List[rowNum]);
            }
            return null;
        }

        /// <summary>
        /// Set the value for this cell in the underlying datasource.  This does
        /// NOT commit the change in the source.  Commit should be called to push
        /// these changes back to the source.
        /// </summary>
        /// <param name="rowNum">rowNumber</param>
        /// <param name="value">object value</param>
        public virtual void SetCellValue(int rowNum, object value)
        {
            CurrencyManager source = Owner.BindingContext[Owner.DataSource] as CurrencyManager;
            // The value is written into the list item only; no edit is ended or committed.
            SetCellValue(source, rowNum, value);
            // Repaints the column so the new value shows without waiting for another redraw.
            Invalidate();
        }

        /// <summary>
        /// This is marked as internal so that the CustomDataGrid can implement a
        /// specific version to avoid calls for all columns rather than each column
        /// hitting the store for many updates. 
        /// </summary>
        /// <param name="source">CurrencyManager</param>
        /// <param name="rowNum">rowNumber</param>
        /// <param name="value">set value</param>
        internal virtual void SetCellValue(CurrencyManager source, int rowNum, object value)
        {
            if (source != null)
            {
                PropertyDescriptor.SetValue(source.List[rowNum], value);
            }
        }

        /// <summary>
        /// Turn the cell value into a string for rendering. We don't handle mapping.
        /// </summary>
        /// <param name="cellData">Value</param>
        /// <returns></returns>
        protected virtual string FormatText(object cellData)
        {
            string displayString;
            // DBNull is treated like null, so database nulls show NullText.
            if (cellData == null || DBNull.Value == cellData)
            {
                displayString = NullText;
            }
            else if (cellData is IFormattable)
            {
                // Uses the column's Format and FormatInfo. For example, a decimal 1234.5 with
                // Format "N2" shows with two decimals.
                displayString = ((IFormattable)cellData).ToString(Format, FormatInfo);
            }
            else if (cellData is IConvertible)
            {
                // Types that convert but do not format, such as string or bool, ignore Format.
                displayString = ((IConvertible)cellData).ToString(FormatInfo);
            }
            else
            {
                displayString = cellData.ToString();
            }
            return displayString;
        }

        /// <summary>
        /// Aligns the content of a cell within its bounds.
        /// </summary>
        /// <param name="alignThis">The size of the thing to be aligned</param>
        /// <param name="withinThis">The bounds you want to align inside</param>
        /// <param name="align">The kind of alignment you want to apply</param>
        /// <returns>The new bounds of the content</returns>
        protected static Rectangle AlignContentWithinCell(Size alignThis, Rectangle withinThis, ContentAlignment align)
        {
            if ((align & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0)
            {
                // Example: a cell 100 wide and content 40 wide moves the content 60 to the right.
                // The vertical position is never changed.
                withinThis.X += (withinThis.Width - alignThis.Width);
            }
            else if ((align & (ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter)) != 0)
            {
                // Integer division truncates: a spare width of 61 shifts the content by 30.
                withinThis.X += (withinThis.Width - alignThis.Width) / 2;
            }
            return withinThis;
        }
    }
}
