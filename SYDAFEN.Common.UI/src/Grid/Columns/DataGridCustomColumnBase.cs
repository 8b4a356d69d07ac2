using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.Grid.b2kuiGrid;
using SYDAFEN.Common.UI.Grid.Core;

namespace SYDAFEN.Common.UI.Grid.Columns
{
    /// <summary>
    /// Base of the columns that DataGridBase adds: an editable column that knows its grid.
    /// </summary>
    public abstract class DataGridCustomColumnBase : EditableColumnBase
    {
        protected DataGridCustomColumnBase()
        {
        }

        protected DataGridCustomColumnBase(ColumnMetadata metadata) : base(metadata)
        {
        }

        /// <summary>
        /// The grid the column was added to.
        /// </summary>
        public DataGridBase DataGrid { get; set; }
    }
}
