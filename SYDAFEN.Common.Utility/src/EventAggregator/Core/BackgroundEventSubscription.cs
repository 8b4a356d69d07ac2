/*
 * Subscription variant whose InvokeAction hands each call to the thread pool instead of running it
 * on the publisher's thread.
 */
using System;
using System.Threading;
using SYDAFEN.Common.Utility.Events;

namespace SYDAFEN.Common.Utility.EventAggregator.Core
{
    public class BackgroundEventSubscription<TPayload> : EventSubscription<TPayload>
    {
        public BackgroundEventSubscription(IDelegateReference actionReference, IDelegateReference filterReference, int? priority) : base(actionReference, filterReference, priority)
        {
        }

        public override void InvokeAction(Action<TPayload> action, TPayload argument)
        {
            // The publisher does not wait for the handler, and any exception from the handler is
            // raised on the pool thread.
            ThreadPool.QueueUserWorkItem(o => action(argument));
        }
    }
}
