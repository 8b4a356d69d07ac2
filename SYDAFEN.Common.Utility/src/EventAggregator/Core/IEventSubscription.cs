using SubscriptionActionType = System.Action<object[]>;

namespace SYDAFEN.Common.Utility.EventAggregator.Core
{
    /// <summary>
    /// Holds a subscription to an event
    /// </summary>
    public interface IEventSubscription
    {
        #region Public Properties

        /// <summary>
        /// Gets the priority
        /// </summary>
        int Priority { get;  }

        /// <summary>
        /// Gets or sets the Subscription token
        /// </summary>
        SubscriptionToken SubscriptionToken { get; set; }
        #endregion

        #region Public Methods

        /// <summary>
        /// Returns the action that delivers a payload as an object array to this subscriber.
        /// </summary>
        SubscriptionActionType GetExecutionStrategy();
        #endregion
    }
}
