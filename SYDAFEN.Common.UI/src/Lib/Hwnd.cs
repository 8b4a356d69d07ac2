namespace SYDAFEN.Common.UI.Lib
{
    /// <summary>
    /// Use with SetWindowPos.  -3 is not w32 but used by GSS.
    /// </summary>
    public enum Hwnd
    {
        /// <summary>
        /// TOP
        /// </summary>
        TOP = 0,

        /// <summary>
        /// BOTTOM
        /// </summary>
        BOTTOM = 1,

        /// <summary>
        /// TOPMOST
        /// </summary>
        TOPMOST = -1,

        /// <summary>
        /// NOTOPMOST
        /// </summary>
        NOTOPMOST = -2,

        /// <summary>
        /// MESSAGE is not w32 but used by GSS.
        /// </summary>
        MESSAGE = -3
    }
}
