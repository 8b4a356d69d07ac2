namespace SYDAFEN.Common.UI.Lib
{
    /// <summary>The TVS styles that can be applied through ApplyExtendedTreeViewStyle </summary>
    public enum Tvs
    {
        /// <summary>
        /// FULLROWSELECT
        /// </summary>
        FULLROWSELECT = 0x1000,

        /// <summary>
        /// SHOWSELALWAYS
        /// </summary>
        SHOWSELALWAYS = 0x20
    }
}
