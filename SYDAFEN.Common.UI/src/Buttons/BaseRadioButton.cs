/*
 * A radio button that wires its own focus and click events to empty virtual handlers, so
 * subclasses react by overriding them; HotKeyPress is a further empty hook.
 */
using System;
using System.Windows.Forms;

namespace SYDAFEN.Common.UI.Buttons
{
    public class BaseRadioButton : RadioButton
    {
        public BaseRadioButton()
        {
            GotFocus += OnGotFocus;
            LostFocus += OnLostFocus;
            Click += OnClick;
        }

        public virtual void HotKeyPress(int key) { }

        protected virtual void OnClick(object sender, EventArgs e)
        {

        }

        protected virtual void OnGotFocus(object sender, EventArgs e)
        {

        }

        protected virtual void OnLostFocus(object sender, EventArgs e)
        {

        }
    }
}
