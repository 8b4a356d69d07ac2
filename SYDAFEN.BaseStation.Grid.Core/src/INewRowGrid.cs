using System.Windows.Forms;

namespace SYDAFEN.BaseStation.Grid.Core
{
    /// <summary>
    /// Grid whose new-row line holds no item under Mono: a cell about to set a value there has the
    /// grid add the line's item first.
    /// </summary>
    internal interface INewRowGrid
    {
        DataGridViewCell AddNewRowItem();
    }
}
