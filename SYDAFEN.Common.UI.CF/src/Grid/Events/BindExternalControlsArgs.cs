/*
 * Event data that carries one grid row's item together with its row index.
 */
using System;

namespace SYDAFEN.Common.UI.Grid.Events
{
    public class BindExternalControlsArgs<T> : EventArgs
    {
        public T Item { get; set; }
        public int RowIndex { get; set; }
    }
}
