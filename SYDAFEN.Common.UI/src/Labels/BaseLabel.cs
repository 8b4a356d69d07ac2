namespace SYDAFEN.Common.UI.Labels
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Extensions;

    /// <summary>
    /// The BaseLabel will change color when it gets focus. This is a display only 
    /// control, it cannot receive focus from keyboard/mouse
    /// </summary>
    public class BaseLabel : Label
    {
        private Color _backColor;
        private Color _foreColor;
        
        /// <summary>
        /// Clicks are swallowed, so the label never raises Click.
        /// </summary>
        protected override void OnClick( EventArgs e )
        {
        }

        protected override void OnGotFocus( EventArgs e )
        {
            // The colours are saved before the focus colours are applied, so focus loss can
            // restore them.
            _backColor = BackColor;
            _foreColor = ForeColor;
            base.OnGotFocus( e );
            Borders.SetFocusColor( this );
        }

        protected override void OnLostFocus( EventArgs e )
        {
            base.OnLostFocus( e );
            Borders.SetNormalColor( this, _backColor, _foreColor );
        }
    }
}
