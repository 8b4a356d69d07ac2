/*
 * Holds one shared sentinel cell at row and column -1, standing for no cell.
 */
using System.Windows.Forms;

namespace SYDAFEN.Common.UI.Grid.Core
{
    public static class DataGridExtensions
    {
        public static readonly DataGridCell NullCell = new DataGridCell(-1, -1);
    }
}
