using System;

namespace SYDAFEN.Common.UI.Lib
{
    /// <summary>The CBS_xyz style values and CB_xyz message values for combo boxes.</summary>
    [Flags]
    public enum Cbs : uint
    {
        /// <summary>DROPDOWN</summary>
        DROPDOWN = 0x0002,
        /// <summary>DROPDOWN_LIST</summary>
        DROPDOWNLIST = 0x0003,
        /// <summary>AUTOHSCROLL</summary>
        AUTOHSCROLL = 0x0040,
        /// <summary>OEMCONVERT</summary>
        OEMCONVERT = 0x0080,
        /// <summary>SORT</summary>
        SORT = 0x0100,
        /// <summary>HASSTRINGS</summary>
        HASSTRINGS = 0x0200,
        /// <summary>NOINTEGRALHEIGHT</summary>
        NOINTEGRALHEIGHT = 0x0400,
        /// <summary>DISABLENOSCROLL</summary>
        DISABLENOSCROLL = 0x0800,
        /// <summary>UPPERCASE</summary>
        UPPERCASE = 0x2000,
        /// <summary>LOWERCASE</summary>
        LOWERCASE = 0x4000,

        /// <summary>CB_GETDROPPEDSTATE</summary>
        GETDROPPEDSTATE = 0x157,

        /// <summary>CB_SHOWDROPDOWN</summary>
        SHOWDROPDOWN = 0x14f,
    }
}
