using System;

namespace SYDAFEN.Common.UI.Lib
{
    /// <summary>Edit box styles. Include these styles in the style parameter to GetSetWindowLong() and CreateWindow().</summary>
    [Flags]
    public enum Es
    {
        ///<summary>LEFT</summary>
        LEFT = (0x0000),

        ///<summary>CENTER</summary>
        CENTER = (0x0001),

        ///<summary>RIGHT</summary>
        RIGHT = (0x0002),

        ///<summary>MULTILINE</summary>
        MULTILINE = (0x0004),

        /// <summary>UPPERCASE. Text is converted to uppercasee.</summary>
        UPPERCASE = (0x0008),

        /// <summary>LOWERCASE. Text is converted to lowercasee.</summary>
        LOWERCASE = (0x0010),

        /// <summary>PASSWORD. Display all characters as an asterisk (*).</summary>
        PASSWORD = (0x0020),

        /// <summary>AUTOVSCROLL. Automatically scroll text vertically (ie to the next line) when the user presses the ENTER key on the last
        /// line of a multi-line edit box, or when the user presses mouse button when the pointer is positioned below the last character.</summary>
        AUTOVSCROLL = (0x0040),

        /// <summary>AUTOHSCROLL. Automatically scroll text horizontally (ie to the next character, after the last) when the user types more
        /// characters than are visible. After the user types the RETURN key, the control scrolls back to position character 0.</summary>
        AUTOHSCROLL = (0x0080),

        /// <summary>NOHIDESEL. Negates the default behavior for an edit box. The default behavior hides the selection when the control loses
        /// the input focus and inverts the selection when the control receives the input focus. If you specify NOHIDESEL,
        /// the selection is inverted irrespective of whether the control has the input focus or not.</summary>
        NOHIDESEL = (0x0100),

        /// <summary>COMBOBOX</summary>
        COMBOBOX =(0x0200),

        /// <summary>OEMCONVERT</summary>
        OEMCONVERT = (0x0400),

        /// <summary>READONLY</summary>
        READONLY = (0x0800),

        /// <summary>WANTRETURN. Specifies that a carriage return be inserted when the user presses the ENTER key while entering text into a
        /// multiple-line edit control in a dialog box.  Without this style, pressing the ENTER key is the equivalent of pressing the default
        /// button for the dialog box.</summary>
        WANTRETURN = (0x1000),

        /// <summary>NUMBER. Only for edit controls: Allows only digits to be entered into the edit control.</summary>
        NUMBER = (0x2000)
    }
}
