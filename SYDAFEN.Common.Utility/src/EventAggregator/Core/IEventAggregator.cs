namespace SYDAFEN.Common.Utility.EventAggregator.Core
{
    /// <summary>
    /// The central interface to integrate all the events
    /// </summary>
    public interface IEventAggregator
    {
        #region Public Methods

        /// <summary>
        /// Gets the event
        /// </summary>
        TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
        #endregion
    }
}
