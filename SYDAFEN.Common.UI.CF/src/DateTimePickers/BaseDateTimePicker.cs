/*
 * Gives a date-time picker the theme focus colours while it has focus and puts back, when focus
 * leaves, the colours it had on entry. The colours saved by OnGotFocus are the ones OnLostFocus
 * restores, so an override that skips the base OnGotFocus restores empty Color values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.UI.Extensions;
using SYDAFEN.Common.UI.Tools;

namespace SYDAFEN.Common.UI.DateTimePickers
{
    public class BaseDateTimePicker : DateTimePicker
    {
        private Color _backColor;
        private Color _foreColor;

        protected BaseDateTimePicker()
        {
			Initialize();
        }

        #region Operations

        protected virtual void Initialize()
        {
            // Wired once from the constructor; an override of Initialize that skips the base call
            // leaves the colour swap unhooked.
            GotFocus += OnGotFocus;
            LostFocus += OnLostFocus;
        }

        protected virtual void OnGotFocus(object sender, EventArgs e)
        {
            _backColor = BackColor;
            _foreColor = ForeColor;
			this.SetFocusColor();
        }

        protected virtual void OnLostFocus(object sender, EventArgs e)
        {
            this.SetNormalColor(_backColor, _foreColor);
        }

        #endregion
    }
}
