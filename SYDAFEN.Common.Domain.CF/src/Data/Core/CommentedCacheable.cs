namespace SYDAFEN.Common.Domain.Data.Core
{
    /// <summary>
    ///     Base class that you can use if you have comments
    /// </summary>
    public class CommentedCacheable : Cacheable
    {
        /// <summary>
        /// Plain text with no change tracking.
        /// </summary>
        public string Comments { get; set; }
    }
}
