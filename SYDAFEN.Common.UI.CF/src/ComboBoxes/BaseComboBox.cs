/*
 * A combo box with the same focus colour save-and-restore as the other base controls, plus a
 * FindString that matches a text against each item's display text. Items are compared directly as
 * strings. When the items are of another type that has a string property named by DisplayMember,
 * that property is compared instead.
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
using SYDAFEN.Common.Utility.Reflection;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.Processor.View.Core;
using SYDAFEN.Common.Utility.Logging;
using SYDAFEN.Common.UI.Core;
using System;
using System.Linq;
using System.Reflection;

namespace SYDAFEN.Common.UI.ComboBoxes
{
    /// <summary>
    /// A base combo box for common clean up when we get focus
    /// </summary>
    public class BaseComboBox : ComboBox
    {
        private Color _backColor;
        private Color _foreColor;
        private static readonly Type _StringType = typeof(string);

        public BaseComboBox()
        {
            GotFocus += OnGotFocus;
            LostFocus += OnLostFocus;
        }

        /// <summary>
        /// Returns the index of the first exact, case-sensitive match, or -1 when none matches; a
        /// null value returns 0 without searching. Example: with items "a","b" and value "b", the
        /// loop ends with result 2 and found true, giving index 1. An empty list gives -1.
        /// </summary>
        public int FindString(string value)
        {
            var result = 0;

            if (value != null)
            {
                var found = false;
                
                // The member type is taken from the last item, so items are assumed to share one
                // type; an empty list falls back to the string type.
                var itemsType = Items.Count == 0 ? _StringType : Items.Cast<object>().Last().GetType();

                // GetProperty with a string return type gives null when DisplayMember names no
                // string property, and then each item is cast to string.
                var displayProperty = itemsType == _StringType ? null : itemsType.GetProperty(DisplayMember, _StringType);
                
                while (!found && result < Items.Count)
                {
                    var item = Items[result++];
                
                    found = value == (displayProperty != null ? Reflector.GetValue<string>(item, displayProperty) : (string)item);
                }
                
                result = found ? result - 1 : -1;
            }

            return result;
        }

        protected virtual void OnGotFocus(object sender, EventArgs e)
        {
            _backColor = BackColor;
            _foreColor = ForeColor;

            Borders.SetFocusColor(this);
        }

        protected virtual void OnLostFocus(object sender, EventArgs e)
        {
            Borders.SetNormalColor(this, _backColor, _foreColor);
        }
    }
}
