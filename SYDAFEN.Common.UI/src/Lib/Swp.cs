using System;

namespace SYDAFEN.Common.UI.Lib
{
    /// <summary>The SWP_xyz flags for SetWindowPos.</summary>
    [Flags]
    public enum Swp : uint
    {
        /// <summary>NOSIZE</summary>
        NOSIZE = 0x0001,
        /// <summary>NOMOVE</summary>
        NOMOVE = 0x0002,
        /// <summary>NOZORDER</summary>
        NOZORDER = 0x0004,
        /// <summary>NOACTIVATE</summary>
        NOACTIVATE = 0x0010,
        /// <summary>FRAMECHANGED</summary>
        FRAMECHANGED = 0x0020
    }
}
