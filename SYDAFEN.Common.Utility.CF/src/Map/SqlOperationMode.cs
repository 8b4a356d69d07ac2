namespace SYDAFEN.Common.Utility.Map {
    /// <summary>
    /// Operation mode for Sql Operations
    /// </summary>
    public enum SqlOperationMode : byte {
        ///<summary>
        /// Typical Operation mode, required.
        ///</summary>
        Required,

        /// <summary>
        /// Uses the Sql2005 OUTPUT clause to
        /// get the new identity row values.
        /// Silently fails if unavaible.
        /// </summary>
        Try,

        /// <summary>
        /// Never, throw an exception if the
        /// operation fails.
        /// </summary>
        Never,
    }
}
