using System.Collections.Generic;
using System.Linq;

namespace SYDAFEN.Common.Utility.EventAggregator.Core
{
    /// <summary>
    /// Keeps the subscriptions of one event type. Publishing runs them in ascending Priority, so
    /// int.MinValue runs first and int.MaxValue last; equal priorities keep subscription order.
    /// Subscriptions whose subscriber has been collected are dropped on the next publish.
    /// </summary>
    public abstract class EventBase
    {
        private readonly List<IEventSubscription> _subscriptions = new List<IEventSubscription>();

        protected ICollection<IEventSubscription> Subscriptions
        {
            get { return _subscriptions; }
        }

        protected virtual SubscriptionToken InternalSubscribe(IEventSubscription eventSubscription)
        {
            eventSubscription.SubscriptionToken = new SubscriptionToken();
            lock (Subscriptions)
            {
                Subscriptions.Add(eventSubscription);
            }
            return eventSubscription.SubscriptionToken;
        }

        protected virtual void InternalPublish(params object[] arguments)
        {
            List<System.Action<object[]>> executionStrategies;
            lock (Subscriptions)
            {
                executionStrategies = new List<System.Action<object[]>>();
                foreach (var subscription in _subscriptions.OrderBy(s => s.Priority).ToList())
                {
                    var strategy = subscription.GetExecutionStrategy();
                    if (strategy == null)
                        _subscriptions.Remove(subscription);
                    else
                        executionStrategies.Add(strategy);
                }
            }

            // Run outside the lock, so a subscriber may subscribe or unsubscribe while handling.
            foreach (var strategy in executionStrategies)
            {
                strategy(arguments);
            }
        }

        public virtual void Unsubscribe(SubscriptionToken token)
        {
            lock (Subscriptions)
            {
                var subscription = _subscriptions.FirstOrDefault(s => s.SubscriptionToken.Equals(token));
                if (subscription != null)
                {
                    _subscriptions.Remove(subscription);
                }
            }
        }
    }
}
