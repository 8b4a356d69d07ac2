/*
 * A text box that saves its colours on focus gain, lets Borders apply focus colouring, restores
 * the colours on focus loss and selects all text on entry. ReadOnly is hidden by a version that
 * also switches the background to the theme read-only colour.
 */
using System.Drawing;
using System.Windows.Forms;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.UI.Extensions;
using SYDAFEN.Common.UI.Tools;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.UI.Core;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using System;
using SYDAFEN.Common.UI.Undo;

namespace SYDAFEN.Common.UI.Textboxes
{
    /// <summary>
    /// A base text box for common clean up when we get focus and when we want to make our
    /// "read only" textboxes read only for all accesses rather than just the Keyboard (aka
    /// TabStop = false).
    /// </summary>
    public class BaseTextBox : TextBox
    {
        protected Color _BackColor;
        protected Color _ForeColor;
        private Color _ReadOnlySavedBackColor;

        public BaseTextBox()
        {
            GotFocus += OnGotFocus;
            LostFocus += OnLostFocus;
        }
        
        /// <summary>
        /// While focused, BackColor shows the focus colour and _BackColor holds the colour to
        /// restore, so the setter edits _BackColor then and the real BackColor otherwise. Example:
        /// switching an unfocused white box to read-only saves white and shows the read-only
        /// colour; switching it back shows white again.
        /// </summary>
        public new bool ReadOnly
        {
            get { return base.ReadOnly; }

            set
            {
                // Setting the current value does nothing, so the saved colour is never overwritten
                // by the read-only colour.
                if (value != base.ReadOnly)
                {
                    base.ReadOnly = value;
                    
                    if (value)
                    {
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

        protected virtual void OnGotFocus(object sender, System.EventArgs e)
        {
            _BackColor = BackColor;
            _ForeColor = ForeColor;

            Borders.SetFocusColor(this);

            SelectAll();
        }

        protected virtual void OnLostFocus(object sender, System.EventArgs e)
        {
            Borders.SetNormalColor(this, _BackColor, _ForeColor);
        }
    }
}
