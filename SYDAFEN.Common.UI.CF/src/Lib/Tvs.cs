namespace SYDAFEN.Common.UI.Lib
{
    /// <summary>
    /// TreeView style bits that are OR-ed into the control's existing window style.
    /// </summary>
    public enum Tvs
    {
        /// <summary>
        /// Highlight the whole row of the selected item
        /// </summary>
        FULLROWSELECT = 0x1000,

        /// <summary>
        /// Do NOT hide the selection when the TreeView control loses focus
        /// </summary>
        SHOWSELALWAYS = 0x0020,
    }
}
