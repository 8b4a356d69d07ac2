/*
 * Cells that report value changes through CellValueChanged.
 */
using System;

namespace SYDAFEN.BaseStation.Grid.Core.Cell
{
    public interface ICustomCell
    {
        #region Events

        event EventHandler CellValueChanged;

        #endregion Events
    }
}
