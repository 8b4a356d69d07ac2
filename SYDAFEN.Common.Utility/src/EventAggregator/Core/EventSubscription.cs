/*
 * Wraps an action and a filter, each behind a delegate reference, as one subscription that
 * EventBase orders by Priority and runs. GetExecutionStrategy resolves both references once and
 * returns a closure. The closure casts the first published argument to TPayload, tests it with the
 * filter and then calls InvokeAction.
 */
using System;
using SYDAFEN.Common.Utility.Events;

namespace SYDAFEN.Common.Utility.EventAggregator.Core
{
    /// <summary>
    /// Runs the action on the publishing thread when the filter accepts the payload. A subscription
    /// without priority counts as priority 0.
    /// </summary>
    public class EventSubscription<TPayload> : IEventSubscription
    {
        private readonly IDelegateReference _actionReference;
        private readonly IDelegateReference _filterReference;

        public EventSubscription(IDelegateReference actionReference, IDelegateReference filterReference, int? priority)
        {
            _actionReference = actionReference;
            _filterReference = filterReference;
            Priority = priority ?? 0;
        }

        public Action<TPayload> Action
        {
            get { return (Action<TPayload>)_actionReference.Target; }
        }

        public Predicate<TPayload> Filter
        {
            get { return (Predicate<TPayload>)_filterReference.Target; }
        }

        public int Priority { get; private set; }

        public SubscriptionToken SubscriptionToken { get; set; }

        /// <summary>
        /// Null once the subscriber (or its filter) has been collected.
        /// </summary>
        public virtual Action<object[]> GetExecutionStrategy()
        {
            // The closure keeps both resolved delegates, and so their targets, alive for as long
            // as it is held.
            var action = Action;
            var filter = Filter;
            if (action == null || filter == null)
                return null;
            return arguments =>
            {
                // No arguments or a null first argument pass default(TPayload), for example 0 for
                // int. A first argument of another type throws InvalidCastException.
                var argument = arguments != null && arguments.Length > 0 && arguments[0] != null ? (TPayload)arguments[0] : default(TPayload);
                if (filter(argument))
                    InvokeAction(action, argument);
            };
        }

        public virtual void InvokeAction(Action<TPayload> action, TPayload argument)
        {
            action(argument);
        }
    }
}
