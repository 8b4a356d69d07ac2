/*
 * Event arguments that carry a single row index.
 */
using System;

namespace SYDAFEN.Common.UI.Grid.Events
{
    public class RowEventArgs : EventArgs
    {
        public int RowIndex { get; set; }
    }
}
