/*
 * A text box that shows a focus colour while it has focus and puts back the colours it saved when
 * it lost focus. Blur reapplies _BackColor and _ForeColor. So while the box is focused, the
 * ReadOnly setter writes the read-only colour into that saved slot rather than onto the control.
 * The change then appears when focus leaves.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.UI.Extensions;

namespace SYDAFEN.Common.UI.Textboxes
{
    public class BaseTextBox : TextBox
    {
        /// <summary>
        /// Colours captured on focus and reapplied on blur. A subclass that changes colour while
        /// focused must write here, or blur will undo the change.
        /// </summary>
        protected Color _BackColor;

        protected Color _ForeColor;

        private Color _ReadOnlySavedBackColor;

        public BaseTextBox()
        {
            GotFocus += OnGotFocus;

            LostFocus += OnLostFocus;
        }

        public new bool ReadOnly
        {
            get { return base.ReadOnly; }
            set
            {
                // Setting the same value again does nothing, so the saved colour is not
                // overwritten with the read-only colour.
                if (value != base.ReadOnly)
                {
                    base.ReadOnly = value;
                    if (value)
                    {
                        // While focused, the colour to put back on blur is the one saved on focus.
                        _ReadOnlySavedBackColor = Focused ? _BackColor : BackColor;
                        if (Focused)
                            _BackColor = Theme.ReadOnlyBackColor;
                        else
                            BackColor = Theme.ReadOnlyBackColor;
                    }
                    else if (Focused)
                        _BackColor = _ReadOnlySavedBackColor;
                    else
                        BackColor = _ReadOnlySavedBackColor;
                }
            }
        }

        protected virtual void OnGotFocus(object sender, EventArgs e)
        {
            _BackColor = BackColor;
            _ForeColor = ForeColor;

            this.SetFocusColor();
            SelectAll();
        }

        protected virtual void OnLostFocus(object sender, EventArgs e)
        {
            this.SetNormalColor(_BackColor, _ForeColor);
        }
    }
}
