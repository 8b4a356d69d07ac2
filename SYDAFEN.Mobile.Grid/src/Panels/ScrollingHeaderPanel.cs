/*
 * A header panel for the scrolling columns. It restricts which cell may become its view origin.
 */
using SYDAFEN.Mobile.Grid.Cells;
using System.Windows.Forms;
using DataGridViewCell = SYDAFEN.Mobile.Grid.Cells.DataGridViewCell;

namespace SYDAFEN.Mobile.Grid.Panels
{
    public class ScrollingHeaderPanel : HeaderPanel
    {
        #region Public Properties
        public override DataGridViewCell ViewOrigin
        {
            get
            {
                return base.ViewOrigin;
            }
            set
            {
                // Origins past the last scrolling-panel column are dropped without any error. With
                // a maximum of 5, an origin at panel column 7 leaves the current origin unchanged.
                if (value.PanelColumnIndex <= DataGridView.MaxScrollingPanelColumnIndex)
                {
                    base.ViewOrigin = value;
                }
            }
        }
        #endregion Public Properties

        #region Constructors and Destructors
        public ScrollingHeaderPanel()
        {
        }
        #endregion Constructors and Destructors
    }
}
