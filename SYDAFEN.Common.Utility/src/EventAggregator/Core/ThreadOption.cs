namespace SYDAFEN.Common.Utility.EventAggregator.Core
{
    /// <summary>
    /// Enum for the different threads env
    /// </summary>
    public enum ThreadOption
    {
        /// <summary>
        /// the subscriber executes on the same thread as the publisher
        /// </summary>
        PublisherThread,
        /// <summary>
        /// the subscriber executes on the UI thread
        /// </summary>
        UiThread,
        /// <summary>
        /// the subscriber executes on the background thread
        /// </summary>
        BackgroundThread,
    }
}
