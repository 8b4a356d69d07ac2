/*
 * A check box that keeps its own colours while it has focus: on focus gain it saves the current
 * back and fore colours and lets Borders apply focus colouring, and on focus loss it hands the
 * saved pair back to Borders. Both handlers are virtual and wired in the constructor, so a
 * subclass that overrides them replaces this save-and-restore.
 */
using System.Drawing;
using System.Windows.Forms;
using SYDAFEN.Common.UI.Extensions;
using SYDAFEN.Common.UI.Tools;
using SYDAFEN.Common.Processor.View.Metadata.Core;
using SYDAFEN.Common.UI.EventAggregator.UndoRedo;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Undo;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.UI.Core;
using System;
using SYDAFEN.Common.Utility.Extensions;
using SYDAFEN.Common.Utility.Logging;

namespace SYDAFEN.Common.UI.Checkboxes
{
    public class BaseCheckBox : CheckBox
    {

        private Color _backColor;
        private Color _foreColor;

        protected BaseCheckBox()
        {
            GotFocus += OnGotFocus;
            LostFocus += OnLostFocus;
        }

        protected virtual void OnGotFocus(object sender, System.EventArgs e)
        {
            _backColor = BackColor;
            _foreColor = ForeColor;

            Borders.SetFocusColor(this);
        }

        protected virtual void OnLostFocus(object sender, System.EventArgs e)
        {
            Borders.SetNormalColor(this, _backColor, _foreColor);
        }
    }
}
