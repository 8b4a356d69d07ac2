/*
 * Builds one table style for an owning data grid. StartColumns clears the owner's table styles,
 * AddTextCol appends read-only text columns to Styles, and FinalizeColumns sets the style's
 * mapping name and adds it to the owner. The mapping name is applied only at FinalizeColumns, so
 * columns can be added before the style is bound to a table.
 */
namespace SYDAFEN.Common.UI.Grid.Core
{
    using System.Drawing;
    using System.Windows.Forms;

    using SYDAFEN.Common.UI.Grid.Columns;

    internal class Grid
    {
        /// <summary>
        /// Static, so one value is shared by every Grid instance.
        /// </summary>
        public static Color _AltRowColor = Color.Green;

        private readonly string _mapping;

        private readonly DataGridBase _owner;

        public Grid(DataGridBase owner, string mapping)
        {
            _owner = owner;
            Styles = new DataGridTableStyle();
            _mapping = mapping;
        }

        public DataGridTableStyle Styles { get; private set; }

        public void AddTextCol(string field, string caption, string format, int width, bool enabled)
        {
            // ReadOnly is true for every column added here, null values display as an empty
            // string, and the width goes through Width first.
            var col = new DataGridCustomTextBoxColumn
                          {
                              DataGrid = _owner,
                              Format = format,
                              FormatInfo = null,
                              HeaderText = caption,
                              MappingName = field,
                              NullText = string.Empty,
                              Width = Width(width),
                              ReadOnly = true
                          };

            Styles.GridColumnStyles.Add(col);
        }

        public void FinalizeColumns()
        {
            Styles.MappingName = _mapping;
            _owner.TableStyles.Add(Styles);
        }

        public void StartColumns()
        {
            // Removes any table styles the owner already holds, including one added by an earlier
            // FinalizeColumns call.
            _owner.TableStyles.Clear();
        }

        /// <summary>
        /// Doubles the requested width: 40 becomes 80.
        /// </summary>
        public static int Width(int w)
        {
            return w * 2;
        }
    }
}
