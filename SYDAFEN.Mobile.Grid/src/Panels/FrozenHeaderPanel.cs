/*
 * A header panel for the frozen columns, with no behaviour beyond the inherited HeaderPanel.
 */
using SYDAFEN.Mobile.Grid.Cells;
using System.Windows.Forms;

namespace SYDAFEN.Mobile.Grid.Panels
{
    public class FrozenHeaderPanel : HeaderPanel
    {
        #region Constructors and Destructors
        public FrozenHeaderPanel()
        {
        }
        #endregion Constructors and Destructors
    }
}
