/*
 * Carries the column, row index and value for a grid cell being validated, plus a settable Cancel
 * flag.
 */
using System.Windows.Forms;
using SYDAFEN.Common.Utility;
using SYDAFEN.Common.Utility.BaseClass;

namespace SYDAFEN.Common.UI.Grid.b2kuiGrid
{
    public class EditableDataGridCellValidatingEventArgs
    {
        #region Public Properties

        public bool Cancel { get; set; }

        public DataGridColumnStyle Column { get; set; }

        public int RowIndex { get; set; }

        public object Value { get; set; }

        #endregion
    }
}
