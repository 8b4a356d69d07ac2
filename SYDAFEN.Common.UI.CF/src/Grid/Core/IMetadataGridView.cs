/*
 * Adds read-only and enabled state, ending the current cell edit, and F5 navigation to the grid
 * contract.
 */
namespace SYDAFEN.Common.UI.Grid.Core
{
    public interface IMetadataGridView : IDataGridView
    {
        bool ReadOnly { get; set; }

        void EndCurrentCellEdit();

        void SetEnabled(bool enabled);

        void NavigateToF5View();
    }
}
