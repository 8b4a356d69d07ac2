/*
 * Grid-editing TextBox that selects all its text and takes focus colours on focus, then restores
 * the colours it had before.
 */
using System.Drawing;
using SYDAFEN.Common.UI.Extensions;
using SYDAFEN.Common.UI.Grid.Core;

namespace SYDAFEN.Common.UI.Textboxes
{
    public class GridTextBox : System.Windows.Forms.TextBox
    {
        public DataGridBase Grid { get; set; }

        protected override void OnGotFocus(System.EventArgs e)
        {
            base.OnGotFocus(e);
            // The colours are saved before SetFocusColor runs so OnLostFocus can restore them; in
            // the other order the focus colours would be saved instead.
            _backColor = BackColor;
            _foreColor = ForeColor;
            this.SetFocusColor();
            SelectAll();
        }

        protected override void OnLostFocus(System.EventArgs e)
        {
            base.OnLostFocus(e);
            this.SetNormalColor(_backColor, _foreColor);
        }

        private Color _backColor;

        private Color _foreColor;
    }
}
