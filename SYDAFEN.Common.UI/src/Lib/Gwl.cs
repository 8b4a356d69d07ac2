namespace SYDAFEN.Common.UI.Lib
{
    /// <summary>
    /// Use with GetWindowLong and SetWindowLong.
    /// </summary>
    public enum Gwl
    {
        /// <summary>
        /// STYLE
        /// </summary>
        Style = -16
    }
}
