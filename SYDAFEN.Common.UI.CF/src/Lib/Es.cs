/*
 * Edit control style bits as [Flags]. LEFT is 0, so a HasFlag test for it is always true, and
 * alignment has to be compared as a value.
 */
namespace SYDAFEN.Common.UI.Lib
{
    using System;

    [Flags]
    public enum Es
    {
        LEFT = 0x0000,
        CENTER = 0x0001,
        RIGHT = 0x0002,
        MULTILINE = 0x0004,
        UPPERCASE = 0x0008,
        LOWERCASE = 0x0010,
        PASSWORD = 0x0020,
        AUTOVSCROLL = 0x0040,
        AUTOHSCROLL = 0x0080,
        NOHIDESEL = 0x0100,
        COMBOBOX = 0x0200,
        OEMCONVERT = 0x0400,
        READONLY = 0x0800,
        WANTRETURN = 0x1000,
        NUMBER = 0x2000
    }
}
