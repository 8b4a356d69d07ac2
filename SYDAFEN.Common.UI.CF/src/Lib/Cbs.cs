/*
 * Combo box style bits as a [Flags] uint. DROPDOWNLIST (3) contains DROPDOWN's bit 2, and the last
 * two values overlap several style bits, so compare those by equality.
 */
namespace SYDAFEN.Common.UI.Lib
{
    using System;

    [Flags]
    public enum Cbs : uint
    {
        DROPDOWN = 0x0002,
        DROPDOWNLIST = 0x0003,
        AUTOHSCROLL = 0x0040,
        OEMCONVERT = 0x0080,
        SORT = 0x0100,
        HASSTRINGS = 0x0200,
        NOINTEGRALHEIGHT = 0x0400,
        DISABLENOSCROLL = 0x0800,
        UPPERCASE = 0x2000,
        LOWERCASE = 0x4000,
        GETDROPPEDSTATE = 0x0157,
        SHOWDROPDOWN = 0x014F
    }
}
