/*
 * Bundles a cell to make current, an extra action and a mouse-origin flag.
 */
namespace SYDAFEN.Mobile.Grid.Cells
{
    using System;

    public class SetCurrentCellData
    {
        public System.Action AdditonalAction { get; set; }

        public DataGridViewCell Cell { get; set; }

        public bool ThroughMouse { get; set; }
    }
}
