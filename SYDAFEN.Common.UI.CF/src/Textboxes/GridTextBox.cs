/*
 * A grid-owned text box that switches to focus colors and selects all its text on focus, then
 * restores its earlier colors when focus leaves.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using SYDAFEN.Common.UI.Extensions;
using SYDAFEN.Common.UI.Grid.Core;
namespace SYDAFEN.Common.UI.Textboxes
{
    public class GridTextBox : TextBox
    {
        private Color _backColor;
        private Color _foreColor;
        public DataGridBase Grid { get; set; }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Colors are saved before the focus colors are applied, so OnLostFocus can put back
            // what was shown before.
            _backColor = BackColor;
            _foreColor = ForeColor;
            Borders.SetFocusColor(this);
            SelectAll();
        }
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Borders.SetNormalColor(this, _backColor, _foreColor);
        }

    }

}
