/*
 * A horizontal scroll bar, built on the Windows Forms HScrollBar, that keeps a reference to the
 * grid it belongs to.
 */
using SYDAFEN.Mobile.Grid.Core;
using System.Windows.Forms;
using DataGridView = SYDAFEN.Mobile.Grid.Core.DataGridView;

namespace SYDAFEN.Mobile.Grid.Scrollbars
{
    public class HorizontalScrollBar : HScrollBar
    {
        #region Fields
        /// <summary>
        /// The field is protected, so derived scroll bars can reach the owning grid through it.
        /// </summary>
        protected DataGridView _DataGridView;
        #endregion Fields

        public HorizontalScrollBar(DataGridView dataGridView)
        {
            _DataGridView = dataGridView;
        }
    }
}
