using System.Windows.Forms;

namespace SYDAFEN.Common.Utility.Map
{
    /// <summary>
    /// Mapping keys on a keyboard
    /// </summary>
    public static class KeyboardMappings
    {
        /// <summary>
        /// Map the key to the corresponding NumPad equivalent
        /// </summary>
        /// <param name="key">The key pressed</param>
        /// <returns>The conversion from the key pressed to the enumerated Key</returns>
        public static Keys NumPadToDigits(Keys key)
        {
            // Turns keypad digit keys into top-row digit keys so both are handled the same way.
            switch (key)
            {
                case Keys.NumPad0:
                    return Keys.D0;
                case Keys.NumPad1:
                    return Keys.D1;
                case Keys.NumPad2:
                    return Keys.D2;
                case Keys.NumPad3:
                    return Keys.D3;
                case Keys.NumPad4:
                    return Keys.D4;
                case Keys.NumPad5:
                    return Keys.D5;
                case Keys.NumPad6:
                    return Keys.D6;
                case Keys.NumPad7:
                    return Keys.D7;
                case Keys.NumPad8:
                    return Keys.D8;
                case Keys.NumPad9:
                    return Keys.D9;
                // Any other key, including keys combined with modifier flags, is returned
                // unchanged.
                default:
                    return key;
            }
        }
    }
}
