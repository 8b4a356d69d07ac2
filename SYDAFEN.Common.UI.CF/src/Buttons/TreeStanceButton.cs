/*
 * Extends CodeButton for a three-character stance value that is entered one letter at a time. When
 * the base key handling leaves a key unhandled, L or D sets the first character and S or F sets
 * the third, starting from a template that has '?' in the other slot. Text-change handling is held
 * back while a '?' remains.
 */
using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.UI.Extensions;

namespace SYDAFEN.Common.UI.Buttons
{
    public class TreeStanceButton : CodeButton
    {
        protected override void OnKeyPress(object sender, KeyPressEventArgs e)
        {
            base.OnKeyPress(sender, e);
            if (!e.Handled)
            {
                var value = Text;
                e.Handled = true;
                switch (e.KeyChar)
                {
                    case 'l':
                    case 'L':
                        value = UpdateStanceText(Text, 0, "L ?");
                        break;
                    case 'd':
                    case 'D':
                        value = UpdateStanceText(Text, 0, "D ?");
                        break;
                    case 's':
                    case 'S':
                        value = UpdateStanceText(Text, 2, "? S");
                        break;
                    case 'f':
                    case 'F':
                        value = UpdateStanceText(Text, 2, "? F");
                        break;
                    default:
                        e.Handled = false;
                        break;
                }

                // Also runs for unhandled keys, where value is still the current Text, so nothing
                // changes.
                Text = value;
            }
        }

        protected override void OnTextChanged(object sender, System.EventArgs eventArgs)
        {
            // A partly entered stance such as "L ?" does not reach the base change handling.
            if (Text == null || Text.Contains('?') == false)
                base.OnTextChanged(sender, eventArgs);
        }

        public static string UpdateStanceText(string text, int position, string code)
        {
            var ourText = text;
            // Only a text of exactly three characters is edited, using the template's character at
            // the same position. Null or any other length returns the whole template; for example,
            // null with S gives "? S".
            return ourText != null && ourText.Length == 3
                       ? ourText.ReplaceAt(position, code[position])
                       : code;
        }
    }
}
