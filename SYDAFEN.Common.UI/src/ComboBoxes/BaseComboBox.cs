/*
 * A combo box that saves its colors on gaining focus, shows focus colors, and restores the saved
 * colors on losing focus.
 */
using SYDAFEN.Common.UI.Extensions;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SYDAFEN.Common.UI.ComboBoxes
{
    public class BaseComboBox : ComboBox
    {
        private Color _backColor;
        private Color _foreColor;

        public BaseComboBox()
        {
            GotFocus += OnGotFocus;
            LostFocus += OnLostFocus;
        }

        protected virtual void OnGotFocus(object sender, EventArgs e)
        {
            // Saved first, because SetFocusColor overwrites them and OnLostFocus restores them.
            _backColor = BackColor;
            _foreColor= ForeColor;
            this.SetFocusColor();
        }

        protected virtual void OnLostFocus(object sender, EventArgs e)
        {
            this.SetNormalColor(_backColor, _foreColor);
        }
    }
}
