/*
 * Declares delegate signatures for drawing grid rows and checking grid cells.
 */
namespace SYDAFEN.Mobile.UI.Grids.Core
{
    public delegate void RowDrawHandler(int row, int rowY);
    public delegate void CheckCellEventHandler(object sender, DataGridEnableEventArgs e);
}
