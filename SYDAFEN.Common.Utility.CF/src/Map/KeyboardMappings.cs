/*
 * Maps numeric-keypad key codes to the matching top-row digit keys, so key handlers can treat both
 * sets of digit keys the same way.
 */
using System.Windows.Forms;

namespace SYDAFEN.Common.Utility.Map
{
    public static class KeyboardMappings
    {
        public static Keys NumPadToDigits(System.Windows.Forms.Keys key)
        {
            // Matching uses the whole value, so a keypad digit combined with a modifier flag, such
            // as NumPad1 with Shift, matches no case and comes back unchanged. Every non-keypad
            // key also comes back unchanged.
            switch (key)
            {
                // Each of the ten cases replaces NumPadN with DN for the same digit; there is no
                // default branch.
                case System.Windows.Forms.Keys.NumPad0:
                    key = System.Windows.Forms.Keys.D0;
                    break;
                case System.Windows.Forms.Keys.NumPad1:
                    key = System.Windows.Forms.Keys.D1;
                    break;
                case System.Windows.Forms.Keys.NumPad2:
                    key = System.Windows.Forms.Keys.D2;
                    break;
                case System.Windows.Forms.Keys.NumPad3:
                    key = System.Windows.Forms.Keys.D3;
                    break;
                case System.Windows.Forms.Keys.NumPad4:
                    key = System.Windows.Forms.Keys.D4;
                    break;
                case System.Windows.Forms.Keys.NumPad5:
                    key = System.Windows.Forms.Keys.D5;
                    break;
                case System.Windows.Forms.Keys.NumPad6:
                    key = System.Windows.Forms.Keys.D6;
                    break;
                case System.Windows.Forms.Keys.NumPad7:
                    key = System.Windows.Forms.Keys.D7;
                    break;
                case System.Windows.Forms.Keys.NumPad8:
                    key = System.Windows.Forms.Keys.D8;
                    break;
                case System.Windows.Forms.Keys.NumPad9:
                    key = System.Windows.Forms.Keys.D9;
                    break;
            }
            return key;
        }

    }
}
