/*
 * Label that ignores clicks and shows focus colors while focused, restoring its earlier colors
 * when focus is lost.
 */
using System.Windows.Forms;
using SYDAFEN.Common.UI.Extensions;

namespace SYDAFEN.Common.UI.Labels
{
    public class BaseLabel : Label
    {
        private System.Drawing.Color _backColor;
        private System.Drawing.Color _foreColor;

        /// <summary>
        /// Because this empty override does not call base.OnClick, Click handlers are not raised.
        /// </summary>
        protected override void OnClick(System.EventArgs e)
        {
        }

        protected override void OnGotFocus(System.EventArgs e)
        {
            // The colors are captured before SetFocusColor changes them, so that OnLostFocus can
            // put them back.
            _backColor = BackColor;
            _foreColor = ForeColor;

            base.OnGotFocus(e);
            this.SetFocusColor();
        }

        protected override void OnLostFocus(System.EventArgs e)
        {
            base.OnLostFocus(e);
            this.SetNormalColor(_backColor, _foreColor);
        }
    }
}
