namespace SYDAFEN.Common.Utility.Lookup {
    /// <summary>
    /// Define a lookup filter type.
    /// </summary>
    public enum LookupFilterType {
        /// <summary>
        /// Looks if a string StartsWith a filter string.
        /// </summary>
        StartsWith,

        /// <summary>
        /// Looks if a string Contains a filter string.
        /// </summary>
        Contains,

        /// <summary>
        /// Looks if a string EndsWith a filter string.
        /// </summary>
        EndsWidth
    }
}
