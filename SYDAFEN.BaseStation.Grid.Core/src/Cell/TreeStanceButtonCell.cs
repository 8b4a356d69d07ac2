/*
 * Code button cell where the L, D, S and F keys edit a stance value in place. Each key passes the
 * current text, a position (0 for L and D, 2 for S and F) and a template to
 * TreeStanceButton.UpdateStanceText. The result is stored, and the tool tip is set from the
 * matching code. The change notification is held back while the value still holds a '?'. A
 * read-only cell ignores every key press, including ones the base cell would handle.
 */
using SYDAFEN.Common.UI.Buttons;
using SYDAFEN.Common.Utility.Lookup;
using System;
using System.Linq;
using System.Windows.Forms;

namespace SYDAFEN.BaseStation.Grid.Core.Cell
{
    public class TreeStanceButtonCell : CodeButtonCell
    {
        internal override bool TakesKey(Keys keyCode)
        {
            // The Keys values name physical keys, so both letter cases are claimed, along with
            // whatever the base cell takes.
            return keyCode == Keys.L || keyCode == Keys.D || keyCode == Keys.S || keyCode == Keys.F || base.TakesKey(keyCode);
        }

        protected override void OnKeyPress(KeyPressEventArgs e, int rowIndex)
        {
            if (!ReadOnly)
            {
                // The key is assumed handled. The default branch clears the flag so other keys
                // fall through to the base cell.
                e.Handled = true;
                string updated = null;

                switch (e.KeyChar)
                {
                    case 'L':
                    case 'l':
                        updated = TreeStanceButton.UpdateStanceText(Convert.ToString(Value), 0, "L ?");
                        break;
                    case 'D':
                    case 'd':
                        updated = TreeStanceButton.UpdateStanceText(Convert.ToString(Value), 0, "D ?");
                        break;
                    case 'S':
                    case 's':
                        updated = TreeStanceButton.UpdateStanceText(Convert.ToString(Value), 2, "? S");
                        break;
                    case 'F':
                    case 'f':
                        updated = TreeStanceButton.UpdateStanceText(Convert.ToString(Value), 2, "? F");
                        break;
                    default:
                        e.Handled = false;
                        break;
                }

                if (!e.Handled)
                {
                    base.OnKeyPress(e, rowIndex);
                }
                else
                {
                    // Only a changed text is stored. SingleOrDefault gives a null code when none
                    // matches the new value and throws if several do.
                    if (updated != (string)Value)
                    {
                        Value = updated;
                        OnValueChanged(EventArgs.Empty);
                        SetToolTip(Codes.SingleOrDefault(c => c.Value == (string)Value));
                    }
                }
            }
        }

        protected override void OnValueChanged(EventArgs e)
        {
            // A half-entered value such as "L ?" raises no change; only a value without '?'
            // reaches the base notification.
            if (!Value.ToString().Contains("?"))
                base.OnValueChanged(e);
        }
    }
}
