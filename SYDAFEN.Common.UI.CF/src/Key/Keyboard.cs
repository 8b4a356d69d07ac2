/*
 * Key codes that the UI compares incoming keys against. Most entries are Windows Forms Keys
 * values, some combined with Control, Shift or Alt by bitwise OR. The function keys F1 to F12 use
 * the numbers 233 to 244 in order instead of Keys.F1 to Keys.F12.
 */
namespace SYDAFEN.Common.UI.Key
{
    public enum Keyboard
    {
        None = 0,

        /// <summary>
        /// 13 and 27 are the same numbers as Keys.Enter and Keys.Escape.
        /// </summary>
        Enter = 13,
        Esc = 27,

        /// <summary>
        /// Period and OemPeriod share one value, so Enum.ToString may return either name.
        /// </summary>
        Period = (int)System.Windows.Forms.Keys.OemPeriod,
        BackTab = (int)System.Windows.Forms.Keys.Shift | (int)System.Windows.Forms.Keys.Tab,

        CtrlA = (int)System.Windows.Forms.Keys.Control | (int)System.Windows.Forms.Keys.A,
        CtrlG = (int)System.Windows.Forms.Keys.Control | (int)System.Windows.Forms.Keys.G,
        CtrlS = (int)System.Windows.Forms.Keys.Control | (int)System.Windows.Forms.Keys.S,
        CtrlZ = (int)System.Windows.Forms.Keys.Control | (int)System.Windows.Forms.Keys.Z,

        ArrowLeft = (int)System.Windows.Forms.Keys.Left,
        ArrowRight = (int)System.Windows.Forms.Keys.Right,

        /// <summary>
        /// The Alt and Ctrl function-key entries OR a modifier with the custom F numbers below, not
        /// with Keys.F4 and the rest; AltF4 is Keys.Alt | 236.
        /// </summary>
        AltF4 = (int)System.Windows.Forms.Keys.Alt | F4,
        AltF5 = (int)System.Windows.Forms.Keys.Alt | F5,
        AltF6 = (int)System.Windows.Forms.Keys.Alt | F6,

        CtrlF1 = (int)System.Windows.Forms.Keys.Control | F1,
        CtrlF2 = (int)System.Windows.Forms.Keys.Control | F2,
        CtrlF3 = (int)System.Windows.Forms.Keys.Control | F3,
        CtrlF4 = (int)System.Windows.Forms.Keys.Control | F4,
        CtrlF5 = (int)System.Windows.Forms.Keys.Control | F5,
        CtrlF6 = (int)System.Windows.Forms.Keys.Control | F6,

        /// <summary>
        /// These are bare numbers, not Keys.Control combined with a letter like CtrlA above, so
        /// they match different values from those entries.
        /// </summary>
        CtrlL = 12,
        CtrlN = 14,

        OemPeriod = (int)System.Windows.Forms.Keys.OemPeriod,
        Space = (int)System.Windows.Forms.Keys.Space,

        ArrowUp = (int)System.Windows.Forms.Keys.Up,
        ArrowDown = (int)System.Windows.Forms.Keys.Down,

        /// <summary>
        /// These are the standard Keys.F1 and Keys.F2, kept separate from the F1 and F2 entries
        /// below.
        /// </summary>
        EmulatorF1 = (int)System.Windows.Forms.Keys.F1,
        EmulatorF2 = (int)System.Windows.Forms.Keys.F2,
        F1 = 233,
        F10 = 242,
        F11 = 243,
        F12 = 244,
        F2 = 234,
        F3 = 235,
        F4 = 236,
        F5 = 237,
        F6 = 238,
        F7 = 239,
        F8 = 240,
        F9 = 241
    }
}
